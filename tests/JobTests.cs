/*
 * Plays the game scene by scene as a player would: each test starts from the menu or a level
 * through the Play helpers Menu() and Level(n), drives it with command strings passed to Do
 * (click, wait, set, drop, right, hover, unhover, key) and checks which named objects exist, what
 * labels read and what MainManager.Instance holds. MainManager.Instance keeps lvl, playersDeck and
 * settings across scene loads, so tests set it before a load and read it after one. Clicks that
 * change scene are followed by a wait, mostly 1.1, before the new scene is inspected, and timed
 * sequences rely on exact wait lengths. Each test ends with NoErrors().
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;
using static Play;

/// <summary>One test a job, played through the example's scenes as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// Looked up by name on every access, so it follows scene changes and always gives the Music
    /// source of the scene now loaded.
    /// </summary>
    static AudioSource Music => Obj("Music").GetComponent<AudioSource>();

    /// <summary>
    /// Each row maps a saved lvl to the menu button's label and the scene Zacit leads to; lvl 5,
    /// one past the boss level 4, starts again from Hra with Začít znovu.
    /// </summary>
    [Theory]
    [InlineData(0, "Začít", "Hra")]
    [InlineData(2, "Pokračovat", "Chaloupka")]
    [InlineData(4, "Pokračovat", "Boss")]
    [InlineData(5, "Začít znovu", "Hra")]
    public void MenuStartsTheSceneOfTheSavedLevel(int lvl, string button, string scene)
    {
        Menu();
        // The level is changed after the menu has loaded, so scene 0 is loaded again and given 0.1
        // s to build its button text from the new lvl.
        MainManager.Instance.lvl = lvl;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Do("wait 0.1");
        Assert.Equal(button, Text("ZacitText"));
        Assert.Equal(60, Application.targetFrameRate);
        Do("click Zacit", "wait 1.1");
        Assert.Equal(scene, Scene);
        NoErrors();
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Menu();
        // Obj gives null for a panel that is not open; these tests read null as closed.
        Assert.Null(Obj("NastaveniPanel"));
        Do("click Nastaveni");
        Assert.NotNull(Obj("NastaveniPanel"));
        Do("click ZpetNastaveni", "click Galerie");
        Assert.Null(Obj("NastaveniPanel"));
        Assert.NotNull(Obj("GaleriePanel"));
        Do("click ZpetGalerie");
        Assert.Null(Obj("GaleriePanel"));
        NoErrors();
    }

    [Fact]
    public void VolumesAreSavedIntoTheNextScene()
    {
        Menu();
        // The sliders act on the playing music at once: 0.4 on Hudba is the Music volume before
        // any scene change.
        Do("click Nastaveni", "set Hudba 0.4", "set Zvuky 0.3");
        Assert.Equal(0.4f, Music.volume);
        Do("click ZpetNastaveni", "click Zacit", "wait 1.1");
        // After Zacit the battle scene's Music and SFX sources carry the saved 0.4 and 0.3.
        Assert.Equal(0.4f, Music.volume);
        Assert.Equal(0.3f, Obj("SFX").GetComponent<AudioSource>().volume);
        Do("click Menu");
        // The mini menu's MenuHudba slider and, back in the main menu, the Zvuky slider both start
        // at the saved values.
        Assert.Equal(0.4f, Get<Slider>("MenuHudba").value);
        Do("click HlavniMenu", "wait 1.1", "click Nastaveni");
        Assert.Equal(0.3f, Get<Slider>("Zvuky").value);
        NoErrors();
    }

    [Fact]
    public void SusModeShowsTheSusObjectUntilClicked()
    {
        Menu();
        Do("click Zacit", "wait 1.1");
        // Sus mode is off by default, so the first battle has no Sus object.
        Assert.Null(Obj("Sus"));
        Do("click Menu", "click HlavniMenu", "wait 1.1", "click Nastaveni", "set Sus 1");
        Assert.True(MainManager.Instance.susModeOn);
        // Clicking the Sus object removes it but leaves susModeOn true.
        Do("click Zacit", "wait 1.1", "click Sus");
        Assert.Null(Obj("Sus"));
        Assert.True(MainManager.Instance.susModeOn);
        NoErrors();
    }

    [Fact]
    public void QuitEndsTheRunFromMenuAndMiniMenu()
    {
        Menu();
        // Both exits, Konec in the menu and MenuKonec in a battle's mini menu, are checked through
        // the same Host.quit flag.
        Do("click Konec");
        Assert.True(Host.quit);
        Level(1);
        Do("click Menu", "click MenuKonec");
        Assert.True(Host.quit);
        NoErrors();
    }

    [Theory]
    [InlineData(0, "Dummy", 10, 2)]
    [InlineData(1, "Jelen", 30, 3)]
    [InlineData(3, "Vrana", 40, 3)]
    [InlineData(4, "Boss", 60, 3)]
    public void BattleIsSetUpForTheLevel(int lvl, string enemy, int health, int drawPile)
    {
        Menu();
        MainManager.Instance.lvl = lvl;
        MainManager.Instance.playersDeck.AddRange(Scenes.CardTypes);
        Do("click Zacit", "wait 1.1");
        Assert.Equal(enemy, Foe.enemyType.name);
        Assert.Equal(health, Foe.enemyType.health);
        // Only lvl 0 has a TutorialManager.
        Assert.Equal(lvl == 0, Obj("TutorialManager") != null);
        Assert.Equal(5, HandSize);
        Assert.Equal(drawPile, Gm.drawDeck.childCount);
        Assert.Equal(drawPile.ToString(), Text("DrawCount"));
        // The 5 drawn cards plus the draw pile make up the whole deck: lvl 0 gives 2 + 5 = 7, the
        // other rows 3 + 5 = 8.
        Assert.Equal(drawPile + 5, MainManager.Instance.playersDeck.Count);
        // Both essence counters start at 2 whatever the level.
        Assert.Equal("2", Text("RedCounter"));
        Assert.Equal("2", Text("BlueCounter"));
        // On the boss level the health label is filled later, during the door intro (see
        // BossDoorStartsTheIntroInOrder), so it is not checked here.
        if (lvl < 4) { Assert.Equal($"{health}/{health}", Text("EnemyHealth")); }
        NoErrors();
    }

    [Fact]
    public void LvlManagerFindsTheEnemyAndTutorialWhenTheEnemyIsUnassigned()
    {
        Level(0);
        MainManager.Instance.lvl = 3;
        // The holder is switched off before the LvlManager is added and its enemyTypeList and
        // enemyAnimator copied, and switched on only afterwards, so the new manager starts with
        // those fields set but no enemy assigned.
        GameObject holder = new GameObject("LvlManager2");
        holder.SetActive(false);
        LvlManager unassigned = holder.AddComponent<LvlManager>();
        unassigned.enemyTypeList = Get<LvlManager>("LvlManager").enemyTypeList;
        unassigned.enemyAnimator = Foe.GetComponent<Animator>();
        holder.SetActive(true);
        // At lvl 3 the new manager gives the found enemy Vrana, and no TutorialManager remains
        // even though level 0 was loaded.
        Assert.Equal(("Vrana", null), (Foe.enemyType.name, Obj("TutorialManager")));
        NoErrors();
    }

    /// <summary>
    /// otoceny is the flipped state of the CardDisplay on the i-th card in the hand.
    /// </summary>
    static bool Flipped(int i) => Hand.GetChild(i).GetComponent<CardDisplay>().otoceny;

    [Fact]
    public void RightClickFlipsTheHandUntilTheNextTurn()
    {
        Level(1);
        // right flips every card in the hand; the flip lasts until EndTurn and the 1.1 s after it.
        Do("right");
        Assert.All(Enumerable.Range(0, HandSize), i => Assert.True(Flipped(i)));
        Do("click EndTurn", "wait 1.1");
        Assert.All(Enumerable.Range(0, HandSize), i => Assert.False(Flipped(i)));
        NoErrors();
    }

    [Fact]
    public void PlacedMimicShowsOnTheAreaAndASecondIsRefused()
    {
        Level(1);
        // Úder placed as a mimic shows the Zuřivec side: 6 health, red, ability r_dmgx2, and the
        // hand drops from 5 to 4.
        Place("Úder");
        Assert.True(Area.plny);
        Assert.Equal("6", Text("MimicHealth"));
        Assert.StartsWith("Zuřivec", Text("MimicDesc"));
        Assert.Equal(Card.Color.Red, Area.mimicColor);
        Assert.Equal("r_dmgx2", Area.mimicAbility);
        Assert.Equal(4, HandSize);
        // Flipping and dropping onto PlayAreaSlot1, the manual way of placing a mimic used in the
        // tutorial, is refused while the area is full: the hand stays at 4 and the area keeps one
        // child.
        Do("right", "drop 0 PlayAreaSlot1");
        Assert.Equal(4, HandSize);
        Assert.Equal(1, Area.transform.childCount);
        NoErrors();
    }

    [Fact]
    public void ActionCardCostsEsenceHurtsTheEnemyAndIsDiscarded()
    {
        Level(1);
        // Without a mimic on the area the action card is refused and the hand stays at 5.
        Drop("Úder");
        Assert.Equal(5, HandSize);
        Place("Ledová stěna");
        // Read after the mimic is placed, so the later +1 is the slot freed by the played Úder
        // alone.
        float slots = Gm.availableCardSlots;
        Drop("Úder");
        // Úder costs one red essence (2 to 1) while blue goes from 2 to 3, and Jelen's 30 health
        // drops by 3 to 27.
        Assert.Equal(("1", "3"), (Text("RedCounter"), Text("BlueCounter")));
        Assert.Equal(27, Foe.health);
        Assert.Equal("1", Text("DiscardCount"));
        Assert.Equal(slots + 1, Gm.availableCardSlots);
        // Only the label text is set to 0, and that alone blocks the next Úder: the hand stays at
        // 3 and health at 27, so the cost check reads the counter text.
        Get<Text>("RedCounter").text = "0";
        Drop("Úder");
        Assert.Equal(3, HandSize);
        Assert.Equal(27, Foe.health);
        NoErrors();
    }

    [Fact]
    public void EndTurnRunsTheEnemyActionThenDrawsAndAddsEsence()
    {
        Level(1);
        Place("Ledová stěna");
        // After one Ledová stěna mimic and one Úder, the enemy's action at EndTurn leaves the
        // mimic at 2 health; after the wait the hand is back to 5 and blue has gone from 3 to 4
        // while red stays 1.
        Drop("Úder");
        Do("click EndTurn");
        Assert.Equal("2", Text("MimicHealth"));
        Do("wait 1.1");
        Assert.Equal(5, HandSize);
        Assert.Equal(("1", "4"), (Text("RedCounter"), Text("BlueCounter")));
        // The next enemy action kills the mimic, clearing the area and putting one card in the
        // dead pile; two more turns leave 4 cards in hand and 2 dead.
        Do("click EndTurn", "wait 1.1");
        Assert.False(Area.plny);
        Assert.Equal("1", Text("DeadCount"));
        Do("click EndTurn", "wait 1.1", "click EndTurn");
        Assert.Equal(4, HandSize);
        Assert.Equal(2, Gm.deadDeck.childCount);
        NoErrors();
    }

    [Fact]
    public void EmptyDrawPileIsRefilledFromTheDiscardPile()
    {
        // Traced: level 1 deals 5 with 2 left to draw; placing and playing leave 3, so the first
        // EndTurn draws the last 2 and the pile reads 0. The second Úder brings the discard pile
        // to 2 and the hand to 4; drawing one then moves both discards into the draw pile, takes
        // one and leaves 1 there with 0 discarded.
        Level(1);
        Place("Ledová stěna");
        Drop("Úder");
        Do("click EndTurn", "wait 1.1");
        Assert.Equal("0", Text("DrawCount"));
        Drop("Úder");
        Do("click EndTurn", "wait 1.1");
        Assert.Equal("0", Text("DiscardCount"));
        Assert.Equal(5, HandSize);
        Assert.Equal("1", Text("DrawCount"));
        NoErrors();
    }

    [Theory]
    [InlineData(0, "Odmena0")]
    [InlineData(1, "Odmena1")]
    [InlineData(3, "Odmena2")]
    public void EnemyAtZeroHealthWinsTheBattleWithTheLevelsReward(int lvl, string reward)
    {
        Level(lvl);
        // Health 1 lets a single Úder finish the enemy.
        Foe.health = 1;
        Place("Ledová stěna");
        Drop("Úder");
        Assert.NotNull(Obj("Vyhra"));
        Assert.Null(Obj("Prohra"));
        // Exactly one reward object is shown, chosen by level: lvl 0 Odmena0, lvl 1 Odmena1, lvl 3
        // Odmena2.
        Assert.Equal(new[] { reward }, new[] { "Odmena0", "Odmena1", "Odmena2" }.Where(n => Obj(n) != null));
        Assert.Equal("0/" + Foe.enemyType.health, Text("EnemyHealth"));
        NoErrors();
    }

    [Fact]
    public void NoLivingCardLeftLosesAndOpakovatReloadsTheLevel()
    {
        // The hand's cards are collected into a list before any dies, since DieCard takes a card
        // out of the hand (it turns up in the dead pile) and Hand's children would change under
        // the loop.
        void KillHand() => Enumerable.Range(0, HandSize).Select(i => Hand.GetChild(i).GetComponent<PlayCard>()).ToList().ForEach(c => c.DieCard());
        Level(1);
        Place("Ledová stěna");
        KillHand();
        // With the mimic still on the area, losing the hand is not yet a loss; the turn draws the
        // last 2 cards.
        Do("click EndTurn");
        Assert.Null(Obj("Prohra"));
        Do("wait 1.1");
        Assert.Equal((2, "0"), (HandSize, Text("DrawCount")));
        KillHand();
        Do("click EndTurn");
        // Killing those too with the draw pile empty ends the battle with Prohra.
        Assert.NotNull(Obj("Prohra"));
        Assert.Null(Obj("Vyhra"));
        // key + swaps the loss panel for the win panel.
        Do("key +");
        Assert.NotNull(Obj("Vyhra"));
        Assert.Null(Obj("Prohra"));
        // Opakovat reloads Hra with a fresh hand of 5 and keeps lvl 1.
        Do("click Opakovat", "wait 1.1");
        Assert.Equal(("Hra", 5, 1), (Scene, HandSize, MainManager.Instance.lvl));
        Assert.Null(Obj("BattleEnd"));
        NoErrors();
    }

    [Theory]
    [InlineData(0, "Hra", "Štít")]
    [InlineData(1, "Chaloupka", "Modrá mlha")]
    [InlineData(3, "Boss", null)]
    public void PokracovatGoesToTheNextLevelWithItsPrize(int lvl, string scene, string prize)
    {
        Level(lvl);
        // Health 0 without a hit is enough for the battle end to show within 0.1 s.
        Foe.health = 0;
        Do("wait 0.1", "click Pokracovat", "wait 1.1");
        Assert.Equal((lvl + 1, scene), (MainManager.Instance.lvl, Scene));
        // The starter deck has 7 cards, so a prize makes 8; from lvl 3 into the boss there is no
        // prize and the last card stays the starter deck's last.
        Assert.Equal(prize == null ? 7 : 8, MainManager.Instance.playersDeck.Count);
        Assert.Equal(prize ?? Scenes.StarterDeck.Last(), MainManager.Instance.playersDeck.Last().name);
        NoErrors();
    }

    [Fact]
    public void PileViewerListsEachPileAndClosesEmpty()
    {
        Level(1);
        // The draw pile holds 2 cards after the opening hand; clicking the same pile again closes
        // PilePanel and empties PileContent, which stays reachable through the saved transform.
        Do("click DrawPile");
        Transform content = Obj("PileContent").transform;
        Assert.Equal(2, content.childCount);
        Do("click DrawPile");
        Assert.Null(Obj("PilePanel"));
        Assert.Equal(0, content.childCount);
        Place("Ledová stěna");
        Drop("Úder");
        // One Úder played and one hand card killed put one card in each of the discard and dead
        // piles.
        Hand.GetChild(0).GetComponent<PlayCard>().DieCard();
        Do("click DiscardPile");
        Assert.Equal("Úder", content.GetChild(0).GetComponent<CardDisplay>().card.name);
        Do("click DiscardPile");
        Assert.Equal(0, content.childCount);
        Do("click DeadPile");
        Assert.Equal(1, content.childCount);
        // hover PileContent 1 flips the second listed card, and unhover flips it back.
        Do("click DeadPile", "click DrawPile", "hover PileContent 1");
        Assert.Equal(2, content.childCount);
        Assert.True(content.GetChild(1).GetComponent<CardDisplay>().otoceny);
        Do("unhover");
        Assert.False(content.GetChild(1).GetComponent<CardDisplay>().otoceny);
        NoErrors();
    }

    [Fact]
    public void RulesWindowShowsEachPage()
    {
        Level(1);
        // Each rule page replaces the text of TextNapovedy; Plocha has no text but the
        // PlochaObrazek picture, and Karty also shows MimicHint, which later pages hide.
        Do("click Napoveda", "click Karty");
        Assert.StartsWith("<size=30>Karty", Get<TMP_Text>("TextNapovedy").text);
        Assert.NotNull(Obj("MimicHint"));
        Do("click Plocha");
        Assert.Equal("", Get<TMP_Text>("TextNapovedy").text);
        Assert.NotNull(Obj("PlochaObrazek"));
        Do("click Mimikove");
        Assert.StartsWith("<size=30>Mimikové", Get<TMP_Text>("TextNapovedy").text);
        Do("click Akce");
        Assert.StartsWith("<size=30>Akce", Get<TMP_Text>("TextNapovedy").text);
        Do("click Esence");
        Assert.StartsWith("<size=30>Esence", Get<TMP_Text>("TextNapovedy").text);
        Assert.Null(Obj("MimicHint"));
        Assert.Null(Obj("PlochaObrazek"));
        Do("click NapovedaZavrit");
        Assert.Null(Obj("Hint"));
        NoErrors();
    }

    [Fact]
    public void MiniMenuLeadsBackToTheMenuAndKonecHryFinishesTheGame()
    {
        Level(1);
        Do("click Menu");
        Assert.NotNull(Obj("Minimenu"));
        Do("click MenuZpet");
        Assert.Null(Obj("Minimenu"));
        Do("click Menu", "click HlavniMenu", "wait 1.1");
        Assert.Equal("Menu", Scene);
        // Back in the menu lvl 4 is forced; the boss door's intro needs about 9 s before the enemy
        // can be beaten.
        MainManager.Instance.lvl = 4;
        Do("click Zacit", "wait 1.1", "click Dvere", "wait 9");
        Foe.health = 0;
        Do("wait 0.1", "click KonecHry", "wait 1.1");
        // Finishing the game returns to the menu with lvl reset to 0 and the start button reading
        // Začít znovu.
        Assert.Equal(("Menu", "Začít znovu", 0), (Scene, Text("ZacitText"), MainManager.Instance.lvl));
        NoErrors();
    }

    [Fact]
    public void TutorialStepsThroughTheFirstBattle()
    {
        Level(0);
        string Dialog() => Get<TMP_Text>("DialogText").text;
        // The tutorial's lines are timed; EndTurn during the first dialog still moves the enemy to
        // turn 1.
        Do("wait 3");
        Assert.Equal("Vítej! Než se vydáš do světa, je potřeba znát základy.", Dialog());
        Do("click EndTurn");
        Assert.Equal(1, Foe.turn);
        // Eight OK clicks, each followed by 0.1 s, step through and close the opening dialog.
        for (int i = 0; i < 8; i++) { Do("click OK", "wait 0.1"); }
        Assert.Null(Obj("Dialog"));
        Do("wait 7", "wait 3");
        Assert.StartsWith("Dost bylo teorie!", Dialog());
        Do("right", "wait 3");
        Assert.StartsWith("Každá tvá karta", Dialog());
        Do("click OK", "drop 0 PlayAreaSlot1", "wait 3");
        Assert.StartsWith("Správně, mimik je na poli.", Dialog());
        Do("right", "drop 0 PlayAreaSlot1", "wait 3");
        Assert.StartsWith("Dobrá práce! Zahraná karta byla červená", Dialog());
        Do("click OK", "wait 2", "click OK", "wait 5");
        Assert.StartsWith("Až budeš ready", Dialog());
        Do("wait 7", "click EndTurn", "wait 1.1");
        Assert.Equal(2, Foe.turn);
        Assert.Null(Obj("Dialog"));
        Foe.health = 0;
        Do("wait 5");
        Assert.Equal("Vítězství! Gratuluji k dokončení tutoriálu.", Dialog());
        NoErrors();
    }

    [Fact]
    public void TradingHouseSwapsCardsAndLeadsToLevelThree()
    {
        Level(2);
        // The shop is not open 0.5 s after the door click, but its offer can be clicked by 1.1 s.
        Do("click Dvere", "wait 0.5");
        Assert.Null(Obj("Obchod"));
        Do("wait 0.6", "click Nabidka1");
        // Taking Nabidka1 removes the offer, leaves one Úder in the deck and adds Blesk at its
        // end.
        Assert.Null(Obj("Nabidka1"));
        Assert.Equal(1, MainManager.Instance.playersDeck.Count(c => c.name == "Úder"));
        Assert.Equal("Blesk", MainManager.Instance.playersDeck.Last().name);
        Do("click Zavrit");
        Assert.Null(Obj("Obchod"));
        // Odejit leaves the trading house for level 3, Hra with Vrana.
        Do("click Odejit", "wait 1.1");
        Assert.Equal((3, "Hra", "Vrana"), (MainManager.Instance.lvl, Scene, Foe.enemyType.name));
        NoErrors();
    }

    [Fact]
    public void BossDoorStartsTheIntroInOrder()
    {
        Level(4);
        Assert.Null(Obj("Telo"));
        Assert.Null(Obj("Enemy"));
        // Intro timeline after the door click: at 6.5 s the door is gone and the music stopped, by
        // 6.7 s Telo's Animator is on, by 7.5 s BossPostava appears while Enemy is still absent,
        // by 8.5 s the label reads 60/60 and by 9 s bossMusic plays.
        Do("click Dvere", "wait 6.5");
        Assert.Null(Obj("Dvere"));
        Assert.Null(Obj("Telo"));
        Assert.False(Music.isPlaying);
        Do("wait 0.2");
        Assert.True(Get<Animator>("Telo").enabled);
        Assert.Null(Obj("BossPostava"));
        Do("wait 0.8");
        Assert.NotNull(Obj("BossPostava"));
        Assert.Null(Obj("Enemy"));
        Do("wait 1");
        Assert.Equal("60/60", Text("EnemyHealth"));
        Do("wait 0.5");
        Assert.Equal(("bossMusic", true), (Music.clip.name, Music.isPlaying));
        NoErrors();
    }

    [Fact]
    public void MusicFollowsTheSceneAndFadesAfterABattle()
    {
        Menu();
        // Each scene sets its own clip: background in the menu, tradeBackground at lvl 2,
        // battleMusic at full volume in battle.
        Assert.Equal("background", Music.clip.name);
        Level(2);
        Assert.Equal("tradeBackground", Music.clip.name);
        Level(1);
        Assert.Equal(("battleMusic", 1f), (Music.clip.name, Music.volume));
        Foe.health = 0;
        // After the win the music fades: part way at 0.5 s, silent by 1.2 s.
        Do("wait 0.5");
        Assert.InRange(Music.volume, 0.1f, 0.7f);
        Do("wait 0.7");
        Assert.Equal(0, Music.volume);
        NoErrors();
    }

    [Fact]
    public void TransitionVideosPlayFromStreamingAssets()
    {
        string Url() => Get<VideoPlayer>("VidPlayer").url;
        Menu();
        Do("click Zacit");
        // Zacit points VidPlayer at prechodLV0.mp4 under Application.streamingAssetsPath; going on
        // from lvl 1 uses prechodLV2.mp4 and leaving the trading house prechodLV3.mp4.
        Assert.Equal(Path.Combine(Application.streamingAssetsPath, "prechodLV0.mp4"), Url());
        Level(1);
        Foe.health = 0;
        Do("wait 0.1", "click Pokracovat");
        Assert.EndsWith(Path.Combine("StreamingAssets", "prechodLV2.mp4"), Url());
        Do("wait 1.1", "click Dvere", "wait 1.1", "click Zavrit", "click Odejit");
        Assert.EndsWith("prechodLV3.mp4", Url());
        NoErrors();
    }

    [Fact]
    public void LineAttackJelenAndHoverFlipWork()
    {
        Menu();
        GameObject go = new GameObject("Line");
        go.AddComponent<LineRenderer>();
        Transform[] points = { new GameObject("A").transform, new GameObject("B").transform, new GameObject("C").transform };
        // SetUpLine ties the LineRenderer to the three transforms; after C moves and one
        // Host.Frame, the renderer's third point has C's y of 5.
        go.AddComponent<Line>().SetUpLine(points);
        points[2].position = new Vector3(4, 5, 0);
        Host.Frame();
        Assert.Equal(5, go.GetComponent<LineRenderer>().GetPosition(2).y);

        Jelen jelen = go.AddComponent<Jelen>();
        jelen.turn = 5;
        // With turn 5, one frame makes Jelen choose action AD5 and reset turn to 0.
        Host.Frame();
        Assert.Equal(("AD5", 0), (jelen.action, jelen.turn));

        Enemy enemy = new GameObject("E").AddComponent<Enemy>();
        enemy.health = 10;
        Attack attack = go.AddComponent<Attack>();
        attack.targetEnemy = enemy;
        // AttackEnemy(4) takes 4 from the target: 10 to 6.
        attack.AttackEnemy(4);
        Assert.Equal(6, enemy.health);
        NoErrors();

        Level(1);
        // A DeckDisplay_hover added to the first hand card flips it on hover, and it is still
        // flipped 0.02 s later.
        Hand.GetChild(0).gameObject.AddComponent<DeckDisplay_hover>();
        Do("hover card-container 0");
        Assert.True(Flipped(0));
        Do("wait 0.02");
        Assert.True(Flipped(0));
        NoErrors();
    }
}
