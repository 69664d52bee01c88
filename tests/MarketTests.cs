/*
 * Checks UtilsEC_AddMarketManager. For every computer player of a team it adds five looping trade
 * triggers: three resources to gold, and gold to food and to wood. Calls whose deltas have the
 * wrong sign are refused.
 */
using System.Linq;
using Xunit;

/// <summary>UtilsEC: the market trades for the computer players of a team.</summary>
public class MarketTests
{
    [Fact]
    public void EveryComputerPlayerOfTheTeamGetsFiveTrades()
    {
        RMScript script = Kit.Script();
        // Team 2 trades when the surplus is above 1000 and gold is below 200, taking 500 and
        // granting 300. The 60 seconds passed in show up as a Timer of 74.
        script.UtilsEC_AddMarketManager(2, 1000, 200, -500, 300, 60f);

        Assert.Equal(new[] { "UtilsEC_P2_START_food_TO_gold", "UtilsEC_P2_START_wood_TO_gold", "UtilsEC_P2_START_stone_TO_gold", "UtilsEC_P2_START_gold_TO_food", "UtilsEC_P2_START_gold_TO_wood" },
            Kit.Triggers("UtilsEC_P2_").Select(t => t.Name));
        // Ten triggers in all: five each for players 2 and 3.
        Assert.Equal(10, MapEngine.Triggers.Count);
        Trigger trade = Kit.Trigger("UtilsEC_P3_START_wood_TO_gold");
        Assert.True(trade.Loop);
        Assert.Equal(new[]
        {
            "Always()", "Timer(Param1=74)", "Player Unit Count(PlayerID=3, ProtoUnit=Gr_Bldg_Market, Op=>, Count=0)",
            "Player Resource Count(PlayerID=3, ResName=wood, Op=>, Amount=1000)", "Player Resource Count(PlayerID=3, ResName=gold, Op=<, Amount=200)"
        }, Kit.Text(trade.Conditions));
        Assert.Equal(new[] { "-500", "300" }, Kit.Values(trade.Effects, "Grant Resources", "Amount"));
    }

    [Fact]
    public void WrongSignDeltasAreRefusedAndHumanTeamsSkipped()
    {
        RMScript script = Kit.Script(true);
        // The surplus delta must be negative and the need delta positive. Each wrong call logs an
        // info line and adds nothing, and team 1 in coop gets no trades.
        script.UtilsEC_AddMarketManager(1000, 200, 500, 300, 60f, 2);
        script.UtilsEC_AddMarketManager(1000, 200, -500, -300, 60f, 2);
        script.UtilsEC_AddMarketManager(1, 1000, 200, -500, 300, 60f);

        Assert.Empty(MapEngine.Triggers);
        Assert.Contains("UtilsEC_AddMarketManager: INVALID nSurplusDelta:[500] - this should be a negative number.", MapEngine.InfoLines);
        Assert.Contains("UtilsEC_AddMarketManager: INVALID nNeedDelta:[-300] - this should be a positive number.", MapEngine.InfoLines);
    }
}
