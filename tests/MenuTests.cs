// Play in the menu, through the MENU scene as the host builds it.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    MenuHandler menu;
    DailyBonus bonus;

    /// <summary>
    /// Must run first in every test that uses menu or bonus: FirstRun builds the scene before Live
    /// looks up the components, and after any Game.Restart these fields point at the old scene,
    /// which is why later tests fetch fresh ones with Game.Live.
    /// </summary>
    void Start()
    {
        Game.FirstRun();
        menu = Game.Live<MenuHandler>();
        bonus = Game.Live<DailyBonus>();
    }

    [Fact]
    public void FirstRunOffersCoinsMusicSoundAndBonusAndTheNextRunKeepsThem()
    {
        Start();
        Assert.Equal("300", Game.Text("CoinText"));
        Assert.Equal("music on", menu.musicImage.sprite.name);
        Assert.Equal("sound on", menu.soundImage.sprite.name);
        Assert.Equal("chest open", bonus.magicChest.sprite.name);

        // Each call flips its setting once, so one call turns the default on state off.
        menu.Music();
        menu.Sound();
        bonus.ClaimBonus();
        Game.Restart();

        Assert.Equal("400", Game.Text("CoinText"));
        Assert.Equal("music off", Game.Live<MenuHandler>().musicImage.sprite.name);
        Assert.True(GameObject.FindGameObjectWithTag("bk").GetComponent<AudioSource>().mute);
        Assert.True(SoundsManager.instance.uiAudioSrc.mute);
        Assert.Equal("chest closed", Game.Live<DailyBonus>().magicChest.sprite.name);
    }

    [Fact]
    public void ClaimingTheBonusAddsCoinsAndCountsDownTheNextDay()
    {
        Start();
        // Waiting into the chest pulse before initialising again tests that a second
        // InitializeDailyBonus does not shift the pulse range.
        Game.Wait(0.15f);
        bonus.InitializeDailyBonus();
        Assert.True(bonus.button_bonusClaim.gameObject.activeSelf);
        // Opened again mid-pulse, the chest still pulses between 1 and 1.2 (the ease overshoots a little)
        float largest = 0f;
        for (int frame = 0; frame < 40; frame++)
        {
            Engine.Frame();
            // Only the peak x-scale is kept, so the check holds whatever phase the pulse is in
            // when sampling starts.
            largest = Math.Max(largest, bonus.dailyBonusRect.localScale.x);
        }
        Assert.InRange(largest, 1.19f, 1.25f);
        // The claim adds 100 to the starting 300, stores the total under "ludomainscore" and hides
        // the claim button.
        bonus.ClaimBonus();
        Assert.Equal("400", Game.Text("CoinText"));
        Assert.Equal(400, PlayerPrefs.GetInt("ludomainscore"));
        Assert.False(bonus.button_bonusClaim.gameObject.activeSelf);

        Game.Wait(1.1f);
        // The countdown starts at 24 hours, so after 1.1 s the seconds read 59 or 58, and two
        // seconds later 57 or 56; each pattern allows one tick of slack.
        Assert.Matches("^23:59:5[89]$", Game.Text("TimeRemaining"));
        Game.Wait(2f);
        Assert.Matches("^23:59:5[67]$", Game.Text("TimeRemaining"));

        // Closing and reopening the panel must resume the countdown from the stored claim time
        // instead of offering the bonus again.
        bonus.CloseBonusPanel();
        Assert.False(bonus.dailyBonusPanel.activeSelf);
        bonus.InitializeDailyBonus();
        Game.Wait(1.1f);
        Assert.StartsWith("23:59:", Game.Text("TimeRemaining"));
        Assert.False(bonus.button_bonusClaim.gameObject.activeSelf);
    }

    /// <summary>
    /// Backdates the last claim by the given span across six separate keys, year through second,
    /// using the key names as they stand; DateTime.Now makes it local time.
    /// </summary>
    static void ClaimedAgo(TimeSpan ago)
    {
        DateTime then = DateTime.Now - ago;
        PlayerPrefs.SetInt("year", then.Year); PlayerPrefs.SetInt("month", then.Month); PlayerPrefs.SetInt("day", then.Day);
        PlayerPrefs.SetInt("hour", then.Hour); PlayerPrefs.SetInt("minit", then.Minute); PlayerPrefs.SetInt("second", then.Second);
    }

    [Fact]
    public void TheBonusComesBackOnlyAfterTwentyFourHours()
    {
        Start();
        // A claim 23 hours old leaves about one hour, so no claim button and a timer reading 0:59
        // with an unpadded hour.
        ClaimedAgo(TimeSpan.FromHours(23));
        Game.Restart();
        DailyBonus later = Game.Live<DailyBonus>();
        later.InitializeDailyBonus();
        Assert.False(later.button_bonusClaim.gameObject.activeSelf);
        Game.Wait(1.1f);
        Assert.StartsWith("0:59:", Game.Text("TimeRemaining"));

        // At 25 hours the day has passed, so the button returns and the chest shows open.
        ClaimedAgo(TimeSpan.FromHours(25));
        Game.Restart();
        later = Game.Live<DailyBonus>();
        later.InitializeDailyBonus();
        Assert.True(later.button_bonusClaim.gameObject.activeSelf);
        Assert.Equal("chest open", later.magicChest.sprite.name);
    }

    [Fact]
    public void SettingsSwitchMusicSoundAndRules()
    {
        Start();
        menu.OpenSettingPanel();
        Game.Wait(0.5f);
        // With music on by default, the music button should sit at musicStopRect's position once
        // the half-second opening has settled.
        Assert.Equal(menu.musicStopRect.localPosition, menu.musicButton.transform.localPosition);

        menu.Music();
        Assert.True(GameObject.FindGameObjectWithTag("bk").GetComponent<AudioSource>().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        menu.Sound();
        // Clearing the log here lets the next Music toggle be checked for playing no "[sound]"
        // click while sound is off; this second Music call turns music back on.
        Game.Printed();
        menu.Music();
        Assert.DoesNotContain("[sound]", Game.Printed());
        Assert.Equal("sound off", menu.soundImage.sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));

        // Rules toggles: the first call shows the panel and relabels the button CLOSE, the second
        // hides it and restores RULES.
        menu.Rules();
        Assert.True(menu.panelRules.activeSelf);
        Assert.Equal("CLOSE", menu.rulesButton.GetComponentInChildren<Text>().text);
        menu.Rules();
        Assert.False(menu.panelRules.activeSelf);
        Assert.Equal("RULES", menu.rulesButton.GetComponentInChildren<Text>().text);

        menu.Info();
        Assert.True(menu.extraInfoPanel.activeSelf);
        // CloseRulesPanel also hides the extra info panel that Info opened.
        menu.CloseRulesPanel();
        Assert.False(menu.extraInfoPanel.activeSelf);

        menu.CloseSettingPanel();
        // The settings panel stays active while its close animation runs and is hidden within 0.35
        // s.
        Assert.True(menu.panelSetting.activeSelf);
        Game.Wait(0.35f);
        Assert.False(menu.panelSetting.activeSelf);
    }

    [Fact]
    public void PlayingTheComputerCostsHundredCoinsAndLoadsTheBoardASecondLater()
    {
        Start();
        Game.Printed();
        menu.WithComputer();
        menu.FourPlayer(true);
        menu.Next();
        menu._SelectBluePlayer(true);
        menu.PlayGame();
        // The 100-coin fee is taken at once (300 to 200), but the scene switch waits about a
        // second: still MENU at 0.9 s, MAIN by 1.1 s.
        Assert.Equal("200", Game.Text("CoinText"));
        Assert.Equal("100 coins will be collected", menu.scoreCollectionMainText.text);
        Game.Wait(0.9f);
        Assert.Equal("MENU", Engine.sceneName);
        Game.Wait(0.2f);
        Assert.Equal("MAIN", Engine.sceneName);
        // The human takes the first seat, the computers the rest; blue is stored as "B" and the
        // reduced score carries into the board scene.
        Assert.Equal(new[] { "You", "Computer1", "Computer2", "Computer3" }, Array.ConvertAll(UIManager.instance.playerNameTexts, t => t.text));
        Assert.Equal("B", PlayerPrefs.GetString("PlayerColor"));
        Assert.Equal(200, ScoreManager.instance.GetCurrentScore());
    }

    [Theory]
    [InlineData(100, true)]
    [InlineData(99, false)]
    public void AComputerGameNeedsAtLeastHundredCoins(int coins, bool plays)
    {
        // The boundary case: exactly 100 coins plays and leaves 0; 99 is refused, keeps all 99,
        // stays on MENU and shows the watch-video prompt with the more button.
        Game.FirstRun();
        PlayerPrefs.SetInt("ludomainscore", coins);
        // Restart so the menu reads the coin count just written.
        Game.Restart();
        MenuHandler shown = Game.Live<MenuHandler>();
        shown.WithComputer();
        shown.Next();
        shown.PlayGame();
        Game.Wait(1.2f);
        Assert.Equal(plays ? "MAIN" : "MENU", Engine.sceneName);
        Assert.Equal(plays ? 0 : 99, ScoreManager.instance.GetCurrentScore());
        if (!plays)
        {
            Assert.Equal("You don't have sufficient coins, watch video and earn 100 coin", shown.scoreCollectionMainText.text);
            Assert.True(shown.moreButton.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TogglesActOnlyWhenSwitchedOn()
    {
        Start();
        menu.FourPlayer(true);
        // The false calls stand for other toggles being switched off; they must not override the
        // choice made by the true call, so the count stays 4 and the colour stays Y.
        menu.TwoPlayer(false);
        menu.ThreePlayer(false);
        Assert.Equal(4, PlayerPrefs.GetInt("NoOfPlayers"));
        menu._SelectYellowPlayer(true);
        menu._SelectGreenPlayer(false);
        menu._SelectRedPlayer(false);
        Assert.Equal("Y", PlayerPrefs.GetString("PlayerColor"));
    }

    [Fact]
    public void LocalPlayersNameTheirSeatsAndPlayInRed()
    {
        Start();
        menu._SelectGreenPlayer(true);
        // Local play stores R whatever colour was picked before, charges no coins and loads MAIN
        // within one frame, unlike the delayed computer game.
        menu.LocalMultiplayer();
        menu.ThreeP();
        Assert.True(menu.button3p.GetComponent<Outline>().enabled);
        Assert.False(menu.button2p.GetComponent<Outline>().enabled);
        Assert.True(menu.panel3p.activeSelf);
        Assert.False(menu.panel2p.activeSelf);
        menu.input3_1.text = "Ann";
        menu.input3_2.text = "Bob";
        menu.input3_3.text = "Cy";
        menu.LocalMPlayerNext();
        Engine.Frame();

        Assert.Equal("MAIN", Engine.sceneName);
        Assert.Equal("R", PlayerPrefs.GetString("PlayerColor"));
        Assert.Equal(new[] { "Ann", "Bob", "Cy" }, new[] { UIManager.instance.playerNameTexts[0].text, UIManager.instance.playerNameTexts[1].text, UIManager.instance.playerNameTexts[2].text });
        // Only three names were entered, so the fourth seat's name text is disabled.
        Assert.False(UIManager.instance.playerNameTexts[3].enabled);
        Assert.Equal(300, ScoreManager.instance.GetCurrentScore());
    }

    [Fact]
    public void OnlineAndFriendsGamesAreComingSoon()
    {
        Start();
        menu.OnlineMultiplayer();
        Assert.True(menu.comingSoonPanel.activeSelf);
        menu.CloseComingSoonPanel();
        Assert.False(menu.comingSoonPanel.activeSelf);
        menu.PlayWithFriends();
        Assert.True(menu.comingSoonPanel.activeSelf);
        // Both entry points reuse one panel and replay its child animation, so two openings give a
        // play count of 2.
        Assert.Equal(2, menu.comingSoonPanelChild.GetComponent<Animation>().playCount);
    }

    [Fact]
    public void TheCoinPanelHasNoVideoAndARewardAddsHundredCoins()
    {
        Start();
        menu.Coin();
        Assert.True(menu.coinPanel.activeSelf);
        Assert.Equal("There is no video available at this time", menu.textAds.text);
        Assert.False(menu.adsButton.interactable);

        Game.Printed();
        menu.WatchVideoAd();
        bool online = Application.internetReachability != NetworkReachability.NotReachable;
        // Which native call WatchVideoAd makes depends on network reachability, so the expected
        // log line is chosen the same way; watching alone changes no coins.
        Assert.Contains(online ? "onShowVideo()" : "onShowAd()", Game.Printed());
        Assert.Equal(300, ScoreManager.instance.GetCurrentScore());

        int before = ScoreManager.instance.GetCurrentScore();
        menu.RewardLudoUser();
        Assert.Equal(before + 100, ScoreManager.instance.GetCurrentScore());
        Assert.Equal((before + 100).ToString(), Game.Text("CoinText"));
        Assert.True(menu.rewardPanel.activeSelf);
        // A reward spawns 13 children beside the one already under the parent, and they are
        // removed within 1.1 s.
        Assert.Equal(1 + 13, menu.rewardParentPanel.childCount);
        Game.Wait(1.1f);
        Assert.Equal(1, menu.rewardParentPanel.childCount);

        menu.VideoSkipped();
        // Skipping shows a different no-video message from the one the coin panel opened with.
        Assert.Equal("There is no video loaded at this time", menu.textAds.text);
    }

    [Fact]
    public void ShareRateAndLikeCallTheAndroidSide()
    {
        Start();
        Game.Printed();
        menu.ShareGame();
        menu.RateGame();
        menu.Like();
        OSHookBridge.shareIntent("Play Ludo");
        // Order matters: the share call, its button click sound, then onRate twice because
        // RateGame and Like make the same call, then the direct bridge call with its argument.
        Assert.Equal(new[]
        {
            "[android] com.velbedex.classiclugame.KingsLu.onShare()",
            "[sound] button",
            "[android] com.velbedex.classiclugame.KingsLu.onRate()",
            "[android] com.velbedex.classiclugame.KingsLu.onRate()",
            "[android] com.kaypee.oshook.Bridge.shareIntent(Play Ludo)",
        }, Game.Printed().TrimEnd().Split(Environment.NewLine));
    }

    [Fact]
    public void BackClosesPanelsAndTheBackKeyAsksTheDeviceToExit()
    {
        Start();
        menu.OpenSettingPanel();
        menu.OnlineMultiplayer();
        // One Escape closes the coming-soon panel at once and starts closing settings, which
        // finishes within 0.35 s.
        Engine.PressKey(KeyCode.Escape);
        Assert.False(menu.comingSoonPanel.activeSelf);
        Game.Wait(0.35f);
        Assert.False(menu.panelSetting.activeSelf);

        Game.Printed();
        // With no panel open, Escape goes to the native exit hook.
        Engine.PressKey(KeyCode.Escape);
        Assert.Contains("[android] com.velbedex.classiclugame.KingsLu.onExit()", Game.Printed());

        menu.escapePanel.SetActive(true);
        menu.No();
        Assert.False(menu.escapePanel.activeSelf);
        bool quit = false;
        Action quitting = () => quit = true;
        // Yes is checked through Application.quitting, and the handler is removed right after so
        // it does not carry into other tests.
        Application.quitting += quitting;
        menu.Yes();
        Application.quitting -= quitting;
        Assert.True(quit);
    }
}
