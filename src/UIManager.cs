/*
 * Drives the match screen of a board game for two to four seats, numbered 0 to 3. It turns the
 * board and each seat's dice and indicators to match the chosen colour, animates dice rolls and
 * turn highlights, and builds the final ranking with coin rewards. Start reads the player count,
 * game type and names from PlayerPrefs. For two players it copies the temp arrays over the live
 * ones, after PlayerColorSelction has remapped them. Win is called as each seat finishes and
 * LeaveGame when a match is abandoned; both fill winnerListParent rows and schedule WinUI one
 * second later with Invoke. The back button pauses play by setting Time.timeScale to 0 until Yes
 * or No sets it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Every per-seat array here is indexed by seat. Start, Win and LeaveGame index slot 3 directly, so
/// the Inspector arrays used there must hold at least four entries.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. If two instances exist, this refers to the one whose Awake ran last.
    /// </summary>
    public static UIManager instance;
    public Transform gameBoardTransform;
    public Transform[] playersIndicatorsTransform;
    /// <summary>
    /// Four board positions. PlayerColorSelction moves the indicator that fills rotated slot i onto
    /// position i.
    /// </summary>
    public Vector3[] indicatersBasePositions;
    public SpriteRenderer[] dice;
    /// <summary>
    /// Two-player source for dice. Start copies it over dice when NoOfPlayers is 2, and
    /// PlayerColorSelction rewrites all four of its slots before that.
    /// </summary>
    public SpriteRenderer[] tempdice;
    /// <summary>
    /// Dice renderers in unrotated board order. PlayerColorSelction reads them to rebuild dice for
    /// the chosen colour.
    /// </summary>
    public SpriteRenderer[] tmepVirtualDice;
    /// <summary>
    /// Scratch array of four that holds the rotated dice order before it is copied into dice.
    /// </summary>
    SpriteRenderer[] virtualDice = new SpriteRenderer[4];
    public GameObject[] tempVirtualIndicater;
    /// <summary>
    /// Scratch array of four that holds the rotated indicator order before it is copied into
    /// playerIndicaters.
    /// </summary>
    GameObject[] virtualIndicater = new GameObject[4];
    public GameObject[] playerIndicaters;
    /// <summary>
    /// Two-player counterpart of playerIndicaters. Start copies it over the live array when there
    /// are two players.
    /// </summary>
    public GameObject[] tempplayerIndicaters;
    public Sprite[] diceSprite;
    public Sprite[] diceAnimSprites;
    public Text[] playerWonText;
    public Text[] tempplayerWonText;
    public GameObject winPanel;
    public GameObject winChildPanel;
    public Text winText;
    public GameObject homeButton;
    public GameObject[] highlighter;
    /// <summary>
    /// Two-player counterpart of highlighter. Start copies it over highlighter when there are two
    /// players.
    /// </summary>
    public GameObject[] tempHighlighter;
    public GameObject escapePanel;
    public GameObject escapeChildPanel;
    public Text escapeText;
    /// <summary>
    /// Set only by WinUI. Nothing in this class resets it, so it stays true for the rest of the
    /// scene.
    /// </summary>
    public bool gameOver;

    [Header("Score Anim")]
    public RectTransform startAnimRect;
    public RectTransform stopAnimRect;
    public RectTransform parentRect;
    public GameObject scorePanel;
    public Text scoreText;
    public Text scorGotText;
    public Image imagePrefab;
    public Image coinImage;

    [Header("Winner Rank List")]
    public GameObject[] winnerListParent;
    public Text[] playerNameTexts;
    public Text[] tempplayerNameTexts;
    public RectTransform trophyImage;

    int counterWin;
    bool isUserWon;
    /// <summary>
    /// Set by LeaveGame. Once set, WinUI rewards seat 0 only for first place.
    /// </summary>
    bool isLeft;
    /// <summary>
    /// Filled in Start with one name per player, indexed by seat. Rank rows look names up through
    /// the seat numbers stored in winnerList.
    /// </summary>
    string[] playerNames;
    int firstWinner = 11;
    /// <summary>
    /// Display text per seat, picked by the index of the seat that finished.
    /// </summary>
    string[] winStatus = { "Player 1 Won", "Player 2 Won", "Player 3 Won", "Player 4 Won" };
    /// <summary>
    /// Seats in the order they finished. Win and AddRemainingNumberToList append to it, so once it
    /// is complete, position i holds the seat in place i+1.
    /// </summary>
    List<int> winnerList = new List<int>();

    /// <summary>
    /// Base coin amount. Rank rows show 2.5x, 1x, 0.5x and 0x of it (250, 100, 50 and 0), and WinUI
    /// adds 2x or 1x to the stored score.
    /// </summary>
    int coins = 100;
    /// <summary>
    /// Hides every result and pause panel before the first frame. DisablePlayerHighlighter acts on
    /// the Inspector highlighter array, before Start may swap in tempHighlighter.
    /// </summary>
    void Awake()
    {
        instance = this;
        winPanel.SetActive(false);
        homeButton.SetActive(false);
        escapePanel.SetActive(false);
        scorGotText.enabled = false;
        coinImage.enabled = false;
        scorePanel.SetActive(false);
        DisablePlayerHighlighter();
    }
    void Start()
    {
        // Must run before the two-player copies below, because it rewrites tempdice and
        // tempplayerIndicaters, which those copies read.
        PlayerColorSelction();
        if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
        {
            // Array.Copy overwrites the first tempdice.Length slots of dice in place, so dice must
            // be at least that long. After the copy, seat 1 uses tempdice's second renderer.
            Array.Copy(tempdice, dice, tempdice.Length);
            Array.Copy(tempplayerWonText, playerWonText, tempplayerWonText.Length);
            Array.Copy(tempplayerIndicaters, playerIndicaters, tempplayerIndicaters.Length);
            Array.Copy(tempHighlighter, highlighter, tempHighlighter.Length);
            // With two players only seats 0 and 1 exist, so the indicators in slots 2 and 3 are
            // hidden.
            playerIndicaters[2].SetActive(false);
            playerIndicaters[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("NoOfPlayers") == 3)
        {
            // With three players only seat 3 is unused.
            playerIndicaters[3].SetActive(false);
        }
        // All won texts start hidden. Win re-enables each one as its seat finishes.
        for (int i = 0; i < playerWonText.Length; i++)
        {
            playerWonText[i].enabled = false;
        }

        // Game type 1 reads names for 2 or 4 players and type 2 for 2, 3 or 4. For any other
        // combination playerNames stays unset, and Win and LeaveGame index into it.
        if (PlayerPrefs.GetInt("GameType") == 1)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
            {
                // The count comes from playerNameTexts, so tempplayerNameTexts must be at least as
                // long as playerNameTexts.
                Array.Copy(tempplayerNameTexts, playerNameTexts, playerNameTexts.Length);
                playerNameTexts[2].enabled = false;
                playerNameTexts[3].enabled = false;
                // The array length equals the player count, so name lookups in Win and LeaveGame
                // only work for seat numbers below it.
                playerNames = new string[2];
                playerNames[0] = PlayerPrefs.GetString("player1name");
                playerNames[1] = PlayerPrefs.GetString("player2name");
                playerNameTexts[0].text = playerNames[0];
                playerNameTexts[1].text = playerNames[1];
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                playerNames = new string[4];
                playerNames[0] = PlayerPrefs.GetString("player1name");
                playerNames[1] = PlayerPrefs.GetString("player2name");
                playerNames[2] = PlayerPrefs.GetString("player3name");
                playerNames[3] = PlayerPrefs.GetString("player4name");
                playerNameTexts[0].text = playerNames[0];
                playerNameTexts[1].text = playerNames[1];
                playerNameTexts[2].text = playerNames[2];
                playerNameTexts[3].text = playerNames[3];
            }
        }
        else if (PlayerPrefs.GetInt("GameType") == 2)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
            {
                Array.Copy(tempplayerNameTexts, playerNameTexts, playerNameTexts.Length);
                playerNameTexts[2].enabled = false;
                playerNameTexts[3].enabled = false;
                playerNames = new string[2];
                playerNames[0] = PlayerPrefs.GetString("player1name");
                playerNames[1] = PlayerPrefs.GetString("player2name");
                playerNameTexts[0].text = playerNames[0];
                playerNameTexts[1].text = playerNames[1];
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 3)
            {
                // With three players the fourth name text is hidden and the first three keep their
                // Inspector order.
                playerNameTexts[3].enabled = false;
                playerNames = new string[3];
                playerNames[0] = PlayerPrefs.GetString("player1name");
                playerNames[1] = PlayerPrefs.GetString("player2name");
                playerNames[2] = PlayerPrefs.GetString("player3name");
                playerNameTexts[0].text = playerNames[0];
                playerNameTexts[1].text = playerNames[1];
                playerNameTexts[2].text = playerNames[2];
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                playerNames = new string[4];
                playerNames[0] = PlayerPrefs.GetString("player1name");
                playerNames[1] = PlayerPrefs.GetString("player2name");
                playerNames[2] = PlayerPrefs.GetString("player3name");
                playerNames[3] = PlayerPrefs.GetString("player4name");
                playerNameTexts[0].text = playerNames[0];
                playerNameTexts[1].text = playerNames[1];
                playerNameTexts[2].text = playerNames[2];
                playerNameTexts[3].text = playerNames[3];
            }
        }

        // Shows an interstitial each time this scene starts.
        AdmobManager.instance.ShowInterstitial();
    }
    void Update()
    {
        // Unity reports the Android back button as KeyCode.Escape. On other platforms this poll
        // never calls Escape.
        if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Escape();
        }
    }
    /// <summary>
    /// Opens the back confirmation only when no result, score or confirmation panel is showing.
    /// While the win panel is up it goes straight to the menu. While only the score panel or the
    /// confirmation is up it does nothing.
    /// </summary>
    public void Escape()
    {
        if (!escapePanel.activeSelf)
        {
            // The escapePanel test repeats the outer condition, so this branch really depends on
            // the score and win panels.
            if (!scorePanel.activeSelf && !escapePanel.activeSelf && !winPanel.activeSelf)
            {
                AdmobManager.instance.ShowNativeAd();
                if (PlayerPrefs.GetInt("GameType") == 1)
                {
                    // Only the message text differs by game type. No coins are deducted here.
                    escapeText.text = "Are you sure you want to go back ? You will loose 100 coins.";
                }
                else
                {
                    escapeText.text = "Are you sure you want to go back ?";
                }
                escapePanel.SetActive(true);
                SoundsManager.instance.PlayUIButtonClickSound();
                // Stops scaled time. This also freezes the waits in PlayDiceAnim and the
                // one-second Invoke of WinUI until Yes or No restores it.
                Time.timeScale = 0;
            }
            else if (winPanel.activeSelf)
            {
                ReturnBackToHome();
            }
        }
    }
    public void Yes()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before the menu loads;
        // otherwise the menu would start frozen.
        Time.timeScale = 1;
        // LoadScene completes at the end of the frame, so the ad calls below still run on this
        // frame.
        SceneManager.LoadScene("MENU");
        AdmobManager.instance.HideNativeAd();
        AdmobManager.instance.ShowInterstitial();
    }
    /// <summary>
    /// Resumes play and closes the confirmation, undoing what Escape set.
    /// </summary>
    public void No()
    {
        Time.timeScale = 1;
        escapePanel.SetActive(false);
        AdmobManager.instance.HideNativeAd();
    }
    /// <summary>
    /// diceindex is the rolled value and is 1-based. The seat is highlighted before its dice start
    /// animating.
    /// </summary>
    public void PlayDiceAnimation(int playerindex, int diceindex)
    {
        PlayerHighlighter(playerindex);
        StartCoroutine(PlayDiceAnim(playerindex, diceindex));
    }
    /// <summary>
    /// Shows each frame of diceAnimSprites for 0.05 s of scaled time, then the rolled face. For
    /// example, 8 sprites take about 0.4 s, and a roll of 3 ends on diceSprite[2]. A value of 0, or
    /// one above diceSprite.Length, throws at the final assignment. Starting a second roll for the
    /// same seat before the first ends lets both coroutines write the same renderer.
    /// </summary>
    IEnumerator PlayDiceAnim(int playerIndex, int diceIndex)
    {
        SoundsManager.instance.PlayDiceThrowSounds();
        for (int i = 0; i < diceAnimSprites.Length; i++)
        {
            dice[playerIndex].sprite = diceAnimSprites[i];
            yield return new WaitForSeconds(0.05f);
        }
        dice[playerIndex].sprite = diceSprite[diceIndex - 1];
    }
    /// <summary>
    /// Activates the given seat first and then hides every other, so exactly one highlight stays
    /// on. An index outside highlighter throws before any are hidden.
    /// </summary>
    public void PlayerHighlighter(int playerIndex)
    {
        highlighter[playerIndex].SetActive(true);
        for (int i = 0; i < highlighter.Length; i++)
        {
            if (playerIndex != i)
            {
                highlighter[i].SetActive(false);
            }
        }
    }
    public void DisablePlayerHighlighter()
    {
        for (int i = 0; i < highlighter.Length; i++)
        {
            highlighter[i].SetActive(false);
        }
    }
    /// <summary>
    /// Called once per finishing seat. The ranking is built only when the count reaches players
    /// minus one (1 of 2, 2 of 3, 3 of 4); the last seat is then derived rather than reported.
    /// Calls at other counts only record the seat and show its won text.
    /// </summary>
    public void Win(int playerIndex)
    {
        // The home button appears with the first finisher, so players can leave before the ranking
        // is built.
        if (winnerList.Count == 0)
        {
            SetActiveHomeButton();
        }

        // Repeat calls for the same seat are not filtered. Each adds another entry and shifts the
        // counts tested below.
        winnerList.Add(playerIndex);
        Debug.Log("GAME WON BY = " + playerIndex + " Player");
        playerWonText[playerIndex].enabled = true;
        playerWonText[playerIndex].text = winStatus[playerIndex];

        if (PlayerPrefs.GetInt("GameType") == 1)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
            {
                if (winnerList.Count == 1)
                {
                    winnerListParent[2].SetActive(false);
                    winnerListParent[3].SetActive(false);
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    // 100 times 2.5 is shown as 250. The loser's row below shows 0.
                    winnerListParent[0].transform.GetChild(3).GetComponent<Text>().text = (coins * 2.5f).ToString();
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    // Appends the one seat not yet listed. For example, winner 1 gives [1, 0], so
                    // row 1 names seat 0.
                    winnerList = AddRemainingNumberToList(winnerList, 2);

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(3).GetComponent<Text>().text = (coins * 0).ToString();
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;


                    // Invoke runs on scaled time, so the result panel appears after one unpaused
                    // second.
                    Invoke("WinUI", 1);
                }
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                // Example: seats finishing 2, 0, 3 fill rows 0 to 2 with 250, 100 and 50.
                // AddRemainingNumberToList then appends seat 1 for the last row, with 0.
                if (winnerList.Count == 3)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(3).GetComponent<Text>().text = (coins * 2.5f).ToString();
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(3).GetComponent<Text>().text = coins.ToString();
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[2]];
                    winnerListParent[2].transform.GetChild(3).GetComponent<Text>().text = (coins * 0.5f).ToString();
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerList = AddRemainingNumberToList(winnerList, 4);

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[3]];
                    winnerListParent[3].transform.GetChild(3).GetComponent<Text>().text = (coins * 0).ToString();
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    Invoke("WinUI", 1);
                }
            }
        }
        else if (PlayerPrefs.GetInt("GameType") == 2)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 2)
            {
                if (winnerList.Count == 1)
                {
                    winnerListParent[2].SetActive(false);
                    winnerListParent[3].SetActive(false);
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    // Game type 2 deactivates the image and coin children of every row instead of
                    // showing amounts.
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerList = AddRemainingNumberToList(winnerList, 2);

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    Invoke("WinUI", 1);
                }
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 3)
            {
                // Example with three players: finishers 1 then 2 fill rows 0 and 1, and seat 0 is
                // appended for row 2. Row 3 is hidden.
                if (winnerList.Count == 2)
                {
                    winnerListParent[3].SetActive(false);
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerList = AddRemainingNumberToList(winnerList, 3);

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[2]];
                    winnerListParent[2].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    Invoke("WinUI", 1);
                }
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                // Same four-row ranking as type 1, without coin amounts.
                if (winnerList.Count == 3)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[2]];
                    winnerListParent[2].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerList = AddRemainingNumberToList(winnerList, 4);

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[3]];
                    winnerListParent[3].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    Invoke("WinUI", 1);
                }
            }
        }
    }
    /// <summary>
    /// Builds seats 0 to limit-1, removes each seat already in winnerList, and appends the lowest
    /// remaining seat to winnerList. It reads and appends through the winnerList field but returns
    /// the winnerlist argument; every caller passes the field, so both are the same list, one entry
    /// longer. If every seat is already listed, remainder is empty and indexing it throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<int> AddRemainingNumberToList(List<int> winnerlist, int limit)
    {
        List<int> remainder = new List<int>();
        for (int i = 0; i < limit; i++)
        {
            remainder.Add(i);
        }
        for (int i = 0; i < winnerlist.Count; i++)
        {
            remainder.Remove(winnerList[i]);
        }
        winnerList.Add(remainder[0]);
        return winnerlist;
    }
    /// <summary>
    /// Returns a new list of the seats below limit that are not in winnerList, in ascending order,
    /// and leaves winnerList unchanged. For example, limit 4 with winnerList [2] gives [0, 1, 3].
    /// The result is empty once every seat has finished.
    /// </summary>
    public List<int> RemainingWinners(List<int> winnerlist, int limit)
    {
        List<int> remainder = new List<int>();
        for (int i = 0; i < limit; i++)
        {
            remainder.Add(i);
        }
        for (int i = 0; i < winnerlist.Count; i++)
        {
            remainder.Remove(winnerList[i]);
        }
        return remainder;
    }
    /// <summary>
    /// Opens the result panel with its pop-up and trophy animations, then pays coins to seat 0 in
    /// game type 1 only, based on its place in winnerList. It ends by setting gameOver and logging
    /// the final order.
    /// </summary>
    public void WinUI()
    {
        winPanel.SetActive(true);
        AnimationPopUpPanel(winChildPanel);
        SoundsManager.instance.PlayUIButtonClickSound();
        UIRectScaleAnimations(trophyImage);

        if (PlayerPrefs.GetInt("GameType") == 1)
        {
            // Only seat 0 earns coins here. With two players it must have finished first.
            if (PlayerPrefs.GetInt("NoOfPlayers") == 2 && winnerList[0] == 0)
            {
                scorePanel.SetActive(true);

                SoundsManager.instance.PlayCheerSound();
                // Adds 2 x 100 = 200 to the stored score and shows the new total.
                ScoreManager.instance.IncreaseCurrentScore(coins * 2);
                scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                if (winnerList[0] == 0)
                {
                    scorePanel.SetActive(true);

                    SoundsManager.instance.PlayCheerSound();
                    ScoreManager.instance.IncreaseCurrentScore(coins * 2);
                    scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
                }
                else if (!isLeft && winnerList[1] == 0)
                {
                    scorePanel.SetActive(true);

                    ScoreManager.instance.IncreaseCurrentScore(coins);
                    scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
                }
                else if (!isLeft && winnerList[2] == 0)
                {
                    scorePanel.SetActive(true);

                    ScoreManager.instance.IncreaseCurrentScore(coins);
                    scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
                }
            }
        }
        else
        {
            // Game type 2 never shows the score panel.
            scorePanel.SetActive(false);
        }

        gameOver = true;
        for (int i = 0; i < winnerList.Count; i++)
        {
            Debug.Log("WINNER = " + winnerList[i]);
        }
    }
    /// <summary>
    /// Spawns 13 coin images, tweens each to stopAnimRect over one second, plays the collect sound
    /// and adds 200 to the score at once, before the coins arrive.
    /// </summary>
    public void StartCoinAnim()
    {
        List<Image> tempCoins = new List<Image>();
        for (int i = 0; i < 13; i++)
        {
            // Instantiate places the coin at a random point within 60 units. SetParent with
            // worldPositionStays false then keeps those values as its local position, so coins
            // scatter within 60 units of parentRect's origin.
            Image coin = Instantiate(imagePrefab, UnityEngine.Random.insideUnitCircle * 60, imagePrefab.rectTransform.localRotation);
            coin.rectTransform.SetParent(parentRect, false);
            tempCoins.Add(coin);
        }
        for (int i = 0; i < tempCoins.Count; i++)
        {
            LeanTween.move(tempCoins[i].rectTransform, stopAnimRect.localPosition, 1f).setDestroyOnComplete(true);
        }
        SoundsManager.instance.PlayCoinCollectionSound();
        // Clearing only drops the list's references. setDestroyOnComplete makes each tween destroy
        // its coin when it finishes.
        tempCoins.Clear();
        ScoreManager.instance.IncreaseCurrentScore(200);
        scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
    }

    /// <summary>
    /// Counts score down from 200 to 0 inclusive, so it runs 201 steps. Each step shows the running
    /// total, flies a new coin from startAnimRect to stopAnimRect in 0.2 s, and waits 0.005 s of
    /// scaled time, which in practice means about one step per frame. For example, a stored 500 is
    /// shown as 500 through 700.
    /// </summary>
    IEnumerator ScoreIncreasEffect()
    {
        int currentScore = ScoreManager.instance.GetCurrentScore();
        int score = 200;

        while (score >= 0)
        {
            scoreText.text = currentScore.ToString();
            currentScore = currentScore + 1;
            Image coin = Instantiate(imagePrefab, startAnimRect.localPosition, imagePrefab.rectTransform.localRotation);
            coin.rectTransform.SetParent(parentRect, false);
            LeanTween.move(coin.rectTransform, stopAnimRect.localPosition, 0.2f);
            scorGotText.text = score.ToString();
            SoundsManager.instance.PlayCoinSound();
            yield return new WaitForSeconds(0.005f);
            score = score - 1;
        }
        // The stored score is only increased after the loop, so the shown and stored totals differ
        // while the effect runs.
        ScoreManager.instance.IncreaseCurrentScore(200);
    }

    /// <summary>
    /// Ends the match early. It sets isLeft, ranks the seats that have finished, lists the rest in
    /// seat order with child 4 shown and the reward parts hidden, and schedules WinUI. It acts only
    /// for type 1 with four players and one or two finishers, and for type 2 with three players and
    /// one finisher or four players with one or two. In all other cases it only sets isLeft.
    /// </summary>
    public void LeaveGame()
    {
        isLeft = true;
        if (PlayerPrefs.GetInt("GameType") == 1)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                if (winnerList.Count == 1)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(3).GetComponent<Text>().text = (coins * 2.5f).ToString();
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    // The three seats still playing, in seat order, not in any ranking.
                    var unfinishedSeats = RemainingWinners(winnerList, 4);

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[0]];
                    // Type 1 rows hide reward parts by disabling the Image and Text components,
                    // while type 2 rows deactivate the child objects.
                    winnerListParent[1].transform.GetChild(2).GetComponent<Image>().enabled = false;
                    winnerListParent[1].transform.GetChild(3).GetComponent<Text>().enabled = false;
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[1]];
                    winnerListParent[2].transform.GetChild(2).GetComponent<Image>().enabled = false;
                    winnerListParent[2].transform.GetChild(3).GetComponent<Text>().enabled = false;
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[2]];
                    winnerListParent[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
                    winnerListParent[3].transform.GetChild(3).GetComponent<Text>().enabled = false;
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    Invoke("WinUI", 1);
                }
                else if (winnerList.Count == 2)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(3).GetComponent<Text>().text = (coins * 2.5f).ToString();
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(3).GetComponent<Text>().text = coins.ToString();
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    // For example, finishers [3, 1] leave unfinished seats [0, 2], which go into
                    // rows 2 and 3.
                    var unfinishedSeats = RemainingWinners(winnerList, 4);

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[0]];
                    winnerListParent[2].transform.GetChild(2).GetComponent<Image>().enabled = false;
                    winnerListParent[2].transform.GetChild(3).GetComponent<Text>().enabled = false;
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[1]];
                    winnerListParent[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
                    winnerListParent[3].transform.GetChild(3).GetComponent<Text>().enabled = false;
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    Invoke("WinUI", 1);
                }
            }
        }
        else if (PlayerPrefs.GetInt("GameType") == 2)
        {
            if (PlayerPrefs.GetInt("NoOfPlayers") == 3)
            {
                if (winnerList.Count == 1)
                {
                    // With three players the fourth row is not used.
                    winnerListParent[3].SetActive(false);
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    var unfinishedSeats = RemainingWinners(winnerList, 3);

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[0]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[1]];
                    winnerListParent[2].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    Invoke("WinUI", 1);
                }
            }
            else if (PlayerPrefs.GetInt("NoOfPlayers") == 4)
            {
                if (winnerList.Count == 1)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    // For example, finisher [2] leaves [0, 1, 3] for rows 1 to 3.
                    var unfinishedSeats = RemainingWinners(winnerList, 4);

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[0]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[1]];
                    winnerListParent[2].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[2]];
                    winnerListParent[3].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    Invoke("WinUI", 1);
                }
                else if (winnerList.Count == 2)
                {
                    winnerListParent[0].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[0]];
                    winnerListParent[0].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[0].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    winnerListParent[1].transform.GetChild(1).GetComponent<Text>().text = playerNames[winnerList[1]];
                    winnerListParent[1].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[1].transform.GetChild(4).GetComponent<Text>().enabled = false;

                    var unfinishedSeats = RemainingWinners(winnerList, 4);

                    winnerListParent[2].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[0]];
                    winnerListParent[2].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[2].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    winnerListParent[3].transform.GetChild(1).GetComponent<Text>().text = playerNames[unfinishedSeats[1]];
                    winnerListParent[3].transform.GetChild(2).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(3).gameObject.SetActive(false);
                    winnerListParent[3].transform.GetChild(4).GetComponent<Text>().enabled = true;

                    Invoke("WinUI", 1);
                }
            }
        }
    }

    /// <summary>
    /// Leaves Time.timeScale unchanged. Escape calls this only while the win panel is up, and this
    /// class never pauses time in that state.
    /// </summary>
    public void ReturnBackToHome()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        SceneManager.LoadScene("MENU");
        AdmobManager.instance.ShowInterstitial();
    }
    public void SetActiveHomeButton()
    {
        homeButton.SetActive(true);
    }
    /// <summary>
    /// For "B", "G" and "Y" it rotates the board by -90, -180 or -270 degrees around z and shifts
    /// each seat's dice and indicators by the same number of quarter turns. Slot i takes the object
    /// from slot (i+3) mod 4 for "B", (i+2) mod 4 for "G" and (i+1) mod 4 for "Y". "R" and any
    /// other value leave the board and arrays as set in the Inspector.
    /// </summary>
    public void PlayerColorSelction()
    {
        switch (PlayerPrefs.GetString("PlayerColor"))
        {
            case "R":
                break;
            case "B":
                // Example for "B": dice[0] becomes tmepVirtualDice[3] and dice[1] becomes
                // tmepVirtualDice[0].
                gameBoardTransform.Rotate(new Vector3(0, 0, -90));
                virtualDice[0] = tmepVirtualDice[3];
                virtualDice[1] = tmepVirtualDice[0];
                virtualDice[2] = tmepVirtualDice[1];
                virtualDice[3] = tmepVirtualDice[2];
                Array.Copy(virtualDice, dice, virtualDice.Length);
                // tempdice takes slots 0, 2, 1, 3 of the rotated order, so its first two entries
                // are rotated seats 0 and 2, which Start copies into dice for two players. For
                // "B", tempdice[1] is tmepVirtualDice[1].
                tempdice[0] = virtualDice[0];
                tempdice[1] = virtualDice[2];
                tempdice[2] = virtualDice[1];
                tempdice[3] = virtualDice[3];
                // Each indicator moves onto the base position of the slot it now fills, so on
                // screen the positions follow the rotated seat order.
                tempVirtualIndicater[3].transform.position = indicatersBasePositions[0];
                tempVirtualIndicater[0].transform.position = indicatersBasePositions[1];
                tempVirtualIndicater[1].transform.position = indicatersBasePositions[2];
                tempVirtualIndicater[2].transform.position = indicatersBasePositions[3];
                virtualIndicater[0] = tempVirtualIndicater[3];
                virtualIndicater[1] = tempVirtualIndicater[0];
                virtualIndicater[2] = tempVirtualIndicater[1];
                virtualIndicater[3] = tempVirtualIndicater[2];
                Array.Copy(virtualIndicater, playerIndicaters, virtualIndicater.Length);
                // Same slot 1 and 2 swap as tempdice, giving the two-player indicator order.
                tempplayerIndicaters[0] = virtualIndicater[0];
                tempplayerIndicaters[1] = virtualIndicater[2];
                tempplayerIndicaters[2] = virtualIndicater[1];
                tempplayerIndicaters[3] = virtualIndicater[3];
                break;
            case "G":
                // A half turn, so each slot takes the object two places on: dice[0] becomes
                // tmepVirtualDice[2].
                gameBoardTransform.Rotate(new Vector3(0, 0, -180));
                virtualDice[0] = tmepVirtualDice[2];
                virtualDice[1] = tmepVirtualDice[3];
                virtualDice[2] = tmepVirtualDice[0];
                virtualDice[3] = tmepVirtualDice[1];
                Array.Copy(virtualDice, dice, virtualDice.Length);
                tempdice[0] = virtualDice[0];
                tempdice[1] = virtualDice[2];
                tempdice[2] = virtualDice[1];
                tempdice[3] = virtualDice[3];
                tempVirtualIndicater[2].transform.position = indicatersBasePositions[0];
                tempVirtualIndicater[3].transform.position = indicatersBasePositions[1];
                tempVirtualIndicater[0].transform.position = indicatersBasePositions[2];
                tempVirtualIndicater[1].transform.position = indicatersBasePositions[3];
                virtualIndicater[0] = tempVirtualIndicater[2];
                virtualIndicater[1] = tempVirtualIndicater[3];
                virtualIndicater[2] = tempVirtualIndicater[0];
                virtualIndicater[3] = tempVirtualIndicater[1];
                Array.Copy(virtualIndicater, playerIndicaters, virtualIndicater.Length);
                tempplayerIndicaters[0] = virtualIndicater[0];
                tempplayerIndicaters[1] = virtualIndicater[2];
                tempplayerIndicaters[2] = virtualIndicater[1];
                tempplayerIndicaters[3] = virtualIndicater[3];
                break;
            case "Y":
                // Three quarter turns, so each slot takes the next object: dice[3] becomes
                // tmepVirtualDice[0].
                gameBoardTransform.Rotate(new Vector3(0, 0, -270));
                virtualDice[0] = tmepVirtualDice[1];
                virtualDice[1] = tmepVirtualDice[2];
                virtualDice[2] = tmepVirtualDice[3];
                virtualDice[3] = tmepVirtualDice[0];
                Array.Copy(virtualDice, dice, virtualDice.Length);
                tempdice[0] = virtualDice[0];
                tempdice[1] = virtualDice[2];
                tempdice[2] = virtualDice[1];
                tempdice[3] = virtualDice[3];
                tempVirtualIndicater[1].transform.position = indicatersBasePositions[0];
                tempVirtualIndicater[2].transform.position = indicatersBasePositions[1];
                tempVirtualIndicater[3].transform.position = indicatersBasePositions[2];
                tempVirtualIndicater[0].transform.position = indicatersBasePositions[3];
                virtualIndicater[0] = tempVirtualIndicater[1];
                virtualIndicater[1] = tempVirtualIndicater[2];
                virtualIndicater[2] = tempVirtualIndicater[3];
                virtualIndicater[3] = tempVirtualIndicater[0];
                Array.Copy(virtualIndicater, playerIndicaters, virtualIndicater.Length);
                tempplayerIndicaters[0] = virtualIndicater[0];
                tempplayerIndicaters[1] = virtualIndicater[2];
                tempplayerIndicaters[2] = virtualIndicater[1];
                tempplayerIndicaters[3] = virtualIndicater[3];
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Adds 2 to each axis, snaps the rect to that size and tweens back over 1 s with an elastic
    /// ease. For example, scale (1,1,1) jumps to (3,3,3) and settles back at 1. The current scale
    /// is taken as the resting size, so a call during a running tween settles at whatever size the
    /// rect had at that moment.
    /// </summary>
    public void UIRectScaleAnimations(RectTransform rectToAnimate)
    {
        float scaleUpValue = 2;
        Vector3 enlargedScale = new Vector3(rectToAnimate.localScale.x + scaleUpValue, rectToAnimate.localScale.y + scaleUpValue, rectToAnimate.localScale.z + scaleUpValue);
        Vector3 originalScale = rectToAnimate.localScale;
        rectToAnimate.localScale = enlargedScale;
        LeanTween.scale(rectToAnimate, originalScale, 1f).setEase(LeanTweenType.easeInOutElastic);
    }
    /// <summary>
    /// Builds a legacy clip at runtime that scales x and y from 0 up to 1.1 at 0.3 s, down to 0.9
    /// at 0.4 s and to 1 at 0.5 s, leaving z alone. The legacy flag lets the clip play on an
    /// Animation component. goAnim must carry one; otherwise GetComponent returns null and AddClip
    /// throws. Each call creates and adds a new clip.
    /// </summary>
    public void AnimationPopUpPanel(GameObject goAnim)
    {
        AnimationClip clip = new AnimationClip();
        clip.legacy = true;

        Keyframe[] keyframes = new Keyframe[4];
        keyframes[0] = new Keyframe(0, 0);
        keyframes[1] = new Keyframe(0.3f, 1.1f);
        keyframes[2] = new Keyframe(0.4f, 0.9f);
        keyframes[3] = new Keyframe(0.5f, 1f);
        AnimationCurve curveScaleUp = new AnimationCurve(keyframes);

        clip.SetCurve(string.Empty, typeof(Transform), "localScale.x", curveScaleUp);
        clip.SetCurve(string.Empty, typeof(Transform), "localScale.y", curveScaleUp);

        Animation anim = goAnim.GetComponent<Animation>();
        anim.AddClip(clip, clip.name);
        anim.Play(clip.name);
    }
}
