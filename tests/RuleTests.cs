/*
 * Checks the rules of the card battle one by one against the scripts' public fields and methods.
 * Most tests start a fresh level 1 through Play.Level, which reseeds the random generator and
 * reloads the scenes. They then write fields or counter texts directly, call one method or play a
 * command, and compare the resulting fields or UI texts. The tests share one global scene and the
 * MainManager singleton, which is why test parallelization is disabled for the assembly.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules the jobs rest on, each a different path through the scripts.</summary>
public class RuleTests
{
    /// <summary>
    /// Takes the index of the first hand card with this name, so it throws
    /// InvalidOperationException when no card in the hand matches.
    /// </summary>
    static PlayCard InHand(string name) => Hand.GetChild(Card(name)).GetComponent<PlayCard>();

    /// <summary>
    /// Sets the esence by writing the counters' texts, because the scripts under test are expected
    /// to read the esence back from these texts.
    /// </summary>
    static void Esence(string red, string blue)
    {
        Get<Text>("RedCounter").text = red;
        Get<Text>("BlueCounter").text = blue;
    }

    /// <summary>
    /// Sets turn to 1 and calls choose once per step, raising turn after each call, then joins type
    /// and power with spaces. For example, two steps of AL5 give "AL5 AL5"; Trim drops the trailing
    /// space.
    /// </summary>
    static string Pattern(Enemy enemy, Action choose, int steps)
    {
        enemy.turn = 1;
        string actions = "";
        for (int i = 0; i < steps; i++, enemy.turn++)
        {
            choose();
            actions += enemy.nextActionType + enemy.nextActionPower + " ";
        }
        return actions.Trim();
    }

    [Fact]
    public void EachEnemyFollowsItsPatternAndWrapsAround()
    {
        Enemy enemy = new GameObject("Enemy").AddComponent<Enemy>();
        // The fourth Jelen action repeats the first, which is the wraparound the test name refers
        // to.
        Assert.Equal("AL5 AL5 H8 AL5", Pattern(enemy, enemy.ChooseActionJelen, 4));
        Assert.Equal("AL1 AL1 H5 AL50 AL2 AL2", Pattern(enemy, enemy.ChooseActionDummy, 6));
        Assert.Equal("AL1 H10 AL3 H10 AL4 H10 AL6", Pattern(enemy, enemy.ChooseActionVrana, 7));
        Assert.Equal("AL20 H2 AL2 H2 H20 AL20", Pattern(enemy, enemy.ChooseActionBoss, 6));
    }

    [Fact]
    public void HealIsCappedAtMaximumHealth()
    {
        // A heal of 8 takes health from 10 to 18, while from 25 it would reach 33 and is expected
        // to stop at 30.
        Level(1);
        Foe.nextActionType = "H";
        Foe.nextActionPower = 8;
        Foe.health = 10;
        Foe.ActivateIndicator();
        Assert.Equal(18, Foe.health);
        Foe.health = 25;
        Foe.ActivateIndicator();
        Assert.Equal(30, Foe.health);
        NoErrors();
    }

    [Fact]
    public void CountManaAndFillManaKeepTheirCaps()
    {
        Level(1);
        // With 4 red and 2 blue, counting the red card's esence is expected to leave 2 red and 3
        // blue.
        Esence("4", "2");
        InHand("Úder").CountMana();
        Assert.Equal(("2", "3"), (Text("RedCounter"), Text("BlueCounter")));
        Esence("3", "1");
        PlayCard blue = InHand("Ledový šíp");
        blue.ManaCountUpdate();
        blue.FillMana(4);
        Assert.Equal(("5", "0"), (Text("RedCounter"), Text("BlueCounter")));
        NoErrors();
    }

    [Fact]
    public void CheckPlayabilityAsksForEsenceOfTheCardsColourOrTheMimicSide()
    {
        // With 0 red and 1 blue, only the blue card is payable until the hand is turned to the
        // mimic side.
        Level(1);
        Esence("0", "1");
        bool Playable(PlayCard card) { card.CheckPlayability(); return card.isPlayable; }
        Assert.False(Playable(InHand("Úder")));
        Assert.True(Playable(InHand("Ledový šíp")));
        CardDisplay purple = Hand.GetChild(0).GetComponent<CardDisplay>();
        purple.card = ScriptableObject.CreateInstance<Card>();
        purple.card.color = Card.Color.Purple;
        purple.card.manaCost = 1;
        Assert.True(Playable(purple.GetComponent<PlayCard>()));
        purple.card.manaCost = 2;
        Assert.False(Playable(purple.GetComponent<PlayCard>()));
        Do("right");
        Assert.True(Playable(InHand("Úder")));
        NoErrors();
    }

    [Fact]
    public void BlueShieldAndDefendWeakenTheEnemysNextAction()
    {
        Level(1);
        // Ledová stěna goes onto the area first, so each later drop resolves against the card
        // already placed there.
        Place("Ledová stěna");
        Area.mimicAbility = "b_shield";
        Foe.nextActionPower = 5;
        Drop("Úder");
        // A shield cuts the foe's power from 5 to 2, and the indicator text is expected to show
        // the new value.
        Assert.Equal((2, 27, "2"), (Foe.nextActionPower, Foe.health, Text("IndicatorText")));
        Area.mimicAbility = "";
        Area.specialEffect = "shielded";
        Foe.nextActionPower = 5;
        Drop("Úder");
        Assert.Equal((2, 27), (Foe.nextActionPower, Foe.health));
        Foe.nextActionPower = 1;
        Drop("Ledový šíp");
        // A power of 1 weakened by the blue card stops at 0 rather than going negative.
        Assert.Equal((0, 26), (Foe.nextActionPower, Foe.health));
        NoErrors();
    }

    [Fact]
    public void MimicAbilitiesDoubleTheHitOrTheEsenceOfActionsOnly()
    {
        Level(1);
        Card gift = Scenes.Named("Krvavý dar");
        Hand.GetChild(0).GetComponent<CardDisplay>().card = gift;
        Hand.GetChild(4).GetComponent<CardDisplay>().card = gift;
        Area.mimicAbility = "r_dmgx2";
        Place("Úder");
        Drop("Úder");
        Assert.Equal(24, Foe.health);
        Drop("Krvavý dar");
        // Krvavý dar is expected to leave health unchanged while r_dmgx2 is set, so the doubling
        // there applies to hits only.
        Assert.Equal((24, "0", "5"), (Foe.health, Text("RedCounter"), Text("BlueCounter")));
        Area.mimicAbility = "bex2";
        Esence("1", "4");
        Drop("Krvavý dar");
        Assert.Equal(("0", "5"), (Text("RedCounter"), Text("BlueCounter")));
        Area.mimicAbility = "rex2";
        Drop("Ledová stěna");
        Assert.Equal(("2", "3", "4"), (Text("RedCounter"), Text("BlueCounter"), Text("DiscardCount")));
        NoErrors();
    }

    [Fact]
    public void TurnEsenceIsAddedInTheMimicsColourUpToFive()
    {
        Level(1);
        (Gm.redCount, Gm.blueCount) = (3, 2);
        Gm.AddTurnMana();
        Assert.Equal((3, 2), (Gm.redCount, Gm.blueCount));
        Gm.blueCount = 1;
        Area.mimicColor = Card.Color.Blue;
        Gm.AddTurnMana();
        Assert.Equal(("3", "2"), (Text("RedCounter"), Text("BlueCounter")));
        NoErrors();
    }

    [Fact]
    public void ManaPointsFillRedFromTheLeftAndBlueFromTheRight()
    {
        Level(1);
        Esence("2", "1");
        Gm.UpdateManaCounter();
        // The expected red channels are listed from left to right: the first two are equal, the
        // middle two are equal, and the last one differs.
        Assert.Equal(new[] { 0.8392157f, 0.8392157f, 0.3254902f, 0.3254902f, 0.25490198f }, Gm.manaPoints.Select(p => p.color.r));
        NoErrors();
    }

    [Fact]
    public void DrawWithAFullHandTakesNothing()
    {
        Level(1);
        // The hand already holds five cards, so the draw pile count is expected to stay at "2".
        Gm.Draw();
        Assert.Equal((5, "2"), (HandSize, Text("DrawCount")));
        NoErrors();
    }

    [Fact]
    public void DeckManagerAddsAndRemovesCardsByName()
    {
        Level(1);
        DeckManager decks = Get<DeckManager>("DeckManager");
        decks.AddCardToDeck("Blesk");
        Assert.Equal("Blesk", Gm.drawDeck.GetChild(2).GetComponent<CardDisplay>().card.name);
        decks.RemoveCardFromDeck("Úder");
        // Removing by name is expected to take out one copy, leaving one Úder among the seven
        // saved cards.
        Assert.Equal(7, MainManager.Instance.playersDeck.Count);
        Assert.Equal(1, MainManager.Instance.playersDeck.Count(c => c.name == "Úder"));
        NoErrors();
    }
}
