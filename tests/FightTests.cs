/*
 * Plays the fight level through typed lines from a prepared first turn and checks GM's turn,
 * health and adrenaline fields alongside the screen text. Turn 4 is the overview step that
 * AttackButton sets after an attack. A wait of 5 s lets it play out before the next player's turn.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
    [Fact]
    public void BasicHitsThenTheOverviewAddsAdrenalineAndPassesTheTurn()
    {
        var gm = Play.Turn();
        Play.Run("click BASIC");
        Assert.Equal(4, gm.turn);
        var screen = Play.Run("wait 5");
        Assert.True(gm.p2Health < 100 || screen.Contains("MISS!"));
        Assert.Equal(30, gm.p1Adrenaline);
        Assert.Equal(2, gm.turn);
        Assert.Contains("lit: TurnArrowRight", Play.Run("wait 0.1"));
    }

    [Fact]
    public void LockedButtonsDoNothingAndHealCostsAdrenalineUpToFullHealth()
    {
        var gm = Play.Turn("tankCube");
        // Engine.Point clicks only an object that is active and has an enabled collider, so the
        // locked ULTIMATE gets no click and the turn stays 1.
        Assert.EndsWith("clickable: BASIC\n", Play.Run("click ULTIMATE"));
        Assert.Equal(1, gm.turn);
        gm.p1Adrenaline = 25;
        gm.p1Health = 95;
        Assert.EndsWith("clickable: BASIC HEAL\n", Play.Run("wait 0.1"));
        Play.Run("click HEAL");
        Assert.Equal(0, gm.p1Adrenaline);
        Play.Run("wait 5");
        Assert.Equal(100, gm.p1Health);
        Assert.Equal(25, gm.p1Adrenaline);
    }

    [Fact]
    public void EachPlayerHitsWithThePickedClassRange()
    {
        var gm = Play.Turn("tankCube", "gatherSphere");
        var calc = gm.GetComponent<Calculation>();
        // Each range is one value wide and class 2 hits for 1, so a hit from the wrong class would
        // leave a health outside the expected sets. Two attacks each, hitting or missing, give
        // 100, 60 or 20 on player 2 and 100, 70 or 40 on player 1.
        calc.c1DmgRange = new[] { 30, 31 };
        calc.c2DmgRange = new[] { 1, 2 };
        calc.c3DmgRange = new[] { 40, 41 };
        for (int turns = 0; turns < 4; turns++)
            Play.Run("click BASIC", "wait 5", "wait 0.1");
        Assert.Contains(gm.p2Health, new[] { 100f, 60f, 20f });
        Assert.Contains(gm.p1Health, new[] { 100f, 70f, 40f });
    }

    [Fact]
    public void KOEndsTheRoundForTheWinnerAndTheNextFightShowsIt()
    {
        var gm = Play.Turn();
        gm.p2Health = 0;
        Assert.Contains("K.O.!", Play.Run("wait 0.1"));
        Assert.StartsWith("== level 3: player 1 wins", Play.Run("wait 8"));
        var handler = GameHandler.CHHelper;
        Assert.Equal(new[] { 1, 0, 2, 2, 2 }, new[] { handler.p1Score, handler.p2Score, handler.round, handler.p1Tokens, handler.p2Tokens });
        Play.Run("space", "wait 5");
        Play.Pick("gatherCube", "gatherSphere");
        // The screen joins labels with " | ", so this text is four labels in a row.
        Assert.Contains("ROUND: 2 | 1 | 0 | +2", Play.TapBattle());
    }

    [Fact]
    public void SaveResumesTheFightAndIsCleared()
    {
        var gm = Play.Turn();
        Play.Run("click BASIC", "wait 5");
        gm.Save();
        Engine.Load(1);
        var resumed = GameObject.Find("GM").GetComponent<GM>();
        Assert.Contains("lit: TurnArrowRight", Play.Run("wait 0.1"));
        Assert.Equal(new[] { 2f, gm.p1Health, gm.p2Health, 30f, 0f }, new[] { resumed.turn, resumed.p1Health, resumed.p2Health, resumed.p1Adrenaline, resumed.p2Adrenaline });
        Assert.False(GameHandler.CHHelper.isSaved);
    }
}
