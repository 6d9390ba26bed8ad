/*
 * Runs the built player through the coin rewards; the random seed decides whether the random
 * offers appear.
 */
using Xunit;

// The coin rewards (the SDK's rewarded ads answer "55", "56" and "13").
public class RewardTests
{

    [Fact]
    public void DoubleCoinsAndTheFreeCoinsOfferedAtTheNextLevelAreAdded()
    {
        Player run = Player.Run(Player.InLevel1 + "drag Square(Clone):4 540 600\nclick Button_Double\nwait 0.1\nshow\nclick Button_Next\nwait 2\nclick Button_FreeCoins\nwait 0.1\nshow\n", Player.Tutored, seed: 2);
        Assert.Contains("Toast \"金币翻倍成功\"", run.Out);
        Assert.Contains("Toast \"获得150金币\"", run.Out);
        // The win pays 10 coins, doubling makes that 20, and the 150 free coins bring the total to
        // 170.
        Assert.Equal("170", run.Pref("Game_Coins"));
    }

    [Fact]
    public void RestartingALevelCanGiveTheRestartBonus()
    {
        // With seed 1, restarting the level gives the restart bonus of 100 coins.
        Player run = Player.Run(Player.InLevel1 + "click Button_ReLoad\nwait 0.1\nshow\n", Player.Tutored, seed: 1);
        Assert.Contains("Toast \"获得100金币\"", run.Out);
        Assert.Equal("100", run.Pref("Game_Coins"));
    }
}
