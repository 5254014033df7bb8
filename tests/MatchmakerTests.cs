/*
 * Drives the matchmaker debug screen through button presses and reads the resulting labels from
 * the engine host. MakeDebugScreen builds the screen inactive, wires a NetworkManager, enables it
 * and runs one frame so the screen is drawn before any Press. Network replies arrive over later
 * frames, so each press is followed by Run before labels are checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class MatchmakerTests : EngineTest
{
    static MatchmakerDebug MakeDebugScreen()
    {
        GameObject go = Make("Matchmaker", active: false);
        MatchmakerDebug screen = go.AddComponent<MatchmakerDebug>();
        screen.NetMan = go.AddComponent<NetworkManager>();
        go.SetActive(true);
        Run(1);
        return screen;
    }

    [Fact]
    public void CreatedMatchIsShownThenListedWithItsAge()
    {
        MakeDebugScreen();
        // One frame after the press the label shows the new match without the Ok status, and Ok
        // appears two frames later.
        EngineHost.Press("Create Match");
        Run(1);
        Assert.StartsWith("[Quickplay", EngineHost.Labels.Single());
        Assert.DoesNotContain("Ok", EngineHost.Labels.Single());
        Run(2);
        Assert.EndsWith("Ok", EngineHost.Labels.Single());

        EngineHost.Press("List Matches");
        Run(3);
        Assert.Contains(EngineHost.Labels, l => l.StartsWith("[Page 0]") && l.EndsWith("1 acceptable matches"));
        Assert.Contains(EngineHost.Labels, l => l.StartsWith("Quickplay") && l.Contains(" 1  ("));
    }

    [Fact]
    public void FullPagesAskForTheNextAndBadRequestsAreLogged()
    {
        MatchmakerDebug screen = MakeDebugScreen();
        // With a page size of 1 and two matches, pages 0 and 1 come back full, so page 2 is
        // requested too, and the chain ends there because that page is short.
        screen.PageSize = 1;
        for (int i = 0; i < 2; i++)
        {
            EngineHost.Press("Create Match");
            Run(3);
        }
        EngineHost.Press("List Matches");
        Run(8);
        Assert.Equal(new[] { "[Page 0]", "[Page 1]", "[Page 2]" }, EngineHost.Labels.Where(l => l.StartsWith("[Page ")).Select(l => l.Substring(0, 8)));

        // A zero page size and a negative domain are each rejected with a single log line instead
        // of an exception.
        screen.PageSize = 0;
        EngineHost.Press("List Matches");
        Run(1);
        Assert.Equal(1, Logged("Invalid PageSize"));

        screen.Domain = -1;
        EngineHost.Press("Create Match");
        Run(3);
        Assert.Equal(1, Logged("Create Failed."));
    }
}
