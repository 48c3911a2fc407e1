/*
 * Checks the Logo and MainMenu scenes by the times in the log: the logo's switch to the menu, the
 * start button's timed sequence into the game, the shark, the bonfire, and the surfboard opening
 * how-to-play.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LogoSwitchesToTheMenuAfterOneAndAHalfSeconds()
    {
        Play.Begin("Logo");
        Host.Run(2f);
        Assert.Contains("1.50 scene MainMenu", Host.Log);
    }

    [Fact]
    public void StartButtonPlaysTheMenuIntoTheGame()
    {
        Play.Begin("Logo");
        foreach (string line in new[] { "wait 2", "click StartButton", "wait 8" }) Commands.Run(line);
        // Each expected line starts with its time in seconds, so both the event and its moment are
        // checked.
        Assert.All(new[] { "2.00 Bonfire: Bonfire_putout = True", "4.02 Player: Player_standup = True",
            "6.12 Mine: Mine_throw = True", "7.52 Explosion: Explosion_show = True", "7.52 Mine: destroyed", "8.12 scene Game",
            "9.46 TargetBar: TargetBar_visible = True" }, line => Assert.Contains(line, Host.Log));
    }

    [Fact]
    public void TappedSharkSpeedsUpAndTurnsWhereItLeavesItsZone()
    {
        Play.Begin("MainMenu");
        Host.Run(0.5f);
        var shark = GameObject.Find("Shark").transform;
        float x = shark.position.x;
        Play.Tap(x, -4);
        Host.Run(0.2f);
        // Moving 1 to 1.2 units left in 0.2 seconds means a tapped shark goes 5 to 6 units a
        // second.
        Assert.InRange(x - shark.position.x, 1f, 1.2f);
        Play.StepUntil(() => shark.rotation.y == 180f);
        // A y rotation of 180 marks the turn, which must happen between x -3.6 and -3.5. After the
        // turn, x grows.
        Assert.InRange(shark.position.x, -3.6f, -3.5f);
        x = shark.position.x;
        Host.Run(1f);
        Assert.True(shark.position.x > x);
    }

    [Fact]
    public void TappedBonfireIsPutOutForTwoSeconds()
    {
        Play.Begin("MainMenu");
        Host.Run(0.5f);
        Play.Tap(-3, -1);
        Host.Run(2f);
        Assert.All(new[] { "0.50 Bonfire: Bonfire_putout = True", "2.50 Bonfire: Bonfire_putout = False" },
            line => Assert.Contains(line, Host.Log));
    }

    [Fact]
    public void SurfboardOpensHowToPlayUnlessCreditsShowAndTheArrowStaysHiddenAfter()
    {
        Play.Begin("MainMenu");
        Host.Run(0.1f);
        Commands.Run("click CreditsButton");
        Play.Tap(3, -1);
        // While credits show, the tap must neither open how-to-play nor hide the arrow.
        Assert.False(Play.Saw("HowToPlay: active = True") || Play.Saw("RedArrow: active = False"));
        Commands.Run("click CloseCredits");
        Play.Tap(3, -1);
        Assert.True(Play.Saw("HowToPlay: active = True", "Canvas: active = False", "RedArrow: active = False"));
        Play.Tap(4, 4);
        Assert.True(Play.Saw("HowToPlay: active = False", "Canvas: active = True"));
        Host.Log.Clear();
        // Reloading with a cleared log checks that the arrow is hidden again by the first frame.
        Host.Load("MainMenu");
        Host.Step();
        Assert.True(Play.Saw("RedArrow: active = False"));
    }
}
