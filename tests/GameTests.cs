/*
 * Plays the Game scene through Play, Host and Commands, then checks the log it writes: a scored
 * round, coins moving the power bar, a power-up round, a miss that ends the game but keeps the
 * best score, and when the interstitial shows. Each test starts with Play.Begin, so the static
 * Host is reset and Random reseeded before it plays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void TapBetweenTheBoundariesScoresAndTheNextRoundStarts()
    {
        Play.Begin("Game");
        Play.HitTarget();
        Host.Run(2.6f);
        Assert.True(Play.Saw("Platform: Platform_state = 0", "Explosion: Explosion_show_", "Score: text = 1", "Coin_01: Coin_mode"));
        // Two visible target bars mean one for the first round and one for the round that follows
        // the score.
        Assert.Equal(2, Play.Count("TargetBar: TargetBar_visible = True"));
    }

    [Fact]
    public void PlusCoinRaisesThePowerBarAndMinusCoinLowersIt()
    {
        Play.Begin("Game");
        Play.HitTarget();
        Play.StepUntil(() => Play.Saw("Score: text = 1"));
        Host.Run(0.3f);
        Play.TapCoin("Coin_collidier_01");
        Assert.True(Play.Saw("PowerBar: PowerBar_state = 1"));
        Play.TapCoin("Coin_collidier_03");
        Assert.True(Play.Saw("PowerBar: PowerBar_state = 0"));
    }

    [Fact]
    public void FullPowerBarMakesTheNextRoundAPowerUpRound()
    {
        Play.Begin("Game");
        // Plays at most 19 rounds, each tapping two coins, until the bar reaches state 5. The
        // round counter doubles as the expected score.
        for (int round = 1; round < 20 && !Play.Saw("PowerBar_state = 5"); round++)
        {
            Play.HitTarget();
            Play.StepUntil(() => Play.Saw("Score: text = " + round));
            Host.Run(0.3f);
            Play.TapCoin("Coin_collidier_01");
            Play.TapCoin("Coin_collidier_02");
        }
        Host.Run(2f);
        Assert.True(Play.Saw("PowerBar: PowerBar_state = 0", "PowerUp: PowerUp_start = ", "Impulse: Impulse_start = ",
            "PowerUpExplosion: PowerUp_explosion_show = ", "Player: Player_powerup = True"));
    }

    [Fact]
    public void MissEndsTheGameAndKeepsTheBestScore()
    {
        Play.Begin("Game");
        Play.HitTarget();
        // No tap follows the scored round, so the next round is missed.
        Host.Run(4.6f);
        Assert.True(Play.Saw("_gameover = True", "PlayAgain: active = True", "GoToMenu: active = True", "Highscore: text = Best: 1"));

        Commands.Run("click PlayAgain");
        Host.Run(0.48f);
        // The first load comes from Begin. The reload must land between 0.48 and 0.52 seconds
        // after the click.
        Assert.Equal(1, Play.Count("scene Game"));
        Host.Run(0.04f);
        Assert.Equal(2, Play.Count("scene Game"));

        // Clearing the log means the next Best: 1 can only come from the reloaded scene.
        Host.Log.Clear();
        Play.StepUntil(() => Play.Saw("TargetBar_visible = True"));
        Play.Tap(0, -14);
        Host.Run(2.5f);
        Assert.True(Play.Saw("Highscore: text = Best: 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore", 0));

        Commands.Run("click GoToMenu");
        Host.Run(1.1f);
        Assert.True(Play.Saw("scene MainMenu"));
    }

    [Fact]
    public void FifthPlayAgainShowsTheInterstitialAndThenSwitches()
    {
        Play.Begin("Game");
        for (int action = 1; action <= 5; action++)
        {
            Host.Run(3.5f);
            Commands.Run("click PlayAgain");
            // Integer division gives 0 for clicks one to four and 1 on the fifth.
            Assert.Equal(action / 5, Play.Count("Interstitial: shown"));
            Host.Run(0.6f);
        }
        // The first scene line after the interstitial is a Game load, so the ad comes before the
        // switch.
        Assert.EndsWith("scene Game", Host.Log.SkipWhile(line => !line.EndsWith("Interstitial: shown")).First(line => line.Contains("scene")));
    }

    [Fact]
    public void SummedScoreOf125ShowsTheInterstitialAndThenTheMenu()
    {
        Play.Begin("Game");
        PlayerPrefs.SetInt("adCounter", 125);
        Host.Run(3.5f);
        Commands.Run("click GoToMenu");
        Assert.True(Play.Saw("Interstitial: shown"));
        Host.Run(1.1f);
        Assert.True(Play.Saw("scene MainMenu"));
    }
}
