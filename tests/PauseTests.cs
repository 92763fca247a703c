/*
 * Pauses a run after one dodged spike and checks that the game audio pauses, spikes stop and the
 * score holds. Play resumes both. Losing focus shows the pause menu again, and its Main Menu
 * button returns to the menu with the high score saved.
 */
using GameLogic;
using UnityEngine;
using Xunit;

public class PauseTests
{
    [Fact]
    public void PauseStopsTheRunAndItsMenuSavesAndLeaves()
    {
        Game.Start();
        Game.Run("click PLAY", "frames 1");
        Assert.True(Game.Dodge(() => SpikeStrikeGlobals.m_nHighScore == 1));
        Assert.Contains("audio GameAudioSource pause", Game.Run("click pause", "frames 1"));
        Transform spike = Object.FindObjectsOfType<Spike>()[0].transform;
        float fY = spike.position.y;
        Game.Run("frames 200");
        // After 200 paused frames the spike has not moved at all.
        Assert.Equal(fY, spike.position.y);
        Assert.Contains("label (101, 16, 0, 0) 1\n", Game.Show());

        Assert.Contains("audio GameAudioSource play", Game.Run("click play", "frames 1"));
        Assert.True(spike.position.y < fY);
        Game.Run("focus false", "frames 1");
        // Losing focus shows the play button again, so the run is paused.
        Assert.Contains(") play\n", Game.Show());

        Game.Run("click Main Menu", "frames 1");
        Assert.Contains(") PLAY", Game.Show());
        Assert.Contains("High Score=1", Game.Prefs());
    }
}
