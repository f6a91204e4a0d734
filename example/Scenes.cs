// Does Unity's part for the game: builds the four scenes in code, with every field the scripts
// read wired as their scene files would hold it, and makes the assets (cards, enemies, blank
// sprites, clips and animator controllers named after their field).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Scene builders are passed to Host.Start by index: 0 Menu, 1 Hra, 2 Chaloupka, 3 Boss. Each build
/// creates all its objects anew, while the card and enemy assets below are made once and shared by
/// every build.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The card catalogue. The arguments run name, colour, type, esence cost, power, mimic text,
    /// mimic health and ability code. Named picks the first entry with a given name, so names must
    /// stay unique.
    /// </summary>
    public static readonly Card[] CardTypes =
    {
        NewCard("Úder", Card.Color.Red, Card.Type.Attack, 1, 3, "Zuřivec: červené útoky zasáhnou dvakrát.", 6, "r_dmgx2"),
        NewCard("Ohnivá koule", Card.Color.Red, Card.Type.Attack, 2, 5, "Plamenáč: červené karty dají modrou esenci navíc.", 5, "bex2"),
        NewCard("Ledový šíp", Card.Color.Blue, Card.Type.Attack, 1, 2, "Mrazík: modré karty dají červenou esenci navíc.", 5, "rex2"),
        NewCard("Štít", Card.Color.Blue, Card.Type.Shield, 1, 0, "Strážce: útoky oslabí příští akci nepřítele.", 8, "b_shield"),
        NewCard("Modrá mlha", Card.Color.Blue, Card.Type.Energy, 1, 2, "Mlžák.", 4, ""),
        NewCard("Krvavý dar", Card.Color.Red, Card.Type.Energy, 1, 2, "Pijavec.", 3, ""),
        NewCard("Blesk", Card.Color.Red, Card.Type.Attack, 3, 8, "Jiskra.", 2, ""),
        NewCard("Ledová stěna", Card.Color.Blue, Card.Type.Shield, 1, 0, "Ledovec.", 7, ""),
    };

    /// <summary>
    /// Resolved through Named when a battle is built. A name not in CardTypes makes First throw,
    /// and a repeated name puts the same Card object in the list twice.
    /// </summary>
    public static readonly string[] StarterDeck = { "Úder", "Úder", "Ohnivá koule", "Ledový šíp", "Ledový šíp", "Krvavý dar", "Ledová stěna" };

    static readonly EnemyTemplate[] Enemies = { NewEnemy("Dummy", 10), NewEnemy("Jelen", 30), NewEnemy("Vrana", 40), NewEnemy("Boss", 60) };

    /// <summary>
    /// Set by Common each time a scene is built and read by the VolumeSlider calls later in the
    /// same build, so the sliders drive the current scene's sources.
    /// </summary>
    static AudioSource music, sfx;

    /// <summary>Drops everything, loads scene 0 and runs its first frame, as the player does at launch.</summary>
    public static void Start()
    {
        // The order fixes the scene indices. Host.Start destroys every object first, persistent
        // ones included, and the frame that follows runs Start on the menu's scripts before the
        // first command is read.
        Host.Start(("Menu", Menu), ("Hra", () => Battle(false)), ("Chaloupka", Chaloupka), ("Boss", () => Battle(true)));
        Host.Frame();
    }

    static Card NewCard(string name, Card.Color color, Card.Type type, int cost, int power, string mimic, int health, string ability)
    {
        Card card = ScriptableObject.CreateInstance<Card>();
        card.name = name;
        card.color = color;
        card.type = type;
        card.manaCost = cost;
        card.attackPower = power;
        // The description follows the type: an attack of power 5 reads "Způsobí 5 poškození.", an
        // energy card of power 2 reads "Doplní 2 esence druhé barvy.", and any other type gets the
        // shield text.
        card.description = type == Card.Type.Attack ? $"Způsobí {power} poškození." : type == Card.Type.Energy ? $"Doplní {power} esence druhé barvy." : "Ochrání bojovníka.";
        card.mimicDescription = mimic;
        // Mimic health is held as text, so 6 becomes "6".
        card.mimicMaxHealth = health.ToString();
        card.mimicAbilityCode = ability;
        // Blank sprites named after their field; the name is all that can be printed of them.
        card.artwork = new Sprite { name = "artwork" };
        card.mimicArtwork = new Sprite { name = "mimicArtwork" };
        return card;
    }

    static EnemyTemplate NewEnemy(string name, int health)
    {
        EnemyTemplate enemy = ScriptableObject.CreateInstance<EnemyTemplate>();
        enemy.name = name;
        enemy.health = health;
        enemy.controller = new RuntimeAnimatorController { name = "controller" };
        return enemy;
    }

    /// <summary>
    /// Throws InvalidOperationException when no card has that name.
    /// </summary>
    public static Card Named(string name) => CardTypes.First(c => c.name == name);

    /// <summary>
    /// Scene builds run while Host is loading, so activating or parenting here wakes nothing. Awake
    /// comes only after the whole scene is built, once every field assigned below is in place. An
    /// object made inactive is not woken until it is activated.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every component gets its own named object, so Program's click, set and hover can find it by
    /// that name.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Listeners are added in the order given; for EndTurn that is gm.EndTurn, then
    /// area.ResetSpecialEffects, then end.CheckDeck.
    /// </summary>
    static Button Btn(string name, GameObject parent, params UnityAction[] calls)
    {
        Button button = Add<Button>(name, parent);
        calls.ToList().ForEach(button.onClick.AddListener);
        return button;
    }

    /// <summary>
    /// Moving the slider writes the value straight into the source's volume; the slider's starting
    /// value is not set here.
    /// </summary>
    static Slider VolumeSlider(string name, GameObject parent, AudioSource source)
    {
        Slider slider = Add<Slider>(name, parent);
        slider.onValueChanged.AddListener(v => source.volume = v);
        return slider;
    }

    /// <summary>
    /// Writes a non-public instance field by reflection. A misspelled name gives null from
    /// GetField, and the call then throws NullReferenceException.
    /// </summary>
    static void SetPrivate(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>What every scene holds: camera, event system and the AudioManager with its two sources and clips.</summary>
    static AudioManager Common()
    {
        // Tagged MainCamera so that Camera.main finds it.
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        Add<EventSystem>("EventSystem");
        AudioManager audio = Add<AudioManager>("AudioManager");
        SetPrivate(audio, "musicSource", music = Add<AudioSource>("Music", audio.gameObject));
        SetPrivate(audio, "SFXSource", sfx = Add<AudioSource>("SFX", audio.gameObject));
        // Each public AudioClip field gets a blank clip named after the field. For example, the
        // field swap, played by the trading offers, gets a clip named "swap", which show prints
        // for an AudioSource playing it.
        foreach (FieldInfo clip in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            clip.SetValue(audio, new AudioClip { name = clip.Name });
        }
        return audio;
    }

    /// <summary>
    /// The crossfade starts inactive. The transition animator made here is handed on to BattleEnd
    /// and Trading as theirs.
    /// </summary>
    static MoveSceneMenu Mover(GameObject video)
    {
        MoveSceneMenu mover = Add<MoveSceneMenu>("MoveSceneMenu");
        mover.transition = Add<Animator>("Prechod", mover.gameObject);
        mover.crossfade = Obj("Crossfade", mover.gameObject, false);
        mover.crossfadeImage = Add<Animator>("CrossfadeObraz", mover.crossfade);
        mover.vidPlayer = video;
        return mover;
    }

    static GameObject Video()
    {
        GameObject video = Obj("VidPlayer");
        video.AddComponent<VideoPlayer>();
        video.AddComponent<VidPlayer>();
        return video;
    }

    /// <summary>
    /// Only the menu builds a MainManager. The other scenes use the one its Awake keeps across
    /// loads, and a copy built when the menu loads again destroys itself.
    /// </summary>
    static void Menu()
    {
        Add<MainManager>("MainManager");
        AudioManager audio = Common();
        Add<FPSCap>("FPSCap");
        MoveSceneMenu mover = Mover(Video());
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.audioManager = audio;
        GameObject canvas = Obj("Canvas");
        // The label is a child of the button, and StartDemo is the button's only listener.
        menu.zacit = Label("ZacitText", Btn("Zacit", canvas, mover.StartDemo).gameObject, "Začít");
        Btn("Nastaveni", canvas, menu.ZapniNastaveni);
        Btn("Galerie", canvas, menu.ZapniGalerie);
        Btn("Konec", canvas, mover.Quit);
        menu.nastaveni = Obj("NastaveniPanel", canvas);
        menu.musicSlider = VolumeSlider("Hudba", menu.nastaveni, music);
        menu.SFXSlider = VolumeSlider("Zvuky", menu.nastaveni, sfx);
        menu.susToggle = Add<Toggle>("Sus", menu.nastaveni);
        // SusMode is called on every change, whatever the new value.
        menu.susToggle.onValueChanged.AddListener(on => menu.SusMode());
        // The audio settings are saved before the panel closes.
        Btn("ZpetNastaveni", menu.nastaveni, audio.SaveAudioSettings, menu.Zpet);
        menu.galerie = Obj("GaleriePanel", canvas);
        Add<Image>("Obrazy", menu.galerie);
        Btn("ZpetGalerie", menu.galerie, menu.Zpet);
    }

    /// <summary>A card object: CardDisplay with its texts and images; the playable prefab is tagged Card and has PlayCard.</summary>
    static GameObject CardObject(string name, GameObject parent, bool playable)
    {
        // Only the playable prefab is tagged Card and carries PlayCard; the pile viewer's slot
        // uses the same layout without them.
        GameObject card = Obj(name, parent, tag: playable ? "Card" : "Untagged");
        CardDisplay display = card.AddComponent<CardDisplay>();
        display.nameText = Label("Nazev", card);
        display.descriptionText = Label("Popis", card);
        display.artworkImage = Add<Image>("Obrazek", card);
        display.templateImage = Add<Image>("Sablona", card);
        display.costText = Label("Cena", card);
        display.border = Add<Image>("Okraj", card);
        display.mimicDescriptionText = Label("MimikPopis", card);
        display.mimicHealthText = Label("MimikZivoty", card);
        if (playable) { card.AddComponent<PlayCard>(); }
        return card;
    }

    /// <summary>Scenes 1 Hra and 3 Boss; the boss scene adds the house, the body, the boss and the door.</summary>
    static void Battle(bool boss)
    {
        AudioManager audio = Common();
        GameObject video = Video();
        MoveSceneMenu mover = Mover(video);
        // Prefabs sit under an inactive parent, so they are never woken, started or updated and
        // don't appear among live objects; only their clones take part.
        GameObject prefabs = Obj("Prefaby", active: false);
        GameObject cardPrefab = CardObject("Karta", prefabs, true);
        GameObject board = Obj("Canvas");

        GameManager gm = Add<GameManager>("GameManager");
        // The counts start at 2 red and 2 blue, matching the RedCounter and BlueCounter texts.
        // After each drop CardContainer reads the counts back from those texts, so the two must
        // agree from the start.
        gm.startingHand = 5;
        gm.availableCardSlots = 5;
        gm.redCount = 2;
        gm.blueCount = 2;
        gm.manaSlots = 5;
        // The hand; Program's drop and show find it by this name.
        GameObject hand = Obj("card-container", board);
        hand.AddComponent<CardContainer>();
        GameObject draw = Obj("Draw Deck", board), discard = Obj("Discard Deck", board), dead = Obj("Dead Deck", board);
        gm.cardContainer = hand.transform;
        gm.drawDeck = draw.transform;
        gm.discardDeck = discard.transform;
        gm.deadDeck = dead.transform;
        gm.deckSizeText = Label("DrawCount", board);
        gm.discardSizeText = Label("DiscardCount", board);
        gm.deadSizeText = Label("DeadCount", board);
        gm.redCountText = Label("RedCounter", board, "2");
        gm.blueCountText = Label("BlueCounter", board, "2");
        // Five images, Esence1 to Esence5, one per mana slot.
        gm.manaPoints = Enumerable.Range(1, 5).Select(i => Add<Image>("Esence" + i, board)).ToArray();

        DeckManager decks = Add<DeckManager>("DeckManager");
        decks.drawDeck = draw;
        decks.starterDeck = StarterDeck.Select(Named).ToList();
        decks.cardPrefab = cardPrefab;
        decks.cardTypes = CardTypes.ToList();

        // The area's texts stand beside it: its first child is taken for the placed mimic.
        AreaDisplay area = Add<AreaDisplay>("PlayAreaSlot1", board);
        area.gameObject.AddComponent<Image>();
        area.mimicHealth = Label("MimicHealth", board);
        area.mimicDesc = Label("MimicDesc", board);
        area.effectIcon = Add<Image>("EffectIcon", board);
        area.deadDeck = dead.transform;
        gm.areaDisplay = area;

        // In the boss scene the enemy sits under Elementy, which gets its own Animator for the
        // boss intro; otherwise it stands on the canvas.
        GameObject elementy = boss ? Obj("Elementy", board) : board;
        Enemy enemy = Obj("Enemy", elementy, tag: "Enemy").AddComponent<Enemy>();
        enemy.gameObject.AddComponent<Image>();
        enemy.gameObject.AddComponent<Animator>();
        enemy.healthCount = Label("EnemyHealth", enemy.gameObject);
        enemy.indicatorImage = Add<Image>("Indicator", enemy.gameObject);
        enemy.indicatorText = Label("IndicatorText", enemy.indicatorImage.gameObject);
        enemy.heart = Add<Image>("Heart", enemy.gameObject);
        enemy.attackLeftIndicator = new Sprite { name = "attackLeftIndicator" };
        enemy.attackRightIndicator = new Sprite { name = "attackRightIndicator" };
        enemy.healIndicator = new Sprite { name = "healIndicator" };
        enemy.attackDoubleIndicator = new Sprite { name = "attackDoubleIndicator" };

        LvlManager lvl = Add<LvlManager>("LvlManager");
        lvl.enemy = enemy;
        // ToArray gives each build its own array, but the EnemyTemplate objects in it are shared
        // across builds.
        lvl.enemyTypeList = Enemies.ToArray();
        lvl.enemyAnimator = enemy.GetComponent<Animator>();

        BattleEnd end = Add<BattleEnd>("BattleEnd", board);
        // The panel is BattleEnd's own object, so it is active from the start; the three reward
        // objects below start hidden.
        end.panel = end.gameObject;
        end.vyhra = Label("Vyhra", end.gameObject, "Vítězství!").gameObject;
        end.prohra = Label("Prohra", end.gameObject, "Prohra...").gameObject;
        end.odmena0 = Obj("Odmena0", end.gameObject, false);
        Label("Odmena0Text", end.odmena0, "Odměna: Štít");
        end.odmena1 = Obj("Odmena1", end.gameObject, false);
        Label("Odmena1Text", end.odmena1, "Odměna: Modrá mlha");
        end.odmena2 = Obj("Odmena2", end.gameObject, false);
        Label("Odmena2Text", end.odmena2, "Odměna: žádná");
        end.lvlManager = lvl;
        end.deckManager = decks;
        end.audioManager = audio;
        end.transition = mover.transition;
        end.vidPlayer = video;
        // The boss scene ends with KonecHry, which calls DokonciHru and then MainMenu; a normal
        // battle goes on with Pokracovat.
        if (boss) { Btn("KonecHry", end.gameObject, mover.DokonciHru, mover.MainMenu); }
        else { Btn("Pokracovat", end.gameObject, end.Pokracovat); }
        Btn("Opakovat", end.gameObject, end.OpakovatLevel);
        enemy.battleEnd = end;

        // The manager ends the turn, the play area resets its special effects, and then BattleEnd
        // checks the deck. The button is also handed to the tutorial.
        Button endTurn = Btn("EndTurn", board, gm.EndTurn, area.ResetSpecialEffects, end.CheckDeck);

        DeckDisplay viewer = Add<DeckDisplay>("DeckDisplay", board);
        viewer.drawPanel = Obj("PilePanel", board, false);
        viewer.drawPanelContent = Obj("PileContent", viewer.drawPanel);
        viewer.drawDeck = draw;
        viewer.discardDeck = discard;
        viewer.deadDeck = dead;
        viewer.cardSlotPrefab = CardObject("Slot", prefabs, false);
        Btn("DrawPile", board, viewer.ShowDraw);
        Btn("DiscardPile", board, viewer.ShowDiscrad);
        Btn("DeadPile", board, viewer.ShowDead);

        // The hint window starts hidden. Napoveda on the board and NapovedaZavrit inside the
        // window both call ShowHint.
        GameObject window = Obj("Hint", board, false);
        Hint hint = window.AddComponent<Hint>();
        hint.mimicHint = Obj("MimicHint", window);
        hint.akceHint = Obj("AkceHint", window);
        hint.plocha = Obj("PlochaObrazek", window);
        hint.textNapovedy = Add<TextMeshProUGUI>("TextNapovedy", window);
        Btn("Plocha", window, hint.HintHraciPlocha);
        Btn("Karty", window, hint.HintKarty);
        Btn("Mimikove", window, hint.HintMimikove);
        Btn("Akce", window, hint.HintAkce);
        Btn("Esence", window, hint.HintEsence);
        Btn("NapovedaZavrit", window, hint.ShowHint);
        Btn("Napoveda", board, hint.ShowHint);

        // Hidden until the Menu button calls ShowMiniMenu. MenuZpet saves the audio settings
        // before hiding it.
        Minimenu mini = Obj("Minimenu", board, false).AddComponent<Minimenu>();
        mini.musicSlider = VolumeSlider("MenuHudba", mini.gameObject, music);
        mini.SFXSlider = VolumeSlider("MenuZvuky", mini.gameObject, sfx);
        Btn("MenuZpet", mini.gameObject, audio.SaveAudioSettings, mini.HideMiniMenu);
        Btn("HlavniMenu", mini.gameObject, mover.MainMenu);
        Btn("MenuKonec", mini.gameObject, mover.Quit);
        Btn("Menu", board, mini.ShowMiniMenu);

        TutorialManager tutorial = Add<TutorialManager>("TutorialManager", board);
        GameObject guide = tutorial.gameObject;
        tutorial.dialogOkno1 = Obj("Dialog", guide);
        tutorial.dialog1 = Add<TextMeshProUGUI>("DialogText", tutorial.dialogOkno1);
        tutorial.textSpeed = 0.02f;
        tutorial.ok = Btn("OK", tutorial.dialogOkno1, tutorial.NextDialog);
        tutorial.area1 = area;
        tutorial.discardDeck = discard;
        tutorial.deadDeck = dead;
        tutorial.tutorialEnemy = enemy;
        tutorial.sipkaEnergie = Obj("SipkaEnergie", guide);
        tutorial.sipkaBojovnik = Obj("SipkaBojovnik", guide);
        tutorial.sipkaBalicky = Obj("SipkaBalicky", guide);
        tutorial.sipkaMrtvi = Obj("SipkaMrtvi", guide);
        tutorial.sipkaNepritel = Obj("SipkaNepritel", guide);
        tutorial.cardContainer = hand;
        tutorial.endTurn = endTurn;
        tutorial.vizualTutorialu = Obj("VizualTutorialu", guide);
        tutorial.Sipka = Obj("Sipka", guide);
        tutorial.sipkaAnim = tutorial.Sipka.AddComponent<Animator>();
        tutorial.animator = Add<Animator>("Pruvodce", guide);
        tutorial.pravyKlik = Obj("PravyKlik", guide).transform;

        // Clicking the Sus object calls KillSus.
        sus susObject = Add<sus>("Sus", board);
        susObject.gameObject.AddComponent<Button>().onClick.AddListener(susObject.KillSus);

        if (boss)
        {
            Boss intro = Add<Boss>("Boss", board);
            intro.chalupaAnimator = Add<Animator>("Chaloupka", board);
            intro.teloAnimator = Add<Animator>("Telo", board);
            intro.bossAnimator = Add<Animator>("BossPostava", board);
            // The door is a button whose click calls TransformBoss.
            intro.door = Btn("Dvere", board, intro.TransformBoss).gameObject;
            intro.elementy = elementy.AddComponent<Animator>();
            // The enemy and the intro share one Telo animator.
            enemy.bossTelo = intro.teloAnimator;
        }
    }

    /// <summary>Scene 2: the trading house with three offers, each giving a card of the deck for another.</summary>
    static void Chaloupka()
    {
        AudioManager audio = Common();
        GameObject video = Video();
        MoveSceneMenu mover = Mover(video);
        // The deck manager sits on an inactive object, so none of its lifecycle messages are sent.
        // It serves only the offers' RemoveCardFromDeck and AddCardToDeck calls, with cardTypes
        // set for them.
        DeckManager decks = Obj("Balicek", active: false).AddComponent<DeckManager>();
        decks.cardTypes = CardTypes.ToList();
        GameObject canvas = Obj("Canvas");
        Trading trading = Add<Trading>("Trading");
        trading.tradingPanel = Obj("Obchod", canvas);
        // Each offer gets five listeners: accept offer n, play its animation, play the swap clip,
        // remove the given card from the deck, and add the taken one. Offer 1 reads "Úder za
        // Blesk" and trades Úder for Blesk.
        GameObject Offer(int n, string given, string taken)
        {
            Button offer = Btn("Nabidka" + n, trading.tradingPanel);
            Animator animator = offer.gameObject.AddComponent<Animator>();
            Label($"Nabidka{n}Text", offer.gameObject, $"{given} za {taken}");
            offer.onClick.AddListener(() => trading.PrijmiNabidku(n));
            offer.onClick.AddListener(() => trading.TriggerAnim(animator));
            offer.onClick.AddListener(() => audio.PlaySFX(audio.swap));
            offer.onClick.AddListener(() => decks.RemoveCardFromDeck(given));
            offer.onClick.AddListener(() => decks.AddCardToDeck(taken));
            return offer.gameObject;
        }
        trading.nabidka1 = Offer(1, "Úder", "Blesk");
        trading.nabidka2 = Offer(2, "Ledový šíp", "Ledová stěna");
        trading.nabidka3 = Offer(3, "Krvavý dar", "Modrá mlha");
        Btn("Zavrit", trading.tradingPanel, trading.CloseTrading);
        // Leaving calls trading.Pokracovat and then mover.NextLevel.
        trading.odejit = Btn("Odejit", canvas, trading.Pokracovat, mover.NextLevel).gameObject;
        trading.moveMenu = mover;
        trading.audioManager = audio;
        trading.transition = mover.transition;
        trading.vidPlayer = video;
        trading.videoFileName = "prechodLV3.mp4";
        // The door opens the trading panel.
        Btn("Dvere", canvas, trading.EnterTrading);
    }
}
