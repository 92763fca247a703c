/*
 * Muting on the menu stops its music and keeps play and clip sounds out of a run, a hit and
 * Escape; unmuting plays the menu music again.
 */
using Xunit;

public class SoundTests
{
    [Fact]
    public void TheSoundButtonMutesTheMenuAndTheRunAndUnmutes()
    {
        Game.Start();
        Assert.Contains("audio MenuAudioSource stop", Game.Run("click sound2"));
        string szRun = Game.Run("frames 1", "click PLAY", "frames 1") + Game.Hit() + Game.Run("key Escape");
        Assert.DoesNotContain(" play", szRun);
        Assert.DoesNotContain("audio clip", szRun);
        Assert.Contains("audio MenuAudioSource play", Game.Run("click nosound2"));
    }
}
