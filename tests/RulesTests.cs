/*
 * Checks that random goodie picks follow their drop weights, and that lives stay between zero and
 * the maximum for both the life display and the player.
 */
using System.Linq;
using GameLogic;
using Xunit;

public class RulesTests
{
    [Fact]
    public void GetRandomGoodiePicksInProportionToTheWeights()
    {
        Game.Start();
        int[] counts = new int[GoodiesList.m_Goodies.Count];
        for (int i = 0; i < 277000; i++)
            counts[GoodiesList.m_Goodies.IndexOf(GoodiesList.GetRandomGoodie())]++;
        // Each weight class together: 220, 30, 20, 2 and 5 of 277, i.e. 1000 draws a unit of weight.
        foreach (int nWeight in new[] { 20, 10, 5, 2, 1 })
        {
            int[] indices = Enumerable.Range(0, counts.Length).Where(i => GoodiesList.m_Goodies[i].m_nChanceOfDrop == nWeight).ToArray();
            // Weight 10 has three goodies, for example, so 30000 draws are expected and any total
            // from 27000 to 33000 passes.
            int nExpected = 1000 * nWeight * indices.Length;
            Assert.InRange(indices.Sum(i => counts[i]), nExpected * 0.9, nExpected * 1.1);
        }
    }

    [Fact]
    public void LivesStayWithinZeroAndTheMaximum()
    {
        LifeGUI lifeGUI = new LifeGUI(5, 3);
        Player player = new Player { m_nNumLives = 3, m_nMaxLives = 3 };
        Assert.Equal(3, lifeGUI.GetNumLives());
        // Adding a life at the maximum changes nothing, and four losses from three stop at zero.
        lifeGUI.AddLife();
        player.AddLife();
        Assert.Equal(3, lifeGUI.GetNumLives());
        Assert.Equal(3, player.m_nNumLives);
        for (int i = 0; i < 4; i++)
        {
            lifeGUI.SubtractLife();
            player.SubtractLife();
        }
        Assert.Equal(0, lifeGUI.GetNumLives());
        Assert.Equal(0, player.m_nNumLives);
    }
}
