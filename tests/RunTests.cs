/*
 * Plays runs through the test driver. A dodged spike scores and sets the high score, a hit takes a
 * heart with its sound and flash, touches move the player up to the wall, and a falling heart and
 * goodie box are caught.
 */
using GameLogic;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void ADodgedSpikeScoresAndAHitTakesALife()
    {
        Game.Start();
        string szStart = Game.Run("click PLAY", "frames 1");
        Assert.Contains("audio MenuAudioSource stop", szStart);
        Assert.Contains("audio GameAudioSource play", szStart);
        Assert.Equal(3, Game.Hearts());
        Assert.Contains("label (101, 16, 0, 0) 0\n", Game.Show());

        // A spike that falls past the player counts as collected, and that count is the score.
        Assert.True(Game.Dodge(() => SpikeStrikeGlobals.m_nSpikesCollected == 1));
        Assert.Contains("label (101, 16, 0, 0) 1\n", Game.Show());
        Assert.Equal(1, SpikeStrikeGlobals.m_nHighScore);

        Assert.Contains("audio clip damagetaken", Game.Hit());
        Assert.Equal(2, Game.Hearts());
        Assert.Contains(") damageFlash", Game.Show());
    }

    [Fact]
    public void TouchesRunThePlayerUntilTheWall()
    {
        Game.Start();
        Game.Run("click PLAY", "frames 1", "touch 100 360 1000 360 10");
        // After that touch the player is still at x 0, standing and facing left.
        Assert.Contains("object Player at (0.00, -4.00) size (2.00, 2.00) standLeft", Game.Show());
        Game.Run("touch 1000 360 70");
        // Holding the right side for 70 frames brings the player to the wall at x 7.89, still
        // running right.
        Assert.Contains("object Player at (7.89, -4.00) size (2.00, 2.00) runRight", Game.Show());
        Game.Run("touch 100 360 20");
        Assert.Contains("runLeft", Game.Show());
        // Turning back moves the player off the wall.
        Assert.True(Game.Player().transform.position.x < 7.8f);
    }

    [Fact]
    public void AHeartGivesALostLifeBackAndACaughtGoodieIsCounted()
    {
        Game.Start();
        Game.Run("click PLAY", "frames 1");
        Game.Hit();
        Transform heart = Game.Falling("HeartPickup");
        // The heart is moved four units aside so that it misses the player.
        heart.position = new Vector3(Game.Player().transform.position.x + 4f, heart.position.y);
        Game.Dodge(() => false, 240);
        // After 240 frames it rests at -5 plus half of 10/9, about -4.444, and can still be caught
        // by moving it over the player.
        Assert.Equal(-5f + 10f / 9f / 2f, heart.position.y, 3);
        heart.position = new Vector3(Game.Player().transform.position.x, heart.position.y);
        Assert.Contains("audio clip health", Game.Run("frames 1"));
        Assert.Equal(3, Game.Hearts());

        Game.CatchGoodie();
        // The caught goodie's count is saved to prefs under its name.
        Assert.Equal(1, PlayerPrefs.GetInt(GoodiesList.m_Goodies.Find(g => g.m_nNumObtained == 1).m_szName));
    }
}
