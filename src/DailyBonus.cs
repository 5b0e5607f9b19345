using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chest panel stores the last claim time as six separate PlayerPrefs ints. If the "year" key
/// is present, a claim has happened.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    public Text text_timeRemaining;
    public Text text_Claiming;
    public Button button_bonusClaim;
    public Button close_Button;
    public GameObject dailyBonusPanel;
    public RectTransform dailyBonusRect;

    //Bonus animation
    [Header("Bonus Effect Elements")]
    public Text scoreText;                 //UI Element For Score Text
    public Image imagePrefab;              //Image Prefab to create the reward item
    public RectTransform startAnimRect;             //the point the coin will appear
    public RectTransform rewardParentPanel;         //Parent UI Panel for the instantiating the reward Images
    public RectTransform stopAnimRect;              //the point the coin will  stop before incrementing in panel
    public Text rewardCoinText;                     // Center panel showing the number of coin
    public Image magicChest;                        //Chest that open when clicked time counter
    public Sprite chestOpenSprite, chestCloseSprite;

    //time couter
    private int hourRemain = 24, minitRemain = 59, secondRemain = 59;
    private bool showTimeCounter;
    private float deltaTimer;

    void Awake()
    {
        dailyBonusPanel.SetActive(false);                           //Keeps Daily Panel Inactive at first

        // Without a stored year the player has never claimed, so the bonus is offered straight
        // away.
        if (PlayerPrefs.HasKey("year"))                             //If player has last claim date
            CheckIfEligibleForBonus();                              //Check if it's eligible to claim bonus
        else
            EligibleForBonus();                                     //First time claiming bonus
    }

    void Update()
    {
        if (showTimeCounter)                                        //Time Remain for next claim
        {
            // Frame time builds up in deltaTimer. Once it passes 1, the text is shown and then the
            // count steps down one second.
            if (deltaTimer > 1)                                     //Updates every second
            {
               text_timeRemaining.text = hourRemain.ToString() + ":" + minitRemain.ToString() + ":" + secondRemain.ToString();

                // Seconds borrow from minutes and minutes from hours, so 1:0:0 becomes 0:59:59. At
                // 0:0:0 the bonus is offered instead of a decrement.
                if (secondRemain == 0)                              //For time counter
                {
                    if (minitRemain == 0)
                    {
                        if (hourRemain == 0)                        //Time is over for next claim
                            EligibleForBonus();
                        else
                            hourRemain--;

                        minitRemain = 59;
                    }
                    else
                        minitRemain--;

                    secondRemain = 59;
                }
                else
                    secondRemain--;

                deltaTimer = 0;                                 //Reset the timer
            }

            deltaTimer += Time.deltaTime;
        }
    }

    //Called when player claim bonus without time counter
    private void EligibleForBonus()
    {
        Debug.Log("Welcome back, here's a prize for you!");
        showTimeCounter = false;                                    //Nothing to count down until the next claim
        UIRectScaleAnimations(dailyBonusRect);
        magicChest.sprite = chestOpenSprite;
        text_Claiming.gameObject.SetActive(true);
        button_bonusClaim.gameObject.SetActive(true);
        text_timeRemaining.gameObject.SetActive(false);
    }

    //Eligible for bonus or not
    private void CheckIfEligibleForBonus()
    {
        System.DateTime current = System.DateTime.Now;
        System.DateTime previousDate = System.Convert.ToDateTime(GetPreviousBonusDate());
        System.TimeSpan diff = current - previousDate;

        // TotalHours spans whole days, so any gap over 24 hours qualifies. Otherwise the remainder
        // is 23:59:59 minus the elapsed fields. For example, 2h 10m 5s elapsed gives 21:49:54.
        if (diff.TotalHours > 24)                                   //difference is more than 24 then it's eligible for bonus
            EligibleForBonus();
        else
            SetTimeCounter(23 - diff.Hours, 59 - diff.Minutes, 59 - diff.Seconds);
    }

    //Store the values of year, month, day, hour, minit, second as previous date
    private void SetPreviousBonusDate()
    {
        System.DateTime now = System.DateTime.Now;

        PlayerPrefs.SetInt("year", now.Year);           PlayerPrefs.SetInt("month", now.Month);     PlayerPrefs.SetInt("day", now.Day);
        PlayerPrefs.SetInt("hour", now.Hour);           PlayerPrefs.SetInt("minit", now.Minute);    PlayerPrefs.SetInt("second", now.Second);
    }

    //Returns year(int), month(int), day(int), hour(int), minit(int), second(int)
    private System.DateTime GetPreviousBonusDate()
    {
        int year = PlayerPrefs.GetInt("year");          int month = PlayerPrefs.GetInt("month");      int day = PlayerPrefs.GetInt("day");
        int hour = PlayerPrefs.GetInt("hour");          int minit = PlayerPrefs.GetInt("minit");      int second = PlayerPrefs.GetInt("second");

        // Callers check HasKey("year") first. With absent keys, GetInt returns zeros and this
        // constructor would throw.
        return new System.DateTime(year, month, day, hour, minit, second);
    }

    //When time counter after claim, shows the remaining time till next claim
    private void SetTimeCounter(int hourLast, int minitLast, int secondLast)
    {
        hourRemain = hourLast;
        minitRemain = minitLast;
        secondRemain = secondLast;

        // The countdown in Update runs only while this flag is set.
        showTimeCounter = true;
        text_timeRemaining.gameObject.SetActive(true);
    }

    //Called when player click claim button
    public void ClaimBonus()
    {
        // The date is saved before StartCoinAnim, so its eligibility check sees a fresh claim and
        // starts the counter near 23:59:59.
        SetPreviousBonusDate();
        // Re-enabled at the end of StartCoinAnim.
        close_Button.interactable = false;
        button_bonusClaim.gameObject.SetActive(false);
        text_Claiming.gameObject.SetActive(false);
        Debug.Log("Congats you got 100 coins");
        StartCoinAnim();
        // Stops the looping scale pulse started by EligibleForBonus.
        LeanTween.pause(dailyBonusRect.gameObject);
    }

    //Close the panel
    public void CloseBonusPanel()
    {
        // Reopening recomputes the countdown from the stored date, so nothing is lost by stopping
        // it here.
        showTimeCounter = false;                                        //Stop the timer whenever panel is closed
        dailyBonusPanel.SetActive(false);
    }

    //Open the panel when tapping on the chest image
    public void InitializeDailyBonus()
    {
        dailyBonusPanel.SetActive(true);
        // Hidden first. EligibleForBonus shows them again only when the bonus is due.
        button_bonusClaim.gameObject.SetActive(false);
        text_Claiming.gameObject.SetActive(false);

        if (PlayerPrefs.HasKey("year"))                 //Same as awake()
            CheckIfEligibleForBonus();
        else
            EligibleForBonus();
    }

    public void StartCoinAnim()
    {
        List<Image> rewardList = new List<Image>();

        // Spawns 13 coin images within 60 units of the origin. Each is destroyed when its tween
        // reaches stopAnimRect.
        for (int i = 0; i < 13; i++)
        {
            Image img = Instantiate(imagePrefab, Random.insideUnitCircle * 60, imagePrefab.rectTransform.localRotation);
            img.rectTransform.SetParent(rewardParentPanel, false);
            rewardList.Add(img);
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            //the destination offset that the image will go....
            LeanTween.move(rewardList[i].rectTransform, stopAnimRect.localPosition, 1)
                .setDestroyOnComplete(true);
        }

        SoundsManager.instance.PlayCoinCollectionSound();
        // Clearing the list leaves the images and their tweens running.
        rewardList.Clear();
        // The 100 coins are granted at once, not when the animation ends.
        ScoreManager.instance.IncreaseCurrentScore(100);               //To update the player score in shop
        CheckIfEligibleForBonus();
        scoreText.text = ScoreManager.instance.GetCurrentScore().ToString();
        magicChest.sprite = chestCloseSprite;
        close_Button.interactable = true;
    }

    /// <summary>
    /// Counts 100 down to 0 inclusive, which is 101 steps with one coin image each, then grants 100
    /// coins. Each wait lasts at least a frame.
    /// </summary>
    IEnumerator ScoreIncreasEffect()
    {
        int currScore = ScoreManager.instance.GetCurrentScore();
        int coinReward = 100;

        while (coinReward >= 0)
        {
            scoreText.text = currScore.ToString();
            currScore += 1;

            //Animate
            Image coinImg = Instantiate(imagePrefab, startAnimRect.localPosition, imagePrefab.rectTransform.localRotation);
            coinImg.rectTransform.SetParent(rewardParentPanel, false);
            LeanTween.move(coinImg.rectTransform, stopAnimRect.localPosition, 0.2f);

            //Center Panel
            rewardCoinText.text = coinReward.ToString();
            SoundsManager.instance.PlayCoinSound();

            coinReward -= 1;                                                            //Decrese from 100 to 0

            yield return new WaitForSeconds(0.005f);
        }

        ScoreManager.instance.IncreaseCurrentScore(100);                                //To update the player score in shop
        CheckIfEligibleForBonus();
        close_Button.interactable = true;
    }
    
	public void UIRectScaleAnimations(RectTransform rectToAnimate)
	{
		float animateAmount = 0.2f;

		// A pulse paused mid-way, or still running, is dropped and the rect rests at scale 1 first
		LeanTween.cancel (rectToAnimate.gameObject);
		rectToAnimate.localScale = Vector3.one;
		
		Vector3 finalScale = new Vector3 (rectToAnimate.localScale.x + animateAmount, rectToAnimate.localScale.y + animateAmount, rectToAnimate.localScale.z + animateAmount);

		// Grows each axis by 0.2 over 0.3 s and loops forever (count -1) until paused. For
		// example, scale 1 pulses to 1.2.
		LeanTween.scale (rectToAnimate,	finalScale, 0.3f).setEase (LeanTweenType.easeInOutBack).setLoopCount (-1);
	}
}
