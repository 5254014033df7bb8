/*
 * Covers small standalone components: following a transform, logging a transform, kitty colour and
 * texture lookup, collision layer masks, and the tutorial scene both alone and inside the main
 * scene. Components that act per frame are stepped with Run. Pure lookups are called directly,
 * with no frame.
 */
using UnityEngine;
using Xunit;

public class MiscTests : EngineTest
{
    [Fact]
    public void FollowTargetFollowsTheChosenAxesEasedByLerpDelay()
    {
        GameObject target = Make("Target");
        target.transform.position = new Vector3(10, 20, 30);
        target.transform.rotation = new Quaternion(0, 1, 0, 0);
        FollowTarget follower = Make("Follower").AddComponent<FollowTarget>();
        follower.Target = target.transform;
        // With PosY off, the follower copies x and z but keeps its own y of 0. Rotation is copied
        // regardless.
        follower.PosY = false;
        Run(1);
        Assert.Equal(new Vector3(10, 0, 30), follower.transform.position);
        Assert.Equal(target.transform.rotation, follower.transform.rotation);

        follower.transform.position = Vector3.zero;
        // With LerpDelay 1 and a 0.25 s frame, the follower moves a quarter of the way: from x 0
        // toward 10 gives 2.5.
        follower.LerpDelay = 1;
        Run(1, 0.25f);
        Assert.Equal(2.5f, follower.transform.position.x, 3);
    }

    [Fact]
    public void FollowTargetWithoutTargetTakesTheMainCamera()
    {
        GameObject mainCamera = Make("Camera");
        // With no Target set, the follower picks up the object tagged MainCamera on its first
        // frame and copies its position.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(1, 2, 3);
        FollowTarget follower = Make("Follower").AddComponent<FollowTarget>();
        Run(1);
        Assert.Same(mainCamera.transform, follower.Target);
        Assert.Equal(mainCamera.transform.position, follower.transform.position);
    }

    [Fact]
    public void TransformDebuggerLogsScaleAndPosition()
    {
        GameObject probe = Make("Probe", active: false);
        probe.transform.position = new Vector3(1, 2, 3);
        probe.AddComponent<TransformDebugger>();
        probe.SetActive(true);
        Run(1);
        // The counts fix how often each line is written during activation and the first frame, so
        // a change in logging frequency changes them.
        Assert.Equal(3, Logged("Probe pos: (1.0, 2.0, 3.0)"));
        Assert.Equal(3, Logged("Probe size: (1.0, 1.0, 1.0)"));
    }

    [Fact]
    public void KittyColoursAndTexturesMapByNameAndBack()
    {
        KryptoKittyColors kitty = Make("Kitty").AddComponent<KryptoKittyColors>();
        Texture stripes = new Texture(), fallback = new Texture();
        Color mint = new Color(0.2f, 0.9f, 0.6f);
        kitty.KittyDefaultTexture = fallback;
        kitty.KittyColors.Add(new KryptoKittyColors.KittyColorInformation { Name = "mintgreen", Color = mint });
        kitty.KittyTextures.Add(new KryptoKittyColors.KittyTextureInformation { Name = "stripes", Texture = stripes });

        // Unknown names fall back to grey and to the default texture. Unknown colours or textures,
        // including the fallback texture itself, map back to an empty name.
        Assert.True(kitty.GetColorFromName("mintgreen") == mint);
        Assert.Equal("mintgreen", kitty.GetNameFromColor(mint));
        Assert.True(kitty.GetColorFromName("unknown") == Color.grey);
        Assert.Equal("", kitty.GetNameFromColor(Color.white));
        Assert.Same(stripes, kitty.GetTextureFromName("stripes"));
        Assert.Equal("stripes", kitty.GetNameFromTexture(stripes));
        Assert.Same(fallback, kitty.GetTextureFromName("unknown"));
        Assert.Equal("", kitty.GetNameFromTexture(fallback));
    }

    [Fact]
    public void CollisionDescMatchesOnlyLayersInItsMask()
    {
        // The mask 1 << 8 is 256, which has only bit 8 set, so a layer 8 object matches and a
        // layer 9 object does not.
        VehicleCollision.CollisionDesc desc = new VehicleCollision.CollisionDesc { layers = 1 << 8 };
        GameObject kart = Make("Kart");
        kart.layer = 8;
        Assert.True(desc.Matches(kart));
        kart.layer = 9;
        Assert.False(desc.Matches(kart));
    }

    [Fact]
    public void StandaloneTutorialShowsItsOwnSceneParts()
    {
        GameObject tutorial = Make("Tutorial", active: false);
        TutorialScene scene = tutorial.AddComponent<TutorialScene>();
        // Run alone, the scene keeps DisableDuringMainscene hidden at enable, then switches it and
        // the player vehicle on during the first frame.
        scene.DisableDuringMainscene = Make("Lighting", tutorial);
        scene.PlayerVehicle = Make("Kart", tutorial, false);
        tutorial.SetActive(true);
        Assert.False(scene.DisableDuringMainscene.activeSelf);
        Run(1);
        Assert.True(scene.DisableDuringMainscene.activeSelf);
        Assert.True(scene.PlayerVehicle.activeSelf);
    }

    [Fact]
    public void TutorialInsideTheMainSceneTakesTheProxysCameraAndFinishesThroughIt()
    {
        GameObject main = Make("Main", active: false);
        TutorialProxyInMainScene proxy = main.AddComponent<TutorialProxyInMainScene>();
        proxy.ContentCamera = main.AddComponent<Camera>();
        int raced = 0, finished = 0;
        // The game modes sit on the proxy's object, so finishing the tutorial both raises
        // OnFinishedEvent and starts the active mode, "Race!".
        MakeGameModes(main, () => raced++);
        proxy.OnFinishedEvent.AddListener(() => finished++);
        main.SetActive(true);
        GameObject tutorial = Make("Tutorial", active: false);
        TutorialScene scene = tutorial.AddComponent<TutorialScene>();
        scene.DisableDuringMainscene = Make("Lighting", tutorial);
        scene.PlayerVehicle = Make("Kart", tutorial, false);
        OffscreenIndicator indicator = Make("Indicator", tutorial).AddComponent<OffscreenIndicator>();
        tutorial.SetActive(true);
        // When a proxy is present, the scene's lighting object stays off and the offscreen
        // indicator is pointed at the proxy's ContentCamera.
        Run(1);
        Assert.False(scene.DisableDuringMainscene.activeSelf);
        Assert.Same(proxy.ContentCamera, indicator.Camera);

        scene.OnFinished();
        Assert.Equal(1, finished);
        Assert.Equal(1, raced);
    }
}
