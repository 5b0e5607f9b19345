// The host's part of Unity's player: the MENU and MAIN scenes, built in code. Each builder makes
// the objects and sets the inspector values that a scene file would hold, as the scripts read
// them (../shared/DESIGN.md, its scene facts). Missing art is a blank placeholder sprite.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // These names are the ones passed to Engine.LoadSceneNow; Program loads "MENU" first.
        Engine.RegisterScene("MENU", BuildMenu);
        Engine.RegisterScene("MAIN", BuildMain);
    }

    static GameObject Obj(string name, Transform parent, params Type[] components)
    {
        // Components are given at construction, so they exist before the caller sets any field.
        GameObject go = new GameObject(name, components);
        // SetParent with false keeps the local values, so a child starts at its parent's local
        // origin instead of keeping a world position.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static GameObject UI(string name, Transform parent, params Type[] components)
    {
        // Every UI object gets a RectTransform ahead of its other components. Rect and the
        // RectTransform casts in the builders depend on it.
        return Obj(name, parent, new[] { typeof(RectTransform) }.Concat(components).ToArray());
    }

    static RectTransform Rect(string name, Transform parent, float x, float y)
    {
        // x and y are local to the parent: Rect("CoinTarget", panel, 0, 400) sits 400 units above
        // the panel's origin.
        RectTransform rect = (RectTransform)UI(name, parent).transform;
        rect.localPosition = new Vector3(x, y, 0f);
        return rect;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = UI(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Press(string name, Transform parent, params Type[] components)
    {
        // The Button comes first and is what is returned; extra components such as Image or
        // Outline sit on the same object.
        return UI(name, parent, new[] { typeof(Button) }.Concat(components).ToArray()).GetComponent<Button>();
    }

    static InputField Field(string name, Transform parent, string text)
    {
        InputField field = UI(name, parent, typeof(InputField)).GetComponent<InputField>();
        field.text = text;
        return field;
    }

    static Sprite Art(string name)
    {
        // A placeholder sprite that carries only a name, which is what Show prints after sprite=.
        return new Sprite { name = name };
    }

    static GameObject Inactive(GameObject go)
    {
        // Returns the same object, so deactivation can be written inline in an assignment.
        go.SetActive(false);
        return go;
    }

    /// <summary>SingletonPersistanceClass with its four manager prefabs.</summary>
    static void Managers()
    {
        // Both builders call this, so each scene build makes its own holder and its own four
        // prefabs.
        SingletonPersistanceClass managers = new GameObject("SingletonPersistance").AddComponent<SingletonPersistanceClass>();

        GameObject sound = new GameObject("SoundsManager") { tag = "sound" };
        SoundsManager sounds = sound.AddComponent<SoundsManager>();
        // Two AudioSources share one object: the first is assigned as the UI source, the second as
        // the gameplay source.
        sounds.uiAudioSrc = sound.AddComponent<AudioSource>();
        sounds.gamePlayAudioSrc = sound.AddComponent<AudioSource>();
        // The clip order is part of the setup: a clip's position here is its index in audioClips.
        sounds.audioClips = new[] { "dice throw", "step", "toggle", "button", "coin", "cheer", "kill", "token enter", "coin collection" }
            .Select(n => new AudioClip { name = n }).ToArray();
        managers.soundManagerInstance = Engine.MakePrefab(sound);

        GameObject score = new GameObject("ScoreManager", typeof(ScoreManager)) { tag = "score" };
        managers.scoreManagerInstance = Engine.MakePrefab(score);
        GameObject admob = new GameObject("AdmobManager", typeof(AdmobManager)) { tag = "admob" };
        managers.admobManagerInstance = Engine.MakePrefab(admob);
        // The Firebase prefab has only its name and tag, no component.
        GameObject firebase = new GameObject("FirebaseManager") { tag = "firebase" };
        managers.firebaseManagerInstance = Engine.MakePrefab(firebase);
    }

    static Image CoinPrefab()
    {
        // Made with no parent. BuildMenu gives this one prefab to both MenuHandler and DailyBonus.
        return Engine.MakePrefab(UI("Coin", null, typeof(Image))).GetComponent<Image>();
    }

    public static void BuildMenu()
    {
        Managers();
        // Not kept in a variable; the object is reachable only by its name or its "bk" tag.
        new GameObject("BackgroundMusic", typeof(AudioSource)) { tag = "bk" };
        Transform canvas = UI("Canvas", null).transform;
        MenuHandler menu = new GameObject("MenuHandler").AddComponent<MenuHandler>();
        Image coin = CoinPrefab();
        menu.imagePrefab = coin;

        Transform main = UI("MainPanel", canvas).transform;
        menu.scoreText = Label("CoinText", main, "0");
        menu.moreCoinButtonRectTransform = Rect("MoreCoinButton", main, 0f, 0f);
        // The chest sits on the main panel; DailyBonus is wired to it at the end of this method.
        Image chest = UI("DailyBonusChest", main, typeof(Image)).GetComponent<Image>();

        Transform selection = UI("SelectionPanel", canvas).transform;
        menu.panelSelectionParent = selection.gameObject;
        menu.panelPlayer2Selection = UI("PlayerCountPanel", selection);
        menu.player2Selection = UI("PlayerCountPopup", menu.panelPlayer2Selection.transform, typeof(Animation));
        Transform names = UI("PlayerNamesPanel", selection).transform;
        menu.panelPlayer3Selection = names.gameObject;
        // The three count buttons carry an Outline, which Show marks "(outlined)" only while that
        // Outline is enabled.
        menu.button2p = Press("Button2P", names, typeof(Outline));
        menu.button3p = Press("Button3P", names, typeof(Outline));
        menu.button4p = Press("Button4P", names, typeof(Outline));
        menu.panel2p = UI("Names2P", names);
        // There is one panel of name fields per player count (two, three and four), each field
        // starting with a default "Player N".
        menu.input2_1 = Field("Name2P_1", menu.panel2p.transform, "Player 1");
        menu.input2_2 = Field("Name2P_2", menu.panel2p.transform, "Player 2");
        menu.panel3p = UI("Names3P", names);
        menu.input3_1 = Field("Name3P_1", menu.panel3p.transform, "Player 1");
        menu.input3_2 = Field("Name3P_2", menu.panel3p.transform, "Player 2");
        menu.input3_3 = Field("Name3P_3", menu.panel3p.transform, "Player 3");
        menu.panel4p = UI("Names4P", names);
        menu.input4_1 = Field("Name4P_1", menu.panel4p.transform, "Player 1");
        menu.input4_2 = Field("Name4P_2", menu.panel4p.transform, "Player 2");
        menu.input4_3 = Field("Name4P_3", menu.panel4p.transform, "Player 3");
        menu.input4_4 = Field("Name4P_4", menu.panel4p.transform, "Player 4");
        menu.panelPlayerColorSelection = UI("ColorPanel", selection);
        menu.colorSelectionPanel = UI("ColorPopup", menu.panelPlayerColorSelection.transform, typeof(Animation));

        Transform setting = UI("SettingPanel", canvas).transform;
        menu.panelSetting = setting.gameObject;
        // Three rects in the setting panel, stacked 150 units apart at y 0, 150 and 300.
        menu.baseRectPosition = Rect("ButtonsBase", setting, 0f, 0f);
        menu.musicStopRect = Rect("MusicButtonStop", setting, 0f, 150f);
        menu.soundStopRect = Rect("SoundButtonStop", setting, 0f, 300f);
        menu.musicButton = Press("MusicButton", setting, typeof(Image));
        // The Image is the one on the button's own object, so a sprite change shows on the button
        // itself.
        menu.musicImage = menu.musicButton.GetComponent<Image>();
        menu.soundButton = Press("SoundButton", setting, typeof(Image));
        menu.soundImage = menu.soundButton.GetComponent<Image>();
        menu.musicOnSprite = Art("music on");
        menu.musicOffSprite = Art("music off");
        menu.soundOnSprite = Art("sound on");
        menu.soundOffSprite = Art("sound off");
        menu.rulesButton = Press("RulesButton", setting);
        // A child Text gives the rules button a visible "RULES" label in Show.
        Label("Text", menu.rulesButton.transform, "RULES");
        menu.panelRules = UI("RulesPanel", canvas);
        menu.extraInfoPanel = UI("InfoPanel", canvas);
        // The two update dialogs are the only menu panels built inactive; every other panel starts
        // active.
        menu.updateDialogPanel = Inactive(UI("UpdateDialog", canvas));
        menu.panelUpdateDialog = Inactive(UI("FirebaseUpdateDialog", canvas));

        menu.comingSoonPanel = UI("ComingSoonPanel", canvas);
        menu.comingSoonPanelChild = UI("ComingSoonPopup", menu.comingSoonPanel.transform, typeof(Animation));

        menu.scoreCollectionPanel = UI("CoinCollectionPanel", canvas);
        menu.scoreCollectionChildPanel = UI("CoinCollectionPopup", menu.scoreCollectionPanel.transform, typeof(Animation));
        // Both popup labels start empty.
        menu.scoreCollectionMainText = Label("Message", menu.scoreCollectionChildPanel.transform, "");
        menu.scoreCollectionText = Label("Count", menu.scoreCollectionChildPanel.transform, "");
        menu.moreButton = Press("MoreButton", menu.scoreCollectionChildPanel.transform);

        menu.escapePanel = UI("EscapePanel", canvas);

        menu.coinPanel = UI("CoinPanel", canvas);
        menu.coinChildPanel = UI("CoinPopup", menu.coinPanel.transform, typeof(Animation));
        menu.textAds = Label("AdsText", menu.coinChildPanel.transform, "");
        menu.adsButton = Press("WatchVideoButton", menu.coinChildPanel.transform);
        menu.rewardPanel = UI("RewardPanel", canvas);
        // The reward panel's own transform, which is a RectTransform because UI added one.
        menu.rewardParentPanel = (RectTransform)menu.rewardPanel.transform;
        // The menu and the daily bonus each have their own CoinTarget, both at (0, 400) in their
        // panel, so the name alone does not pick one.
        menu.stopAnimRect = Rect("CoinTarget", menu.rewardPanel.transform, 0f, 400f);

        Transform bonusPanel = UI("DailyBonusPanel", canvas).transform;
        menu.dailyBonusPanel = bonusPanel.gameObject;
        // DailyBonus lives on its own object under the canvas. The panel it opens is the same
        // DailyBonusPanel assigned to the menu above.
        DailyBonus bonus = UI("DailyBonus", canvas).AddComponent<DailyBonus>();
        bonus.dailyBonusPanel = bonusPanel.gameObject;
        bonus.text_timeRemaining = Label("TimeRemaining", bonusPanel, "");
        bonus.text_Claiming = Label("ClaimText", bonusPanel, "Claim your daily bonus of 100 coins");
        bonus.button_bonusClaim = Press("ClaimButton", bonusPanel);
        bonus.close_Button = Press("CloseButton", bonusPanel);
        bonus.rewardParentPanel = (RectTransform)bonusPanel;
        bonus.stopAnimRect = Rect("CoinTarget", bonusPanel, 0f, 400f);
        // Shares the menu's coin label and coin prefab, so both scripts write to the same
        // CoinText.
        bonus.scoreText = menu.scoreText;
        bonus.imagePrefab = coin;
        bonus.magicChest = chest;
        bonus.dailyBonusRect = (RectTransform)chest.transform;
        bonus.chestOpenSprite = Art("chest open");
        bonus.chestCloseSprite = Art("chest closed");
        // The chest starts on the closed sprite.
        chest.sprite = bonus.chestCloseSprite;
    }

    /// <summary>
    /// Corner order is bottom-left, top-left, top-right, bottom-right, with x at ±1.6 and y at ±2.9
    /// in world units. indicatorCorners follows the same order in canvas units.
    /// </summary>
    static readonly Vector3[] diceCorners = { new Vector3(-1.6f, -2.9f, 0f), new Vector3(-1.6f, 2.9f, 0f), new Vector3(1.6f, 2.9f, 0f), new Vector3(1.6f, -2.9f, 0f) };
    static readonly Vector3[] indicatorCorners = { new Vector3(-400f, -700f, 0f), new Vector3(-400f, 700f, 0f), new Vector3(400f, 700f, 0f), new Vector3(400f, -700f, 0f) };
    /// <summary>
    /// InSeatOrder swaps the middle two entries: [a, b, c, d] becomes [a, c, b, d], so the first
    /// two are the diagonal pair of corners 0 and 2.
    /// </summary>
    static readonly int[] twoSeatOrder = { 0, 2, 1, 3 };

    /// <summary>
    /// Builds a new array and leaves the input in its original order.
    /// </summary>
    static T[] InSeatOrder<T>(T[] items) { return twoSeatOrder.Select(i => items[i]).ToArray(); }

    public static void BuildMain()
    {
        Managers();

        GlobalStorage storage = new GameObject("GlobalStorage").AddComponent<GlobalStorage>();
        Color r = Color.red, y = Color.yellow, g = Color.green, b = Color.blue;
        // playerColors and the B, G and Y arrays are one cycle (red, yellow, green, blue) started
        // at each colour. G, for example, starts at green and wraps: green, blue, red, yellow.
        storage.playerColors = new[] { r, y, g, b };
        storage.BplayerColors = new[] { b, r, y, g };
        storage.GplayerColors = new[] { g, b, r, y };
        storage.YplayerColors = new[] { y, g, b, r };
        // The temp arrays also begin with their own colour but follow a different order from the
        // arrays above.
        storage.tempplayerColors = new[] { r, g, y, b };
        storage.BtempplayerColors = new[] { b, y, r, g };
        storage.GtempplayerColors = new[] { g, r, b, y };
        storage.YtempplayerColors = new[] { y, b, g, r };

        GameObject board = Obj("Board", null);
        // faces[0] is "dice 1" and faces[5] is "dice 6"; every die starts on faces[0].
        Sprite[] faces = Enumerable.Range(1, 6).Select(n => Art("dice " + n)).ToArray();
        SpriteRenderer[] dice = new SpriteRenderer[4];
        GameObject[] turnIndicators = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            dice[i] = Obj("Dice" + i, board.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            dice[i].transform.localPosition = diceCorners[i];
            dice[i].sprite = faces[0];
            // The tap areas are roots placed at the same world corners as the dice, so they do not
            // follow the board's transform. id is the corner index i.
            GameObject tap = Obj("DiceTap" + i, null, typeof(BoxCollider2D), typeof(PlayerDiceTapHandler));
            tap.transform.position = diceCorners[i];
            tap.GetComponent<PlayerDiceTapHandler>().id = i;
            turnIndicators[i] = Inactive(Obj("TurnIndicator" + i, null));
            // Turn indicators start inactive at 80% of the corner vector: corner 0 at (-1.6, -2.9)
            // gives (-1.28, -2.32).
            turnIndicators[i].transform.position = diceCorners[i] * 0.8f;
        }

        Transform canvas = UI("Canvas", null).transform;
        GameObject[] indicators = new GameObject[4], highlighters = new GameObject[4];
        Text[] names = new Text[4], wonTexts = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            // Each corner gets an indicator and a seat at the same canvas position. Every seat
            // holds its own Highlighter, PlayerName and WonText, so these names repeat four times.
            indicators[i] = UI("PlayerIndicator" + i, canvas);
            indicators[i].transform.position = indicatorCorners[i];
            Transform seat = UI("Seat" + i, canvas).transform;
            seat.position = indicatorCorners[i];
            highlighters[i] = UI("Highlighter", seat);
            names[i] = Label("PlayerName", seat, "");
            wonTexts[i] = Label("WonText", seat, "");
        }

        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.gameBoardTransform = board.transform;
        ui.indicatersBasePositions = indicatorCorners;
        // Clone gives each field its own array holding the same renderers. Reordering one array
        // leaves the others alone, while a change to a renderer shows through all of them.
        ui.dice = (SpriteRenderer[])dice.Clone();
        // The temp arrays hold the corners in seat order 0, 2, 1, 3.
        ui.tempdice = InSeatOrder(dice);
        ui.tmepVirtualDice = (SpriteRenderer[])dice.Clone();
        ui.playerIndicaters = (GameObject[])indicators.Clone();
        ui.tempplayerIndicaters = InSeatOrder(indicators);
        ui.tempVirtualIndicater = (GameObject[])indicators.Clone();
        ui.diceSprite = faces;
        // Four rolling frames, separate from the six faces.
        ui.diceAnimSprites = Enumerable.Range(1, 4).Select(n => Art("dice rolling " + n)).ToArray();
        ui.playerWonText = (Text[])wonTexts.Clone();
        ui.tempplayerWonText = InSeatOrder(wonTexts);
        ui.highlighter = (GameObject[])highlighters.Clone();
        ui.tempHighlighter = InSeatOrder(highlighters);
        ui.playerNameTexts = (Text[])names.Clone();
        ui.tempplayerNameTexts = InSeatOrder(names);
        ui.homeButton = Press("HomeButton", canvas).gameObject;

        ui.escapePanel = UI("EscapePanel", canvas);
        ui.escapeText = Label("Message", ui.escapePanel.transform, "");

        ui.winPanel = UI("WinPanel", canvas);
        ui.winChildPanel = UI("WinPopup", ui.winPanel.transform, typeof(Animation));
        ui.trophyImage = Rect("Trophy", ui.winChildPanel.transform, 0f, 0f);
        ui.winnerListParent = new GameObject[4];
        // Four rank rows: row 0 is Rank1 with Place "1". Each row's Name and Amount start empty
        // beside a "not finished" label.
        for (int row = 0; row < 4; row++)
        {
            Transform rank = UI("Rank" + (row + 1), ui.winChildPanel.transform).transform;
            Label("Place", rank, (row + 1).ToString());
            Label("Name", rank, "");
            UI("Coin", rank, typeof(Image));
            Label("Amount", rank, "");
            Label("NotFinished", rank, "not finished");
            ui.winnerListParent[row] = rank.gameObject;
        }

        ui.scorePanel = UI("ScorePanel", canvas);
        ui.scoreText = Label("Coins", ui.scorePanel.transform, "");
        ui.scorGotText = Label("CoinsWon", ui.scorePanel.transform, "");
        ui.coinImage = UI("Coin", ui.scorePanel.transform, typeof(Image)).GetComponent<Image>();

        GameBoardManager manager = new GameObject("GameBoardManager").AddComponent<GameBoardManager>();
        manager.playerPrefab = ChipPrefab();
        manager.turnIndicator = turnIndicators;
        // The temp list holds only indicators 0 and 2, the same diagonal pair InSeatOrder puts
        // first.
        manager.tempTurnIndicator = new[] { turnIndicators[0], turnIndicators[2] };

        EffectsManager effects = new GameObject("EffectsManager").AddComponent<EffectsManager>();
        // Both effect prefabs are bare SpriteRenderer objects.
        effects.playerStepEffectPrefab = Engine.MakePrefab(new GameObject("StepEffect", typeof(SpriteRenderer)));
        effects.playerWinEffectPrefab = Engine.MakePrefab(new GameObject("WinEffect", typeof(SpriteRenderer)));
    }

    /// <summary>Player, BoxCollider2D and Animation on the root; child 0 the chip, child 1 its colour dot.</summary>
    static GameObject ChipPrefab()
    {
        // Show reads square, scale and state from the Player on this root and leaves its Animation
        // out of "(popped in)".
        GameObject chip = new GameObject("Chip", typeof(Player), typeof(BoxCollider2D), typeof(Animation));
        Obj("Token", chip.transform, typeof(SpriteRenderer));
        Obj("Dot", chip.transform, typeof(SpriteRenderer));
        return Engine.MakePrefab(chip);
    }
}
