/*
 * Tapping the small Facebook button first logs in, and a second tap posts the saved high score.
 * Each goes through the platform's wrapper: the editor one in the Editor, the canvas one on the
 * web player.
 */
using UnityEngine;
using Xunit;

public class ShareTests
{
    [Theory]
    [InlineData(RuntimePlatform.Editor, "EditorFacebook")]
    [InlineData(RuntimePlatform.WebPlayer, "CanvasFacebook")]
    public void FirstTapSignsInAndTheSecondPostsTheHighScore(RuntimePlatform platform, string szWrapper)
    {
        Game.Start("High Score=42", platform);
        string szFirst = Game.Run("click FBSmall");
        Assert.Contains(szWrapper + " login", szFirst);
        Assert.DoesNotContain("feed", szFirst);
        string szSecond = Game.Run("click FBSmall");
        Assert.Contains(szWrapper + " feed", szSecond);
        Assert.Contains("caption=My high score is 42!", szSecond);
        // The second tap does not log in again.
        Assert.DoesNotContain("login", szSecond);
    }
}
