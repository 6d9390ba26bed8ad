/*
 * Drives the built player into level 1 and through the hint dialog's three outcomes, then checks
 * the piece positions, the screens shown and the saved prefs.
 */
using Xunit;

// Hints, free after an ad, for 3 coins, or refused; then try again or skip.
public class HintTests
{

    [Fact]
    public void HintAfterAnAdGlidesThePiecesToTheOutlineAndTryingAgainPutsThemBack()
    {
        Player run = Player.Run(Player.InLevel1 + "click Button_Remind\nclick Button_HintAd\nwait 3\npos Square(Clone):3\npos Square(Clone):4\nshow\nclick Button_TryContinue\nwait 1\npos Square(Clone):3\npos Square(Clone):4\n", Player.Tutored);
        Assert.Contains("480 540\n600 540\n", run.Out);
        Assert.Contains("TryUI", run.Out);
        // Trying again puts the two squares back where they started, at 420 600 and 660 420, after
        // the hint had moved them to 480 540 and 600 540.
        Assert.EndsWith("420 600\n660 420\n", run.Out);
    }

    [Fact]
    public void HintForThreeCoinsThenSkipWinsWithoutATime()
    {
        Player run = Player.Run(Player.InLevel1 + "click Button_Remind\nclick Button_HintCoins\nwait 3\nclick Button_Skip\nshow\n", Player.Tutored + "i|Game_Coins|10\n");
        Assert.Contains("  Victory\n", run.Out);
        Assert.DoesNotContain("VictoryTime", run.Out);
        // The player starts with 10 coins, pays 3 for the hint and gets 10 for the win, which
        // leaves 17; two wins in PlayTests give 20.
        Assert.Equal("17", run.Pref("Game_Coins"));
        Assert.Equal("1", run.Pref("lock2"));
    }

    [Fact]
    public void HintWithTooFewCoinsSaysNotEnoughCoins()
    {
        Player run = Player.Run(Player.InLevel1 + "click Button_Remind\nclick Button_HintCoins\nshow\n", Player.Tutored + "i|Game_Coins|2\n");
        Assert.Contains("Toast \"金币不足\"", run.Out);
        // With 2 coins, below the hint's price of 3, nothing is spent.
        Assert.Equal("2", run.Pref("Game_Coins"));
    }
}
