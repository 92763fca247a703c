/*
 * Buys a power up with saved spikes and checks that the new total and count remain after leaving
 * and starting again.
 */
using Xunit;

public class PowerUpsTests
{
    [Fact]
    public void BuyTakesTheCostWhenThereAreEnoughSpikesAndKeepsTheCount()
    {
        Game.Start("Spikes Collected=600");
        Game.Run("click POWER UPS", "frames 1", "click Buy", "click Buy 3");
        string szScreen = Game.Show();
        // 600 spikes less one purchase leaves 350, so the single buy cost 250.
        Assert.Contains(" 350 x ", szScreen);
        Assert.Contains("label (250, 144, 0, 0) 1", szScreen);

        Game.Run("click back", "frames 1", "key Escape");
        // Null keeps the prefs file that the quit wrote.
        Game.Start(null);
        Game.Run("click POWER UPS", "frames 1");
        szScreen = Game.Show();
        Assert.Contains(" 350 x ", szScreen);
        Assert.Contains("label (250, 144, 0, 0) 1", szScreen);
    }
}
