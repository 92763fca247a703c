/*
 * Walks the goodies gallery: its pages, the found and unfound icons, the detail view with its own
 * paging, and the back button at each level. Starting with Bacon=3 saved makes bacon a found
 * goodie with its count, while unfound ones show a question mark.
 */
using System.Linq;
using Xunit;

public class GoodiesTests
{
    [Fact]
    public void TheGalleryPagesThroughGoodiesAndShowsFoundOnes()
    {
        Game.Start("Bacon=3");
        Game.Run("click GOODIES", "frames 1");
        string szScreen = Game.Show();
        Assert.Contains(") 1/4", szScreen);
        // The first page holds six unfound icons, and bacon is not among them.
        Assert.Equal(6, szScreen.Split('\n').Count(l => l.EndsWith(") icon_question")));

        // The state machine keeps a state that returns its own type, without a new Init.
        Game.Run("click Right", "frames 30");
        szScreen = Game.Show();
        Assert.Contains(") 2/4", szScreen);
        Assert.Contains(") icon_bacon", szScreen);
        Assert.Contains(") x 3", szScreen);

        // Clicking an icon opens its details, paged over all 24 goodies, with bacon as number 12.
        Game.Run("click icon_bacon", "frames 1");
        szScreen = Game.Show();
        Assert.Contains(") 12/24", szScreen);
        Assert.Contains(") Bacon\n", szScreen);
        Assert.Contains(") Drop Chance: Medium", szScreen);
        Assert.Contains(") It's bacon. Nuff' said.", szScreen);

        // The next goodie is not found, so its name and description stay hidden but its drop
        // chance is shown.
        Game.Run("click Right", "frames 1");
        szScreen = Game.Show();
        Assert.Contains(") 13/24", szScreen);
        Assert.Contains(") ??????", szScreen);
        Assert.Contains(") icon_question", szScreen);
        Assert.Contains(") Drop Chance: Medium", szScreen);
        Assert.DoesNotContain("A cute apparition.", szScreen);

        // Back from the details opens the gallery page of the last goodie viewed: at six a page,
        // number 13 is on page 3.
        Game.Run("click back", "frames 1");
        Assert.Contains(") 3/4", Game.Show());
        Game.Run("click Left", "frames 1");
        Assert.Contains(") 2/4", Game.Show());
        Game.Run("click back", "frames 1");
        Assert.Contains(") PLAY", Game.Show());
    }
}
