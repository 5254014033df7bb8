/*
 * Checks the activation helper components against the static engine host. Each test builds objects
 * inactive with Make, adds and wires components, then switches them on and steps frames with Run
 * so behaviour can be asserted between frames. Merger effects appear only after a frame runs,
 * while proxy effects appear at the moment of SetActive. Fade tests use a fixed 0.25 second step
 * so alpha can be checked at exact times.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActivationTests : EngineTest
{
    [Fact]
    public void MergerStartsFromTheTargetsStateThenAppliesTheFramesLastRequest()
    {
        // Both objects start inactive, so the merger's first enabled frame sees the target's own
        // state, false, before any request is made.
        GameObject target = Make("Target", active: false);
        GameObject holder = Make("Merger", active: false);
        ActivationMerger merger = holder.AddComponent<ActivationMerger>();
        merger.Target = target;
        holder.SetActive(true);
        // A frame with no request must leave the target as it was.
        Run(1);
        Assert.False(target.activeSelf);

        // Three requests in one frame: only the last one, true, should count, and nothing changes
        // until the frame runs.
        merger.SetActive(true);
        merger.SetActive(false);
        merger.SetActive(true);
        Assert.False(target.activeSelf);
        Run(1);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void MergerAndProxyWithoutTargetLogInsteadOfThrowing()
    {
        GameObject holder = Make("Lonely", active: false);
        holder.AddComponent<ActivationMerger>();
        holder.AddComponent<ActivationProxy>();
        holder.SetActive(true);
        Run(1);
        // Both components log the same message built from the holder's name, so the count is two,
        // one per component, and neither throws.
        Assert.Equal(2, Logged("Target of Lonely is null. Failed to activate!"));
    }

    [Fact]
    public void ProxyPassesItsActivationOnAsItsFlagsAllow()
    {
        GameObject target = Make("Target", active: false);
        GameObject holder = Make("Proxy", active: false);
        ActivationProxy proxy = holder.AddComponent<ActivationProxy>();
        proxy.Target = target;
        // With default flags the proxy activates its target at once on enable, with no frame
        // needed.
        holder.SetActive(true);
        Assert.True(target.activeSelf);

        // With Disable false, deactivating the holder leaves the target active.
        proxy.Disable = false;
        holder.SetActive(false);
        Assert.True(target.activeSelf);

        // With Enable false and Disable true, the off step turns the target off and the next on
        // step does not turn it back on.
        proxy.Disable = true;
        proxy.Enable = false;
        holder.SetActive(true);
        holder.SetActive(false);
        Assert.False(target.activeSelf);
        holder.SetActive(true);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void ProxyGoesThroughTheTargetsMerger()
    {
        GameObject content = Make("Content", active: false);
        GameObject mergerObject = Make("Merger", active: false);
        // The proxy's target is the merger object, so its request has to go through the merger
        // rather than toggle the merger object itself.
        mergerObject.AddComponent<ActivationMerger>().Target = content;
        mergerObject.SetActive(true);
        GameObject holder = Make("Proxy", active: false);
        holder.AddComponent<ActivationProxy>().Target = mergerObject;

        holder.SetActive(true);
        // Because the request goes through the merger, the content waits one frame, and the merger
        // object stays active throughout.
        Assert.False(content.activeSelf);
        Run(1);
        Assert.True(content.activeSelf);
        Assert.True(mergerObject.activeSelf);
    }

    [Fact]
    public void DisableScriptsTurnTheirObjectOrRendererOff()
    {
        GameObject debugOnly = Make("DebugOnly", active: false);
        debugOnly.AddComponent<DisableInRelease>();
        GameObject hidden = Make("Hidden", active: false);
        hidden.AddComponent<DisableOnAwake>();
        GameObject mesh = Make("Mesh", active: false);
        Renderer meshRenderer = mesh.AddComponent<MeshRenderer>();
        mesh.AddComponent<DisableRendererOnEnable>();

        // With the debug flag on, DisableOnAwake and DisableRendererOnEnable act during
        // activation, while DisableInRelease is decided on a frame, so switching to release later
        // takes effect after one more frame.
        EngineHost.SetDebugBuild(true);
        debugOnly.SetActive(true);
        hidden.SetActive(true);
        mesh.SetActive(true);
        Assert.False(hidden.activeSelf);
        Assert.False(meshRenderer.enabled);
        Run(1);
        Assert.True(debugOnly.activeSelf);

        EngineHost.SetDebugBuild(false);
        Run(1);
        Assert.False(debugOnly.activeSelf);
    }

    [Fact]
    public void ImageFadesLowerAlphaThenDeactivate()
    {
        GameObject fadeIn = Make("FadeIn", active: false);
        Image fadeInImage = fadeIn.AddComponent<Image>();
        ImageFadeIn fader = fadeIn.AddComponent<ImageFadeIn>();
        int finished = 0;
        fader.FadeFinished.AddListener(() => finished++);
        GameObject fadeOut = Make("FadeOut", active: false);
        Image fadeOutImage = fadeOut.AddComponent<Image>();
        fadeOut.AddComponent<ImageFadeOut>();
        fadeIn.SetActive(true);
        fadeOut.SetActive(true);

        // Two 0.25 s frames make 0.5 s, and both images are at alpha 0.5 at that point.
        Run(2, 0.25f);
        Assert.Equal(0.5f, fadeInImage.color.a, 3);
        Assert.Equal(0.5f, fadeOutImage.color.a, 3);
        // Three more frames reach 1.25 s, so both fades are done, both objects are off, and
        // FadeFinished has fired exactly once rather than once per frame.
        Run(3, 0.25f);
        Assert.False(fadeIn.activeSelf);
        Assert.False(fadeOut.activeSelf);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void FadeTransitionTriggersOnceWaitsThenFadesBackAndCloses()
    {
        GameObject cover = Make("Cover", active: false);
        Image image = cover.AddComponent<Image>();
        ImageFadeTransition transition = cover.AddComponent<ImageFadeTransition>();
        int triggered = 0, finished = 0;
        transition.TriggerTransition.AddListener(() => triggered++);
        transition.FadeOutFinished.AddListener(() => finished++);
        cover.SetActive(true);

        // Two 0.25 s frames give alpha 0.5. Six more frames, 2 s in total, cover the rest of the
        // fade and the wait, after which TriggerTransition has fired exactly once.
        transition.StartFadeIn();
        Run(2, 0.25f);
        Assert.Equal(0.5f, image.color.a, 3);
        Run(6, 0.25f);
        Assert.Equal(1, triggered);

        // Five frames of fade out fire FadeOutFinished once, but the object is only deactivated on
        // the next frame, so the active check sits between the two runs.
        transition.StartFadeOut();
        Run(5, 0.25f);
        Assert.Equal(1, finished);
        Assert.True(cover.activeSelf);
        Run(1);
        Assert.False(cover.activeSelf);
    }
}
