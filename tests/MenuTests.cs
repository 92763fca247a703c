/*
 * Checks the main menu on start and the how-to-play screen. The menu shows the saved High Score,
 * and how-to-play is left by its back button or by Escape.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartShowsTheMenuWithTheSavedHighScore()
    {
        Game.Start("High Score=42");
        string szScreen = Game.Show();
        // Each screen line gives the kind of element, the four numbers of its rectangle, and its
        // text.
        Assert.Contains("button (64, 288, 180, 90) PLAY", szScreen);
        Assert.Contains(" HOW TO PLAY", szScreen);
        Assert.Contains(" GOODIES", szScreen);
        Assert.Contains("label (64, 640, 100, 100) HI SCORE: 42", szScreen);
    }
}

public class HowToPlayTests
{
    [Fact]
    public void HowToPlayShowsItsTextAndBackOrEscapeReturns()
    {
        Game.Start();
        Game.Run("click HOW TO PLAY", "frames 1");
        // The doubled backslashes mean the text holds backslash-n pairs, not line breaks.
        Assert.Contains(") HOW TO PLAY\\nMove: Touch LEFT and RIGHT sides of screen\\nAvoid spikes!", Game.Show());
        Game.Run("click back", "frames 1");
        Assert.Contains(") PLAY", Game.Show());
        // Escape is sent one frame after the screen opens, in the same Run.
        Game.Run("click HOW TO PLAY", "frames 1", "key Escape");
        Assert.Contains(") PLAY", Game.Show());
    }
}
