/*
 * Exercises rules in process: config rows looked up by id, pieces snapping to the grid, and
 * coin-paid unlocking. It also checks the level wheel's numbering through the built player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that the build's own classes carry (AllXmlData, Util through UIDragCommon, CircleButtonMenu, CoinsController).
public class RuleTests
{

    [Fact]
    public void ConfigRowIsFoundByIdAndAMissingIdLeavesTheDataAsItWas()
    {
        AllXmlData xml = new AllXmlData();
        xml.AllXmlDatas();
        LanguageData data = new LanguageData();
        xml.GetXmlData(ConfigFilesName.Language, 3005, ref data);
        Assert.Equal("Not enough coins", data.english);
        // An id with no row leaves the data as the previous lookup filled it, so the id is still
        // 3005.
        xml.GetXmlData(ConfigFilesName.Language, 99999, ref data);
        Assert.Equal(3005, data.id);
        LevelStateData level = new LevelStateData();
        xml.GetXmlData(ConfigFilesName.LevelState, 90, ref level);
        Assert.Equal(90, level.level);
    }

    [Theory]
    [InlineData(2, 0, 120)]  // even width: the nearest grid line
    [InlineData(1, 30, 90)]  // odd width: the centre of the cell it falls in
    public void PieceSnapsToTheGrid(int width, float xOffset, float x)
    {
        GameObject go = new GameObject("piece");
        go.AddComponent<Image>();
        UIDragCommon piece = go.AddComponent<UIDragCommon>();
        piece.width = width;
        piece.height = 2;
        piece.xOffset = xOffset;
        go.transform.localPosition = new Vector3(100, -400, 0);
        for (int i = 0; i < 15; i++)
            Engine.Frame();
        Assert.Equal(new Vector3(x, -420, 0), go.transform.localPosition);
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void WheelNumbersWrapFrom90To1AroundTheSelectedLevel()
    {
        Player run = Player.Run(Player.ToWheel + "show\n", Player.Played);
        // Level 1 sits on Wheel5, with 88, 89 and 90 on the three items before it and 2, 3 and 4
        // on the next three, so Wheel1 follows Wheel7.
        Assert.Equal("Wheel5", run.WheelItem(1));
        Assert.Equal(new[] { "Wheel2", "Wheel3", "Wheel4", "Wheel6", "Wheel7", "Wheel1" },
            new[] { 88, 89, 90, 2, 3, 4 }.Select(run.WheelItem));
    }

    [Fact]
    public void UnlockingALevelSpendsThirtyCoinsAndClosesTheOffer()
    {
        Player run = Player.Run(Player.ToWheel + "click Wheel6\nwait 1\nclick Button_Play\nclick Button_UnlockCoins\nwait 1\nclick Button_Back2Main\nwait 2\nshow\n", Player.Played + "i|Game_Coins|100\n");
        // 100 coins minus the 30 paid to unlock level 2, which sits on Wheel6, leaves 70.
        Assert.Equal("70", run.Pref("Game_Coins"));
        Assert.Equal("1", run.Pref("lock2"));
        Assert.Contains("  SelectPanel\n", run.LastShow);
        Assert.DoesNotContain("UnlockLevel", run.LastShow);
    }

    [Fact]
    public void UnlockingALevelWithTooFewCoinsIsRefused()
    {
        Player run = Player.Run(Player.ToWheel + "click Wheel6\nwait 1\nclick Button_Play\nclick Button_UnlockCoins\nshow\n", Player.Played + "i|Game_Coins|10\n");
        // 10 coins is less than the 30 needed, so nothing is spent and lock2 stays unset.
        Assert.Contains("Toast \"金币不足\"", run.Out);
        Assert.Equal("10", run.Pref("Game_Coins"));
        Assert.Null(run.Pref("lock2"));
    }
}
