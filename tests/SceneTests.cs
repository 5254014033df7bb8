/*
 * Covers scene flow: the child-state manager, nested states and analytics states, timeouts,
 * loading scenes through StateScene, and the track manager. Scene loads complete over several
 * frames, so tests step with Run between a request and its assertions and check the component
 * state and SceneManager in between.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : EngineTest
{
    [Fact]
    public void StateManagerMovesBetweenChildStates()
    {
        GameObject root = Make("Menu", active: false);
        // On enable, StartStateObject is shown and its sibling states are turned off.
        ObjectStateManager states = root.AddComponent<ObjectStateManager>();
        states.StateText = root.AddComponent<Text>();
        GameObject garage = Make("Garage", root), store = Make("Store", root), options = Make("Options", root);
        states.StartStateObject = garage;
        root.SetActive(true);
        Assert.True(garage.activeSelf);
        Assert.False(store.activeSelf);
        Assert.False(options.activeSelf);

        // GotoState finds the child by name, shows it, hides the previous state and writes the
        // name to StateText. GoBack returns to the state before it.
        states.GotoState("Store");
        Assert.False(garage.activeSelf);
        Assert.True(store.activeSelf);
        Assert.Equal("Store", states.StateText.text);
        states.GoBack();
        Assert.Equal("Garage", states.CurStateName);
        Assert.True(garage.activeSelf);
        Assert.False(store.activeSelf);

        // After GotoStateWithPop, GoBack finds no previous state: it logs the message once and
        // Options ends up off.
        states.GotoStateWithPop("Options");
        states.GoBack();
        Assert.False(options.activeSelf);
        Assert.Equal(1, Logged("No previous state not found!"));

        // An unknown name is logged and still turns off the current state, leaving no state
        // active.
        states.GotoStateObject(garage);
        states.GotoState("Nowhere");
        Assert.Equal(1, Logged("State Nowhere not found!"));
        Assert.False(garage.activeSelf);
    }

    [Fact]
    public void NestedStatesShowTheirPathAndAnAnalyticsStateSendsItsEvent()
    {
        GameObject root = Make("Menu", active: false);
        ObjectStateManager states = root.AddComponent<ObjectStateManager>();
        states.StateText = root.AddComponent<Text>();
        states.StartStateObject = Make("Garage", root);
        GameObject store = Make("Store", root);
        store.AddComponent<AnalyticsParams>();
        // Store has its own state manager, so the path shown is "Store.Tracks". Its
        // AnalyticsParams send exactly one "Store.Enter" event that carries the StateName.
        ObjectStateManager storeStates = store.AddComponent<ObjectStateManager>();
        storeStates.StartStateObject = Make("Tracks", store);
        root.SetActive(true);

        states.GotoState("Store");
        Assert.Equal("Store.Tracks", states.StateText.text);
        KeyValuePair<string, IDictionary<string, object>> sent = EngineHost.AnalyticsEvents.Single();
        Assert.Equal("Store.Enter", sent.Key);
        Assert.Equal("Store", sent.Value["StateName"]);
    }

    [Fact]
    public void TimeoutsEnterTheTargetStateAndFireOnce()
    {
        GameObject root = Make("Intro", active: false);
        ObjectStateManager states = root.AddComponent<ObjectStateManager>();
        GameObject splash = Make("Splash", root), menu = Make("Menu", root);
        states.StartStateObject = splash;
        TimeoutTransition transition = splash.AddComponent<TimeoutTransition>();
        transition.StateMan = states;
        transition.TargetStateObject = menu;
        // Frames are 0.25 s long. At 0.5 s neither the transition nor either trigger has fired. By
        // 1.5 s the 1 s transition has moved to Menu, and exactly one event has fired across the
        // 0.5 s and 0 s triggers.
        transition.TimeoutDuration = 1;
        int fired = 0;
        foreach (float duration in new[] { 0.5f, 0f })
        {
            TimeoutTrigger trigger = Make("Trigger", active: false).AddComponent<TimeoutTrigger>();
            trigger.TimeoutDuration = duration;
            trigger.OnTimeoutEvent.AddListener(() => fired++);
            trigger.gameObject.SetActive(true);
        }
        root.SetActive(true);

        Run(2, 0.25f);
        Assert.True(splash.activeSelf);
        Assert.Equal(0, fired);
        Run(4, 0.25f);
        Assert.True(menu.activeSelf);
        Assert.False(splash.activeSelf);
        Assert.Equal(1, fired);
    }

    [Fact]
    public void StateSceneAppliesARequestMadeWhileBusyAfterTheLoad()
    {
        StateScene stateScene = Make("TutorialScene", active: false).AddComponent<StateScene>();
        stateScene.SceneName = "Tutorial";
        int loaded = 0, unloaded = 0;
        stateScene.LoadSceneFinished.AddListener(() => loaded++);
        stateScene.UnloadSceneFinished.AddListener(() => unloaded++);
        stateScene.gameObject.SetActive(true);

        // An unload requested during a load is held: the load finishes and reports once, then the
        // unload runs over the next frames and also reports once.
        stateScene.LoadScene();
        Assert.Equal(StateScene.States.Loading, stateScene.m_state);
        stateScene.UnloadScene();
        Run(2);
        Assert.Equal(1, loaded);
        Assert.Equal(StateScene.States.Unloading, stateScene.m_state);
        Run(2);
        Assert.Equal(StateScene.States.NotLoaded, stateScene.m_state);
        Assert.Equal(1, unloaded);
        Assert.False(SceneManager.GetSceneByName("Tutorial").isLoaded);
    }

    [Fact]
    public void StateSceneLogsASceneMissingFromTheBuildAndDoesNotRetry()
    {
        // An automatic load of a scene missing from the build is logged once over three frames,
        // and the component returns to NotLoaded without retrying.
        StateScene stateScene = Make("Moon", active: false).AddComponent<StateScene>();
        stateScene.SceneName = "Moon";
        stateScene.Automatic = true;
        stateScene.gameObject.SetActive(true);
        Run(3);
        Assert.Equal(1, Logged("LoadScene Moon failed!"));
        Assert.Equal(StateScene.States.NotLoaded, stateScene.m_state);
    }

    [Fact]
    public void TrackManagerLoadsOneTrackAtATime()
    {
        LocalPlayerProxy player = MakePlayer();
        TrackManager tracks = Make("Tracks").AddComponent<TrackManager>();
        tracks.PlayerProxy = player;
        // Main and Tutorial are excluded, leaving the four track scenes in build order.
        tracks.IgnoreFromBuild = new List<string> { "Main", "Tutorial" };
        Assert.Equal(new[] { "Desert", "Canyon", "Glacier", "Lagoon" }, tracks.GetBuildScenePaths());

        TrackDesc canyon = player.PackResManager.GetTrackDescByName("Canyon");
        List<string> calls = new List<string>();
        // A load takes two frames: progress is 0.5 after the first, and the callback fires once
        // with the Loaded state.
        tracks.LoadTrack(canyon.ID, (desc, state) => calls.Add(desc.SceneName + " " + state));
        Assert.True(tracks.IsTrackLoading);
        Run(1);
        Assert.Equal(0.5f, tracks.LoadingProgress);
        Run(1);
        Assert.True(tracks.IsTrackLoaded);
        Assert.Equal("Canyon Run", tracks.TrackName);
        Assert.Same(canyon, tracks.TrackDesc);
        Assert.Equal(new[] { "Canyon Loaded" }, calls);
        tracks.SetActive();

        // Loading another track unloads the current one.
        tracks.LoadTrack(player.PackResManager.GetTrackDescByName("Glacier").ID, null);
        Run(2);
        Assert.False(SceneManager.GetSceneByName("Canyon").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Glacier").isLoaded);
        Assert.Equal("Glacier Loop", tracks.TrackName);

        tracks.UnloadTrack();
        Assert.False(tracks.IsTrackLoaded);
        // A second request made while the first is still loading wins: after four frames Desert is
        // loaded and Canyon is not.
        tracks.LoadTrack(canyon.ID, null);
        tracks.LoadTrack(player.PackResManager.GetTrackDescByName("Desert").ID, null);
        Run(4);
        Assert.False(SceneManager.GetSceneByName("Canyon").isLoaded);
        Assert.True(SceneManager.GetSceneByName("Desert").isLoaded);
        Assert.Equal("Desert Dash", tracks.TrackName);

        // An ID with no matching desc is logged instead of being loaded.
        tracks.LoadTrack("no-such-guid", null);
        Assert.Equal(1, Logged("Track guid no-such-guid has no desc!"));
    }
}
