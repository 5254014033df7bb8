/*
 * Tests the profile and settings UI: screens that copy player profile values into text, URL
 * opening, the first-run tutorial choice, the player name input and the steering choice.
 * MakePlayer supplies the profile that the screens read, and MakeText puts a TextMeshProUGUI and
 * the component under test on one object. Screens read their values on enable or on the first
 * frame, so profile values are set before the UI root is activated.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : EngineTest
{
    /// <summary>
    /// The text is added first and handed back through out. The rank tracker receives no text
    /// reference, so its test relies on the text sitting on the same object.
    /// </summary>
    static T MakeText<T>(string name, GameObject parent, out TextMeshProUGUI text) where T : Component
    {
        GameObject go = Make(name, parent);
        text = go.AddComponent<TextMeshProUGUI>();
        return go.AddComponent<T>();
    }

    [Fact]
    public void ProfileScreensShowRankMatchesAndLevel()
    {
        PlayerProfile profile = MakePlayer().LocalPlayerProfile;
        profile.Rank = 7;
        profile.MatchesPlayed = 5;
        profile.MatchesWon = 3;
        profile.MatchesLost = 2;
        profile.Exp = 250;
        GameObject ui = Make("Profile", active: false);
        OnlineRankingTracker rank = MakeText<OnlineRankingTracker>("Rank", ui, out TextMeshProUGUI rankText);
        TextMeshProUGUI[] matchTexts = new TextMeshProUGUI[3];
        for (int i = 0; i < 3; i++)
        {
            PlayedMatchesUI matches = MakeText<PlayedMatchesUI>("Matches", ui, out matchTexts[i]);
            matches.MatchesDisplayText = matchTexts[i];
            // Display settings 0, 1 and 2 pick played, won and lost matches, giving 5, 3 and 2.
            matches.Display = (PlayedMatchesUI.DisplaySetting)i;
        }
        PlayerLevelTracker level = MakeText<PlayerLevelTracker>("Level", ui, out TextMeshProUGUI levelText);
        level.LevelText = levelText;
        level.BarRect = (RectTransform)new GameObject("Bar", typeof(RectTransform)).transform;
        ui.SetActive(true);
        Run(1);

        // With Exp 250 the expected level text is 2 and the bar width is 55.
        Assert.Equal("7", rankText.text);
        Assert.Equal(new[] { "5", "3", "2" }, matchTexts.Select(t => t.text));
        Assert.Equal("2", levelText.text);
        Assert.Equal(55f, level.BarRect.sizeDelta.x, 3);

        // Debug values override the profile: the rank shows 42, and a level debug value of 1 gives
        // the full bar width of 100.
        rank.DebugEnabled = true;
        rank.DebugValue = 42;
        level.DebugEnabled = true;
        level.DebugValue = 1;
        Run(1);
        Assert.Equal("42", rankText.text);
        Assert.Equal(100f, level.BarRect.sizeDelta.x, 3);
    }

    [Fact]
    public void OpenUrlHandsTheAddressToThePlatform()
    {
        // The address is passed straight to the host, with no frame needed.
        Make("Link").AddComponent<OpenUrl>().UrlToOpen("https://example.org/privacy");
        Assert.Equal("https://example.org/privacy", EngineHost.LastOpenedUrl);
    }

    [Fact]
    public void FirstRunOffersTheTutorialThenTheActiveGameMode()
    {
        GameObject root = Make("Start", active: false);
        int raced = 0, tutorials = 0;
        GameModeSelector modes = MakeGameModes(root, () => raced++);
        PlaceARStartButtonTextChanger changer = MakeText<PlaceARStartButtonTextChanger>("Button", root, out TextMeshProUGUI buttonText);
        changer.GameMode = modes;
        changer.TextToChange = buttonText;
        TutorialCondition condition = root.AddComponent<TutorialCondition>();
        condition.OnTutorialEnabled.AddListener(() => tutorials++);
        root.SetActive(true);
        // With no TutorialProgress saved, the button offers the tutorial, and Evaluate raises
        // OnTutorialEnabled instead of starting the race.
        Assert.Equal("Start tutorial", buttonText.text);
        condition.Evaluate();
        Assert.Equal(1, tutorials);
        Assert.Equal(0, raced);

        // Progress 1 counts as the tutorial being done. The button text is only refreshed on
        // enable, hence the off and on toggle, and Evaluate now starts the "Race!" mode.
        PlayerPrefs.SetInt("TutorialProgress", 1);
        root.SetActive(false);
        root.SetActive(true);
        Assert.Equal("Race!", buttonText.text);
        condition.Evaluate();
        Assert.Equal(1, raced);
    }

    [Fact]
    public void PlayerNameHasNoSpacesAtMostFifteenCharactersAndIsKept()
    {
        MakePlayer().LocalPlayerProfile.playerName = "Saved";
        GameObject ui = Make("Name", active: false);
        PlayerNameSaver saver = MakeText<PlayerNameSaver>("Input", ui, out TextMeshProUGUI placeholder);
        saver.PlaceholderText = placeholder;
        TMP_InputField field = saver.NameInputField = saver.gameObject.AddComponent<TMP_InputField>();
        ui.SetActive(true);
        Run(1);
        Assert.Equal("Saved", placeholder.text);

        // Spaces are removed and input is cut to 15 characters as soon as the text is set.
        field.text = "Kart ";
        Assert.Equal("Kart", field.text);
        field.text = "ABCDEFGHIJKLMNOP";
        Assert.Equal("ABCDEFGHIJKLMNO", field.text);
        // Deselecting with empty text restores the saved name. A non-empty name is saved and
        // survives Relaunch into a new player's profile.
        field.text = "";
        field.onDeselect.Invoke(field.text);
        Assert.Equal("Saved", field.text);
        field.text = "Racer";
        field.onDeselect.Invoke(field.text);

        Relaunch();
        Assert.Equal("Racer", MakePlayer().LocalPlayerProfile.playerName);
    }

    [Fact]
    public void SteeringChoiceIsSavedTintedAndShowsItsControl()
    {
        PlayerProfile profile = MakePlayer().LocalPlayerProfile;
        // With the saved mode CameraAim, the camera image is tinted grey as the selection, the
        // others stay white, and only the drive button is shown.
        profile.DriveMode = "CameraAim";
        GameObject ui = Make("Steering", active: false);
        SteeringSaver saver = ui.AddComponent<SteeringSaver>();
        saver.JoystickImage = Make("Joystick", ui).AddComponent<Image>();
        saver.CameraImage = Make("Camera", ui).AddComponent<Image>();
        saver.TouchImage = Make("Touch", ui).AddComponent<Image>();
        SteeringUIEnabler enabler = ui.AddComponent<SteeringUIEnabler>();
        enabler.JoystickObject = Make("JoystickControl");
        enabler.DriveButtonObject = Make("DriveButton");
        ui.SetActive(true);
        Run(1);
        Assert.True(saver.CameraImage.color == Color.grey);
        Assert.True(saver.JoystickImage.color == Color.white);
        Assert.False(enabler.JoystickObject.activeSelf);
        Assert.True(enabler.DriveButtonObject.activeSelf);

        // SaveTouch updates the profile and the tints at once, but the control objects only change
        // on re-enable, and Touch shows neither control.
        saver.SaveTouch();
        Assert.Equal("Touch", profile.DriveMode);
        Assert.True(saver.TouchImage.color == Color.grey);
        Assert.True(saver.CameraImage.color == Color.white);
        ui.SetActive(false);
        ui.SetActive(true);
        Assert.False(enabler.JoystickObject.activeSelf);
        Assert.False(enabler.DriveButtonObject.activeSelf);
    }

    [Fact]
    public void WithoutAPlayerTheDriveComponentChoosesTheControl()
    {
        GameObject ui = Make("Steering", active: false);
        SteeringUIEnabler enabler = ui.AddComponent<SteeringUIEnabler>();
        // With no player present, the VehicleDrive component decides the control, here showing the
        // joystick and hiding the drive button.
        enabler.Drive = ui.AddComponent<VehicleDrive>();
        enabler.JoystickObject = Make("JoystickControl", active: false);
        enabler.DriveButtonObject = Make("DriveButton");
        ui.SetActive(true);
        Assert.True(enabler.JoystickObject.activeSelf);
        Assert.False(enabler.DriveButtonObject.activeSelf);
    }
}
