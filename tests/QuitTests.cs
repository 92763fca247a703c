/*
 * Escape leaves a run for the menu, and Escape there quits and saves. A new start with those prefs
 * shows the high score, the spikes and the saved goodie count.
 */
using GameLogic;
using UnityEngine;
using Xunit;

public class QuitTests
{
    [Fact]
    public void EscapeOnTheMenuSavesAndQuitsAndANewStartShowsTheSaves()
    {
        Game.Start("Battery=2");
        Game.Run("click PLAY", "frames 1");
        Assert.True(Game.Dodge(() => SpikeStrikeGlobals.m_nSpikesCollected == 1));
        Game.Run("key Escape");
        // Leaving the run does not yet write the spike count; the quit does.
        Assert.DoesNotContain("Spikes Collected=1", Game.Prefs());
        Game.Run("key Escape");
        Assert.True(EngineLoop.m_bQuit);
        Assert.Contains("High Score=1", Game.Prefs());
        Assert.Contains("Spikes Collected=1", Game.Prefs());

        Game.Start(null);
        Assert.Contains(") HI SCORE: 1", Game.Show());
        Game.Run("click POWER UPS", "frames 1");
        Assert.Contains(") 1 x ", Game.Show());
        Game.Run("click back", "frames 1", "click GOODIES", "frames 1");
        // Battery=2 was kept through the save, so its goodie shows x 2.
        Assert.Contains(") x 2", Game.Show());
    }
}
