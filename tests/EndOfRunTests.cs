/*
 * Checks what follows the third hit of a run: the death sound and pose, the score screen with its
 * buttons, a goodie screen shown first, and an ad only on Android. Each test starts a run with
 * PLAY and one frame, loses all three hearts, and then runs frames until the end screen is up.
 */
using GameLogic;
using UnityEngine;
using Xunit;

public class EndOfRunTests
{
    /// <summary>
    /// Each hit waits for a fresh spike, so three of them end a run that started with three hearts.
    /// </summary>
    static void Die()
    {
        for (int i = 0; i < 3; i++)
            Game.Hit();
    }

    [Fact]
    public void TheThirdHitEndsTheRunWithTheScoreAndItsButtons()
    {
        Game.Start("High Score=1000");
        Game.Run("click PLAY", "frames 1");
        Game.Hit();
        Game.Hit();
        Assert.Contains("audio clip playerdeath", Game.Hit());
        Game.Run("frames 150");
        string szScreen = Game.Show();
        Assert.Contains(") Score\n", szScreen);
        // The saved high score of 1000 is above this run's score, so no new record is shown.
        Assert.DoesNotContain("New High Score!", szScreen);
        // The score shown is the spike count kept in the shared globals.
        Assert.Contains(") " + SpikeStrikeGlobals.m_nSpikesCollected + "\n", szScreen);
        Assert.Contains("object Player at (0.00, -4.00) size (2.00, 2.00) death", szScreen);

        // Again starts a new run with all three hearts back.
        Game.Run("click Again", "frames 1");
        Assert.Equal(3, Game.Hearts());
        Die();
        Game.Run("frames 150", "click Main Menu", "frames 1");
        Assert.Contains(") PLAY", Game.Show());

        Game.Run("click PLAY", "frames 1");
        Die();
        // Escape on the end screen returns to the menu, as Main Menu does.
        Game.Run("frames 150", "key Escape");
        Assert.Contains(") PLAY", Game.Show());
    }

    [Fact]
    public void AGoodieFoundInTheRunIsShownBeforeTheScore()
    {
        Game.Start();
        Game.Run("click PLAY", "frames 1");
        Game.CatchGoodie();
        Die();
        Game.Run("frames 150");
        Assert.Contains(") You found 1 goodie!", Game.Show());
        // With no high score saved, any score is a record, so Back leads from the goodie screen to
        // the new high score screen.
        Game.Run("click Back", "frames 1");
        string szScreen = Game.Show();
        Assert.Contains(") New High Score!", szScreen);
        Assert.DoesNotContain("goodie!", szScreen);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1)]
    [InlineData(RuntimePlatform.Editor, 0)]
    public void TheAdIsShownOnceAfterARunOnAndroid(RuntimePlatform platform, int nAds)
    {
        Game.Start("", platform);
        Game.Run("click PLAY", "frames 1");
        Die();
        // No ad appears in the 140 frames after the death.
        string szEnd = Game.Run("frames 140");
        Assert.DoesNotContain("ad shown", szEnd);
        szEnd = Game.Run("frames 100");
        // Splitting on the text gives one more piece than there are matches, so one "ad shown"
        // gives 2 pieces and a count of 1.
        Assert.Equal(nAds, szEnd.Split("ad shown").Length - 1);
    }
}
