/*
 * Drives the main menu of a Ludo game: it shows and hides the menu panels, records the player's
 * choices in PlayerPrefs and then loads the "MAIN" scene. Game type, player count, colour and
 * player names go into PlayerPrefs keys ("GameType", "NoOfPlayers", "PlayerColor", "player1name"
 * to "player4name"), which are the only data handed from the menu to the game scene. Coins are
 * read and changed through ScoreManager; a game against the computer costs 100 coins, and a
 * rewarded video adds 100. Sound, ads and native Android actions (exit, rate, share, showing
 * video) go through SoundsManager, AdmobManager and a Java class reached with AndroidJavaClass.
 * Back is the shared close path for every panel, and the Android hardware back key reaches it
 * through Escape.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.RemoteConfig;
using Firebase.Messaging;
using System.Collections;
using System.Collections.Generic;
using System;
using Firebase;




public class MenuHandler : MonoBehaviour
{
    private string shareHeader = "LUDO : Play and recall your childhood memory.";
    private string playLink = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    private string appLink = "https://itunes.apple.com/us/app/ludo-the-dice-game/idYOUR_APP_ID?ls=1&mt=8";

    public GameObject panelMain;

    public GameObject panelSelectionParent;
    public GameObject panelPlayer2Selection;
    public GameObject panelPlayer3Selection;
    public GameObject panelPlayerColorSelection;
    public GameObject panelSetting;
    public GameObject panelRules;
    public Button rulesButton;
    public GameObject extraInfoPanel;
    public GameObject updateDialogPanel;
    public GameObject comingSoonPanel;
    public GameObject comingSoonPanelChild;
    public Image musicImage;
    public Image soundImage;
    public Sprite soundOffSprite;
    public Sprite soundOnSprite;
    public Sprite musicOffSprite;
    public Sprite musicOnSprite;

    [Header("Animated Elements")]
    public GameObject colorSelectionPanel;
    public GameObject player2Selection;

    [Header("Score")]
    public Text scoreText;
    public Text scoreCollectionText;
    public Text scoreCollectionMainText;
    public GameObject scoreCollectionPanel;
    public GameObject scoreCollectionChildPanel;
    public Button moreButton;


    [Header("Escape")]
    public GameObject escapePanel;
    public GameObject escapeChildPanel;


    [Header("Score Effect")]
    public RectTransform startRectTransform;
    public RectTransform stopRectTransform;
    public RectTransform parentRect;
    public Image imagePrefab;

    [Header("Coin Panel")]
    public GameObject coinPanel;
    public GameObject coinChildPanel;
    public Text textAds;
    public Button adsButton;

    [Header("Setting Buttons Anim")]
    public Button musicButton;
    public Button soundButton;
    public RectTransform musicStopRect;
    public RectTransform soundStopRect;
    public RectTransform baseRectPosition;

    [Header("Anim Effects")]
    public RectTransform moreCoinButtonRectTransform;

    [Header("Reward")]
    public GameObject rewardPanel;
    public RectTransform startAnimRect;
    public RectTransform stopAnimRect;
    public RectTransform rewardParentPanel;
    public Text rewardCoinText;
    /// <summary>
    /// Back leaves coinPanel open while this is true; VideoSkipped, StartCoinAnim and
    /// ScoreIncreasEffect set it back to false.
    /// </summary>
    public bool isVideoOngoing;

    [Header("Firebase")]
    public Text text_updateNote;
    public GameObject panelUpdateDialog;
    public Button closeButton;
    public Button updateButton;

    [Header("Player name selection")]
    public GameObject panel2p;
    public GameObject panel3p;
    public GameObject panel4p;
    /// <summary>
    /// The selected count button shows an enabled Outline; TwoP, ThreeP and FourP keep exactly one
    /// of the three outlines on.
    /// </summary>
    public Button button2p, button3p, button4p;
    /// <summary>
    /// Name fields for each player count; LocalMPlayerNext reads only the set that matches the
    /// current "NoOfPlayers".
    /// </summary>
    public InputField input2_1;
    public InputField input2_2;
    public InputField input3_1, input3_2, input3_3;
    public InputField input4_1, input4_2, input4_3, input4_4;
    [Header("Other")]
    public GameObject dailyBonusPanel;

    void Awake()
    {
    }

    /// <summary>
    /// Puts the menu in its starting state: every overlay panel is hidden, only the 2-player name
    /// panel stays visible and its button is the highlighted one, which matches the default of 2
    /// players set just before.
    /// </summary>
    void Start()
    {
        // Runs on every menu load, so colour and player count go back to red and 2 each time and
        // are not remembered between visits.
        InitializSelection();
        InitializeMusicAndSound();
        panelSelectionParent.SetActive(false);
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(false);
        comingSoonPanel.SetActive(false);
        panel3p.SetActive(false);
        panel4p.SetActive(false);
        extraInfoPanel.SetActive(false);
        panelRules.SetActive(false);
        panelSetting.SetActive(false);
        escapePanel.SetActive(false);
        scoreCollectionPanel.SetActive(false);
        coinPanel.SetActive(false);
        rewardPanel.SetActive(false);
        moreButton.gameObject.SetActive(false);

        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;

        // GetInt returns 0 when the key has never been saved, so a first launch shows 0 coins.
        scoreText.text = PlayerPrefs.GetInt("ludomainscore").ToString();


        // Starts an endless pulse on the more-coins button as soon as the menu opens.
        UIRectScaleAnimations(moreCoinButtonRectTransform);

    }

    /// <summary>
    /// The back key is checked only on Android; on other platforms Escape runs only if something
    /// else calls it.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Escape();
        }
    }

    /// <summary>
    /// Does nothing while escapePanel is showing; otherwise it either closes whatever is open or,
    /// on the bare main menu, asks the Android side to exit.
    /// </summary>
    public void Escape()
    {
        if (!escapePanel.activeSelf)
        {
            // Lists every panel that Back can close; if any of them is open, the key closes panels
            // instead of exiting.
            if (!panelSelectionParent.activeSelf && !panelPlayer2Selection.activeSelf && !panelPlayer3Selection.activeSelf && !panelPlayerColorSelection.activeSelf && !panelSetting.activeSelf && !scoreCollectionPanel.activeSelf && !coinPanel.activeSelf && !panelSetting.activeSelf && !updateDialogPanel.activeSelf && !comingSoonPanel.activeSelf && !extraInfoPanel.activeSelf && !panelUpdateDialog.activeSelf && !dailyBonusPanel.activeSelf)
            {
                // Calls the static Java method onExit on the app's Android class; this only works
                // on an Android device.
                AndroidJavaClass cls = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
                cls.CallStatic("onExit");
                SoundsManager.instance.PlayUIButtonClickSound();
            }
            else
            {
                Back();
            }
        }




    }

    /// <summary>
    /// Defaults used until the player picks otherwise: colour "R" and 2 players.
    /// </summary>
    public void InitializSelection()
    {
        PlayerPrefs.SetString("PlayerColor", "R");
        PlayerPrefs.SetInt("NoOfPlayers", 2);
    }

    /// <summary>
    /// GameType 1 marks a game against the computer; PlayGame charges coins only for this type.
    /// </summary>
    public void WithComputer()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        PlayerPrefs.SetInt("GameType", 1);
        panelSelectionParent.SetActive(true);
        panelPlayer2Selection.SetActive(true);
        AnimationPopUpPanel(player2Selection);
    }

    /// <summary>
    /// GameType 2 marks local multiplayer; the panel opens without the pop-up animation used by
    /// WithComputer.
    /// </summary>
    public void LocalMultiplayer()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        PlayerPrefs.SetInt("GameType", 2);
        panelSelectionParent.SetActive(true);
        panelPlayer3Selection.SetActive(true);
    }

    public void OnlineMultiplayer()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        comingSoonPanel.SetActive(true);
        AnimationPopUpPanel(comingSoonPanelChild);
    }

    /// <summary>
    /// Shows the same coming-soon popup as OnlineMultiplayer.
    /// </summary>
    public void PlayWithFriends()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        comingSoonPanel.SetActive(true);
        AnimationPopUpPanel(comingSoonPanelChild);
    }

    /// <summary>
    /// Toggle callback; it acts only when the toggle turns on, so the call that switches the other
    /// toggle off does not overwrite the count.
    /// </summary>
    public void TwoPlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 2);
        }
    }

    public void ThreePlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 3);
        }
    }

    public void FourPlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetInt("NoOfPlayers", 4);
        }
    }

    /// <summary>
    /// Button version of the count choice: it saves the count, moves the outline highlight and
    /// shows the matching set of name fields. ThreeP and FourP do the same for 3 and 4.
    /// </summary>
    public void TwoP()
    {
        SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 2);
        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;
        button2p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(true);
        panel3p.SetActive(false);
        panel4p.SetActive(false);
    }

    public void ThreeP()
    {
        SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 3);
        button2p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = false;
        button3p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(false);
        panel3p.SetActive(true);
        panel4p.SetActive(false);
    }

    public void FourP()
    {
        SoundsManager.instance.PlayToggleClickSound();
        PlayerPrefs.SetInt("NoOfPlayers", 4);
        button2p.GetComponent<Outline>().enabled = false;
        button3p.GetComponent<Outline>().enabled = false;
        button4p.GetComponent<Outline>().enabled = true;

        panel2p.SetActive(false);
        panel3p.SetActive(false);
        panel4p.SetActive(true);
    }

    /// <summary>
    /// Saves the typed names for local multiplayer and loads the game scene directly, so
    /// StartGame's computer names are not used here.
    /// </summary>
    public void LocalMPlayerNext()
    {
        // Local multiplayer always starts with colour "R", whatever was chosen before.
        PlayerPrefs.SetString("PlayerColor", "R");
        // A count outside 2 to 4, which the shown setters never store, saves no names at all.
        if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
        {
            PlayerPrefs.SetString("player1name", input2_1.text);
            PlayerPrefs.SetString("player2name", input2_2.text);
        }
        else if (PlayerPrefs.GetInt("NoOfPlayers") == 3)
        {
            PlayerPrefs.SetString("player1name", input3_1.text);
            PlayerPrefs.SetString("player2name", input3_2.text);
            PlayerPrefs.SetString("player3name", input3_3.text);
        }
        else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
        {
            PlayerPrefs.SetString("player1name", input4_1.text);
            PlayerPrefs.SetString("player2name", input4_2.text);
            PlayerPrefs.SetString("player3name", input4_3.text);
            PlayerPrefs.SetString("player4name", input4_4.text);
        }
        SceneManager.LoadScene("MAIN");
    }


    /// <summary>
    /// Toggle callback like TwoPlayer: the single-letter code is saved only when the toggle turns
    /// on. The other three colour handlers work the same way.
    /// </summary>
    public void _SelectRedPlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "R");
        }
    }

    public void _SelectYellowPlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "Y");
        }
    }

    public void _SelectGreenPlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "G");
        }
    }

    public void _SelectBluePlayer(bool value)
    {
        if (value)
        {
            SoundsManager.instance.PlayToggleClickSound();
            PlayerPrefs.SetString("PlayerColor", "B");
        }
    }


    /// <summary>
    /// Starts the game, charging 100 coins first when GameType is 1; any other GameType, including
    /// 0 when the key was never saved, starts at once.
    /// </summary>
    public void PlayGame()
    {
        SoundsManager.instance.PlayUIButtonClickSound();

        if (PlayerPrefs.GetInt("GameType") == 1)
        {
            // Example: with 250 coins the player drops to 150 and the game scene loads one second
            // later; with 99 coins the game does not start and the more-coins button is offered.
            if (ScoreManager.instance.GetCurrentScore() >= 100)
            {
                scoreCollectionMainText.text = "100 coins will be collected";
                scoreCollectionPanel.SetActive(true);
                moreButton.gameObject.SetActive(false);
                AnimationPopUpPanel(scoreCollectionChildPanel);
                SoundsManager.instance.PlayUIButtonClickSound();
                scoreCollectionText.gameObject.SetActive(false);
                // The 100 coins are taken right away, before the delayed StartGame runs, and
                // scoreText shows the new balance during that second.
                Invoke("StartGame", 1);
                ScoreManager.instance.DecreaseCurrentScore(100);
                scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
            }
            else
            {
                scoreCollectionMainText.text = "You don't have sufficient coins, watch video and earn 100 coin";
                scoreCollectionPanel.SetActive(true);
                moreButton.gameObject.SetActive(true);
                AnimationPopUpPanel(scoreCollectionChildPanel);
                SoundsManager.instance.PlayUIButtonClickSound();
                Debug.Log("ALERT : Not have sufficient coins");
            }
        }
        else
        {
            StartGame();
        }
    }

    /// <summary>
    /// Counts the visible balance down by 100 while firing a coin image toward stopRectTransform
    /// each step, and only then removes the coins in ScoreManager.
    /// </summary>
    IEnumerator ScoreDecreaseEffect()
    {
        int score = ScoreManager.instance.GetCurrentScore();
        // Runs 101 times (i from 0 to 100), so the text goes from the balance down to the balance
        // minus 100; each step waits at least one frame, because 0.005 s is shorter than a frame.
        for (int i = 0; i <= 100; i++)
        {
            scoreText.text = score.ToString();
            score = score - 1;
            Image auxImage = Instantiate(imagePrefab, startRectTransform.localPosition, imagePrefab.rectTransform.localRotation);
            auxImage.rectTransform.SetParent(parentRect, false);
            LeanTween.move(auxImage.rectTransform, stopRectTransform.localPosition, 0.2f);
            scoreCollectionText.text = i.ToString();
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForSeconds(0.005f);
        }
        ScoreManager.instance.DecreaseCurrentScore(100);
    }

    /// <summary>
    /// Overwrites all four player names with the computer-game defaults before loading the scene,
    /// including when PlayGame calls it for a GameType other than 1.
    /// </summary>
    public void StartGame()
    {
        PlayerPrefs.SetString("player1name", "You");
        PlayerPrefs.SetString("player2name", "Computer1");
        PlayerPrefs.SetString("player3name", "Computer2");
        PlayerPrefs.SetString("player4name", "Computer3");

        SceneManager.LoadScene("MAIN");
    }

    public void Info()
    {
        extraInfoPanel.SetActive(true);
    }

    public void CloseRulesPanel()
    {
        extraInfoPanel.SetActive(false);
    }

    /// <summary>
    /// Opens the coin panel from anywhere, closing the score and reward panels first, and enables
    /// the video button only while AdmobManager reports a loaded rewarded video.
    /// </summary>
    public void Coin()
    {
        if (scoreCollectionPanel.activeSelf)
        {
            scoreCollectionPanel.SetActive(false);
        }
        rewardPanel.SetActive(false);
        coinPanel.SetActive(true);
        coinChildPanel.SetActive(true);
        AnimationPopUpPanel(coinChildPanel);
        SoundsManager.instance.PlayUIButtonClickSound();
        if (AdmobManager.instance.IsRewardVideoAdLoaded())
        {
            textAds.text = "Watch video and earn 100 coins";
            adsButton.interactable = true;
        }
        else
        {
            textAds.text = "There is no video available at this time";
            adsButton.interactable = false;
        }
    }

    /// <summary>
    /// Shows the reward panel in place of the coin offer; the 100 coins are added in StartCoinAnim.
    /// </summary>
    public void RewardLudoUser()
    {
        rewardPanel.SetActive(true);
        coinChildPanel.SetActive(false);
        StartCoinAnim();
    }

    /// <summary>
    /// Clears the video flag so Back can close the coin panel again, then updates the offer text
    /// and button to match whether another video is loaded.
    /// </summary>
    public void VideoSkipped()
    {
        isVideoOngoing = false;
        if (AdmobManager.instance.IsRewardVideoAdLoaded())
        {
            textAds.text = "Watch video and earn 100 coins";
            adsButton.interactable = true;
        }
        else
        {
            textAds.text = "There is no video loaded at this time";
            adsButton.interactable = false;

        }
    }


    /// <summary>
    /// With no network the Android side is asked for onShowAd, and the method returns without
    /// requesting a video; otherwise it asks for onShowVideo.
    /// </summary>
    public void WatchVideoAd()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AndroidJavaClass cls = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
            cls.CallStatic("onShowAd", "");
            return;
        }

        AndroidJavaClass cls1 = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
        cls1.CallStatic("onShowVideo");

        // No coins here: RewardLudoUser adds them once the video is watched to the end, and
        // VideoSkipped adds none.
    }

    /// <summary>
    /// Plays the reward effect and credits the coins at once: 13 coin images fly to stopAnimRect
    /// while the balance rises by 100 straight away.
    /// </summary>
    public void StartCoinAnim()
    {
        List<Image> imgList = new List<Image>();
        for (int i = 0; i < 13; i++)
        {
            // insideUnitCircle times 60 gives a random point up to 60 units from the origin;
            // because SetParent keeps local values, the coin starts that far from the reward
            // panel's pivot.
            Image auxImage = Instantiate(imagePrefab, UnityEngine.Random.insideUnitCircle * 60, imagePrefab.rectTransform.localRotation);
            auxImage.rectTransform.SetParent(rewardParentPanel, false);
            imgList.Add(auxImage);
        }

        for (int i = 0; i < imgList.Count; i++)
        {
            // Each tween destroys its coin when the 1 s move ends, so no cleanup is needed here.
            LeanTween.move(imgList[i].rectTransform, stopAnimRect.localPosition, 1f).setDestroyOnComplete(true);
        }

        SoundsManager.instance.PlayCoinCollectionSound();

        // Clearing the list only empties it; the coins stay alive until their tweens finish.
        imgList.Clear();

        ScoreManager.instance.IncreaseCurrentScore(100);

        scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();

        isVideoOngoing = false;
    }

    /// <summary>
    /// Counts the visible balance up by 100 while coins fly to stopAnimRect, then credits 100 and
    /// clears the video flag.
    /// </summary>
    IEnumerator ScoreIncreasEffect()
    {
        int score = ScoreManager.instance.GetCurrentScore();
        // Runs 101 times with rewardCoinText counting 100 down to 0, while scoreText goes from the
        // balance up to the balance plus 100.
        for (int i = 100; i >= 0; i--)
        {
            scoreText.text = score.ToString();
            score = score + 1;
            Image auxImage = Instantiate(imagePrefab, startAnimRect.localPosition, imagePrefab.rectTransform.localRotation);
            auxImage.rectTransform.SetParent(rewardParentPanel, false);
            LeanTween.move(auxImage.rectTransform, stopAnimRect.localPosition, 0.2f);
            rewardCoinText.text = i.ToString();
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForSeconds(0.005f);
        }
        ScoreManager.instance.IncreaseCurrentScore(100);
        isVideoOngoing = false;
    }


    // ******************* back *************************
    public void Back()
    {
        // Closes every panel in one pass. The order matters: settings is checked before rules, so
        // with rules open the first call closes only rules and a second call closes settings.
        SoundsManager.instance.PlayUIButtonClickSound();
        // for select panel
        panelSelectionParent.SetActive(false);
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(false);

        // for score
        scoreCollectionPanel.SetActive(false);

        // for all coin
        if (!isVideoOngoing)
        {
            // While a rewarded video is running the coin panel stays open, so the reward can still
            // be shown on it.
            coinPanel.SetActive(false);
        }

        // for setting panel
        if (panelSetting.activeSelf)
        {
            // The settings panel is hidden 0.3 s later, once the button slide from
            // SettingButtonCloseAnim has finished.
            if (!panelRules.activeSelf)
            {
                SettingButtonCloseAnim();
                Invoke("CloseSettingPanelNow", 0.3f);
            }

        }

        // for rules panel
        if (panelRules.activeSelf)
        {
            panelRules.SetActive(false);
            // Resets the label that Rules switches to "CLOSE".
            rulesButton.GetComponentInChildren<Text>().text = "RULES";
        }

        if (extraInfoPanel.activeSelf)
        {
            extraInfoPanel.SetActive(false);
        }

        if (comingSoonPanel.activeSelf)
        {
            comingSoonPanel.SetActive(false);
        }

        // for update and daily bonus panels
        updateDialogPanel.SetActive(false);
        panelUpdateDialog.SetActive(false);
        dailyBonusPanel.SetActive(false);
    }

    /// <summary>
    /// Toggles the rules panel and switches the button label between "RULES" and "CLOSE", so the
    /// same button opens and closes it.
    /// </summary>
    public void Rules()
    {
        if (panelRules.activeSelf)
        {
            panelRules.SetActive(false);
            rulesButton.GetComponentInChildren<Text>().text = "RULES";
        }

        else
        {
            panelRules.SetActive(true);
            rulesButton.GetComponentInChildren<Text>().text = "CLOSE";
        }

    }

    /// <summary>
    /// Moves from whichever count panel is open to colour selection, hiding both count panels.
    /// </summary>
    public void Next()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        panelPlayer2Selection.SetActive(false);
        panelPlayer3Selection.SetActive(false);
        panelPlayerColorSelection.SetActive(true);
        AnimationPopUpPanel(colorSelectionPanel);
    }

    /// <summary>
    /// Shows the panel first so the music and sound buttons are visible while they slide out to
    /// their stop positions.
    /// </summary>
    public void OpenSettingPanel()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        panelSetting.SetActive(true);
        SettingButtonOpenAnim();
    }

    public void CloseSettingPanel()
    {
        SettingButtonCloseAnim();
        SoundsManager.instance.PlayUIButtonClickSound();
        // The 0.3 s delay matches the 0.3 s tweens, so the panel hides only after the buttons are
        // back.
        Invoke("CloseSettingPanelNow", 0.3f);
    }

    public void CloseSettingPanelNow()
    {
        panelSetting.SetActive(false);
    }


    // ********** other functions **************

    public void RateGame()
    {
        // This sends the rate call, the same one Like sends.
        SoundsManager.instance.PlayUIButtonClickSound();
        AndroidJavaClass cls = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
        cls.CallStatic("onRate");
    }

    public void ShareGame()
    {

        // Unlike RateGame, no click sound is played.
        AndroidJavaClass cls = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
        cls.CallStatic("onShare");
    }

    public void Like()
    {
        AndroidJavaClass cls = new AndroidJavaClass("com.velbedex.classiclugame.KingsLu");
        cls.CallStatic("onRate");
    }


    /// <summary>
    /// Applies the saved music and sound settings to SoundsManager and the icons; a missing key is
    /// treated as on and saved as 1. A stored value other than 0 or 1 changes nothing, and the icon
    /// keeps the sprite set in the editor.
    /// </summary>
    public void InitializeMusicAndSound()
    {
        if (!PlayerPrefs.HasKey("music"))
        {
            musicImage.sprite = musicOnSprite;
            PlayerPrefs.SetInt("music", 1);
            SoundsManager.instance.MusicOn();
        }
        else
        {
            if (PlayerPrefs.GetInt("music") == 0)
            {
                musicImage.sprite = musicOffSprite;
                PlayerPrefs.SetInt("music", 0);
                SoundsManager.instance.MusicOff();
            }
            else if (PlayerPrefs.GetInt("music") == 1)
            {
                musicImage.sprite = musicOnSprite;
                PlayerPrefs.SetInt("music", 1);
                SoundsManager.instance.MusicOn();
            }
        }



        if (!PlayerPrefs.HasKey("sound"))
        {
            soundImage.sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1);
            SoundsManager.instance.SoundOn();
        }
        else
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                soundImage.sprite = soundOffSprite;
                PlayerPrefs.SetInt("sound", 0);
                SoundsManager.instance.SoundOff();
            }
            else if (PlayerPrefs.GetInt("sound") == 1)
            {
                soundImage.sprite = soundOnSprite;
                PlayerPrefs.SetInt("sound", 1);
                SoundsManager.instance.SoundOn();
            }
        }
    }

    /// <summary>
    /// Flips the stored music flag between 1 and 0 and updates the icon and SoundsManager to match;
    /// any other stored value leaves all three unchanged.
    /// </summary>
    public void Music()
    {
        Debug.Log("Music");
        SoundsManager.instance.PlayUIButtonClickSound();

        if (PlayerPrefs.GetInt("music") == 1)
        {
            musicImage.sprite = musicOffSprite;
            PlayerPrefs.SetInt("music", 0);
            SoundsManager.instance.MusicOff();
        }
        else if (PlayerPrefs.GetInt("music") == 0)
        {
            musicImage.sprite = musicOnSprite;
            PlayerPrefs.SetInt("music", 1);
            SoundsManager.instance.MusicOn();
        }
    }

    /// <summary>
    /// Same toggle as Music, for sound effects and the "sound" key.
    /// </summary>
    public void Sound()
    {
        Debug.Log("Sound");
        SoundsManager.instance.PlayUIButtonClickSound();

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundImage.sprite = soundOffSprite;
            PlayerPrefs.SetInt("sound", 0);
            SoundsManager.instance.SoundOff();
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundImage.sprite = soundOnSprite;
            PlayerPrefs.SetInt("sound", 1);
            SoundsManager.instance.SoundOn();
        }
    }

    /// <summary>
    /// Hides the native ad before quitting the application.
    /// </summary>
    public void Yes()
    {
        AdmobManager.instance.HideNativeAd();
        Application.Quit();
    }


    /// <summary>
    /// Hides the native ad and closes the exit prompt, returning to the menu.
    /// </summary>
    public void No()
    {
        AdmobManager.instance.HideNativeAd();
        escapePanel.SetActive(false);
    }

    public void CloseComingSoonPanel()
    {
        comingSoonPanel.SetActive(false);
    }

    // ************* for animation **********
    public void AnimationPopUpPanel(GameObject goAnim)
    {
        // The target must carry a legacy Animation component; a new clip is built and played on it
        // every call.
        Animation anim = goAnim.GetComponent<Animation>();

        AnimationCurve curve;
        AnimationClip clip = new AnimationClip();
        clip.legacy = true;

        // Scale goes 0 to 1.1 at 0.3 s, down to 0.9 at 0.4 s and settles at 1.0 at 0.5 s, giving a
        // short overshoot and bounce.
        Keyframe[] points = new Keyframe[4];
        points[0] = new Keyframe(0.0f, 0.0f);
        points[1] = new Keyframe(0.3f, 1.1f);
        points[2] = new Keyframe(0.4f, 0.9f);
        points[3] = new Keyframe(0.5f, 1.0f);
        curve = new AnimationCurve(points);

        // Only the x and y scale are animated; z keeps its value.
        clip.SetCurve("", typeof(Transform), "localScale.x", curve);
        clip.SetCurve("", typeof(Transform), "localScale.y", curve);

        anim.AddClip(clip, clip.name);
        anim.Play(clip.name);
    }


    // ********************* for setting buttons anim
    public void SettingButtonOpenAnim()
    {
        // Slides the music and sound buttons out to their stop positions in 0.3 s with an ease
        // that overshoots slightly at the end.
        LeanTween.move(musicButton.GetComponent<RectTransform>(), musicStopRect.localPosition, 0.3f).setEase(LeanTweenType.easeOutBack);
        LeanTween.move(soundButton.GetComponent<RectTransform>(), soundStopRect.localPosition, 0.3f).setEase(LeanTweenType.easeOutBack);
    }

    public void SettingButtonCloseAnim()
    {
        // Both buttons go back to the same base position, stacking there while the panel is
        // closed.
        LeanTween.move(musicButton.GetComponent<RectTransform>(), baseRectPosition.localPosition, 0.3f).setEase(LeanTweenType.easeOutBack);
        LeanTween.move(soundButton.GetComponent<RectTransform>(), baseRectPosition.localPosition, 0.3f).setEase(LeanTweenType.easeOutBack);
    }


    /// <summary>
    /// Grows the rect by a fixed 0.2 on every axis and repeats without end; for example a scale of
    /// 1 tweens to 1.2 over 0.3 s.
    /// </summary>
    public void UIRectScaleAnimations(RectTransform rectToAnimate)
    {
        float scaleOffset = 0.2f;
        Vector3 newScale = new Vector3(rectToAnimate.localScale.x + scaleOffset, rectToAnimate.localScale.y + scaleOffset, rectToAnimate.localScale.z + scaleOffset);
        // A loop count of -1 makes LeanTween repeat the tween indefinitely.
        LeanTween.scale(rectToAnimate, newScale, 0.3f).setEase(LeanTweenType.easeInOutQuad).setLoopCount(-1);
    }
}
