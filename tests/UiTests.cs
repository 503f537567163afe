/*
 * Tests the scene UI through the example host: settings and audio, pause and quit, link buttons,
 * the money bank, the level HUD, vehicle purchase and the banner offset. Tests press buttons and
 * move sliders by name, send keys and call UiManager or AudioManager methods. They check results
 * in PlayerPrefs, the audio mixer's exposed values and snapshot, Time.timeScale, TMP text and
 * panel activity. Ui, Mixer, Snapshot, Text and Slider look up their objects by name on every
 * call, so each read reflects the scene loaded at that moment.
 */
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : GameTest
{
	static ClassUi Ui
	{
		get { return Find<UiManager>("UiManager").ClsUi; }
	}

	/// <summary>
	/// GetFloat's bool result is discarded, so only the out value is returned.
	/// </summary>
	static float Mixer(string name)
	{
		Find<AudioManager>("AudioManager").AM_Main.GetFloat(name, out float value);
		return value;
	}

	static string Snapshot
	{
		get { return Find<AudioManager>("AudioManager").AM_Main.snapshot.name; }
	}

	static string Text(string name)
	{
		return Find<TMP_Text>(name).text;
	}

	static float Slider(string name)
	{
		return Find<Slider>(name).value;
	}

	[Fact]
	public void SettingsAreWrittenOnFirstRunOnceMovedLiveAppliedAndLoaded()
	{
		// The first run writes CurrentPlayerPlane as 1 and leaves music at 0. The sliders move the
		// mixer live, but ControlType stays 0 in PlayerPrefs until Btn_ApplySettings writes it as
		// 1 along with the slider values.
		Host.Start(1);
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlayerPlane"));
		Assert.Equal(0, Mixer("MusicVol"));
		Run("slide Sdr_Music -20", "slide Sdr_Sfx -10", "click Btn_CnAccel");
		Assert.Equal(-20, Mixer("MusicVol"));
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Run("click Btn_ApplySettings");
		Assert.Equal(-20, PlayerPrefs.GetFloat("SdrMusicVal"));
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));

		// In scene 2, opening settings must load the saved -20 and -10 back into the slider and
		// the mixer. The accelerometer button must show pressedColor; after clicking Btn_CnBtn,
		// the buttons option shows it instead.
		UnityEngine.SceneManagement.SceneManager.LoadScene(2);
		Run("wait 0.1");
		Assert.Equal(-10, PlayerPrefs.GetFloat("SdrSfxVal"));
		Run("click Btn_Settings");
		Assert.Equal(-20, Slider("Sdr_Music"));
		Assert.Equal(-10, Mixer("SfxVol"));
		Assert.Equal(Ui.Buttons.ControlTypeButton.colors.pressedColor, Ui.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color);
		Run("slide Sdr_Music -40", "click Btn_ApplySettings");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlType"));
		Run("click Btn_CnBtn");
		Assert.Equal(Ui.Buttons.ControlTypeButton.colors.pressedColor, Ui.Buttons.ControlTypeButton.GetComponent<Image>().color);
	}

	[Fact]
	public void MuteThenRestoreBringsTheOldVolumeBackAndCancelUndoesALiveMove()
	{
		// Muting drives both mixer values to -80. Unmuting brings back -30 and -5 and leaves the
		// slider at -5.
		Host.Start(1);
		Run("wait 0.1", "slide Sdr_Music -30", "slide Sdr_Sfx -5", "click Btn_MusicOn", "click Btn_SfxOn");
		Assert.Equal(-80, Mixer("MusicVol"));
		Assert.Equal(-80, Mixer("SfxVol"));
		Run("click Btn_MusicOff", "click Btn_SfxOff");
		Assert.Equal(-30, Mixer("MusicVol"));
		Assert.Equal(-5, Slider("Sdr_Sfx"));
		Assert.Equal(-5, Mixer("SfxVol"));

		// After -30 is applied, a live move to -50 shows in the mixer, and cancel returns both
		// slider and mixer to the applied -30.
		Run("click Btn_ApplySettings", "slide Sdr_Music -50");
		Assert.Equal(-50, Mixer("MusicVol"));
		Run("click Btn_CancelSettings");
		Assert.Equal(-30, Slider("Sdr_Music"));
		Assert.Equal(-30, Mixer("MusicVol"));
	}

	[Fact]
	public void PauseResumeAndTheOKeySwitchTimeAndSnapshotAndMusicPauses()
	{
		// Pause sets timeScale to 0 and the Paused snapshot, and Resume undoes both. Each O press
		// then flips the snapshot, and FncPauseMusic stops and restarts the music source.
		Host.Start(3);
		Run("wait 0.1", "click Btn_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Paused", Snapshot);
		Run("click Btn_Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Unpaused", Snapshot);
		Run("key O", "wait 0.1");
		Assert.Equal("Paused", Snapshot);
		Run("key O", "wait 0.1");
		Assert.Equal("Unpaused", Snapshot);

		AudioSource music = Find<AudioManager>("AudioManager").AS_Music;
		Run("call AudioManager FncPauseMusic true");
		Assert.False(music.isPlaying);
		Run("call AudioManager FncPauseMusic false");
		Assert.True(music.isPlaying);
	}

	[Theory]
	[InlineData(3, "Pause")]
	[InlineData(1, "Quit")]
	public void EscapeTogglesThePausePanelInALevelAndTheQuitPanelInMenus(int scene, string panel)
	{
		// Escape opens the Pause panel in level scene 3 and the Quit panel in menu scene 1, with
		// time stopped. A second press closes the panel and sets timeScale back to 1.
		Host.Start(scene);
		Run("wait 0.1", "key Escape", "wait 0.1");
		Assert.True(GameObject.Find(panel));
		Assert.Equal(0, Time.timeScale);
		Run("key Escape", "wait 0.1");
		Assert.False(GameObject.Find(panel));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void QuitDialogOpensCancelsAndQuits()
	{
		// Opening the quit dialog stops time and No restarts it. Yes must print Application.Quit's
		// line, matched with its newline so that other text merely containing the word does not
		// count, and set the engine's quit flag.
		Host.Start(1);
		Run("wait 0.1", "click Btn_Quit");
		Assert.True(Ui.Panels.Quit.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("click Btn_QuitNo");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("Quit\n", Output);
		Run("click Btn_QuitYes");
		Assert.Contains("Quit\n", Output);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinkButtonsOpenTheirUrls()
	{
		// Each of the six buttons must open an https URL, one of them the page containing
		// "com.example.death.race".
		Host.Start(1);
		Run("wait 0.1", "click Btn_MoreGames", "click Btn_RateUs", "click Btn_PrivacyPolicy", "click HeavyTrafficRacer", "click ConvoyStrikeBazooka", "click DeathRace");
		Assert.Equal(6, Regex.Matches(Output, "OpenURL: https://").Count);
		Assert.Contains("com.example.death.race", Output);
	}

	[Fact]
	public void MoneyBankAddsToTheSavedBankAndShowsIt()
	{
		// The bank is saved before the first frame and shown as 150 when the UI starts. Adding 20
		// updates both the text and PlayerPrefs to 170.
		Host.Start(1);
		PlayerPrefs.SetInt("MoneyInBank", 150);
		Run("wait 0.1");
		Assert.Equal("150", Text("MoneyInBank"));
		Run("call UiManager FncIncreaseMoneyInBank 20");
		Assert.Equal("170", Text("MoneyInBank"));
		Assert.Equal(170, PlayerPrefs.GetInt("MoneyInBank"));
	}

	[Fact]
	public void LevelHudStartsWithTheSavedControlsAndCountsCoinsDistanceAndBattery()
	{
		// The prefs are set before the first frame, so the level starts with accelerometer
		// controls. The coins add up to 7, both on screen and in the bank. Battery 99.9 is shown
		// as "99", cut off rather than rounded.
		Host.Start(3);
		PlayerPrefs.SetInt("FirstGameRun", 1);
		PlayerPrefs.SetInt("ControlType", 1);
		Run("wait 0.1");
		Assert.True(Ui.ControlTypes.Accelerometer.activeSelf);
		Assert.False(Ui.ControlTypes.Buttons.activeSelf);
		Assert.Equal("100", Text("BatteryChargeAmount"));
		Run("call UiManager FncCoinsCollected 5", "call UiManager FncCoinsCollected 2", "call UiManager FncDistanceCovered 120", "call UiManager FncBatteryCharge 99.9");
		Assert.Equal("7", Text("MoneyCollected"));
		Assert.Equal(7, PlayerPrefs.GetInt("MoneyInBank"));
		Assert.Equal("120", Text("DistanceCovered"));
		Assert.Equal("99", Text("BatteryChargeAmount"));
	}

	[Fact]
	public void BeforeALevelStartsTheHudChangesNothing()
	{
		// In scene 1 the counters are expected to stay empty and the bank to stay at 0.
		Host.Start(1);
		Run("wait 0.1", "call UiManager FncCoinsCollected 5", "call UiManager FncDistanceCovered 120");
		Assert.Equal("", Text("MoneyCollected"));
		Assert.Equal("", Text("DistanceCovered"));
		Assert.Equal(0, PlayerPrefs.GetInt("MoneyInBank"));
	}

	[Fact]
	public void LevelCompleteShowsItsPanelAfterOneSecondThenPausesAndCallsAnInterstitial()
	{
		// The call comes at 0.1 s. At 1.0 s nothing has changed; by 1.2 s the panel is up, time is
		// stopped and an Admob interstitial has been shown.
		Host.Start(3);
		Run("wait 0.1", "call UiManager FncLevelComplete true", "wait 0.9");
		Assert.False(Ui.Panels.LevelComplete.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("interstitial shown", Output);
		Run("wait 0.2");
		Assert.True(Ui.Panels.LevelComplete.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Admob interstitial shown", Output);
		Run("call UiManager FncShowRewardedAd");
		Assert.Contains("Admob rewarded video shown", Output);
	}

	[Fact]
	public void VehicleShowsItsPriceAndLockAndIsBoughtWithEnoughInTheBank()
	{
		// Vehicle 2 costs 1000, so a bank of 1500 buys it and leaves 500. The locks then turn off
		// and the buy button is hidden.
		Host.Start(1);
		Run("wait 0.1", "call UiManager FncIncreaseMoneyInBank 1500", "call UiManager FncCheckAirplaneOwnership 2");
		Assert.Equal("1000", Text("PlayerPrice"));
		Assert.All(Ui.Images.PlayerLock, image => Assert.True(image.gameObject.activeSelf));
		Run("click Btn_BuyPlayer");
		Assert.Equal(500, PlayerPrefs.GetInt("MoneyInBank"));
		Assert.Equal("500", Text("MoneyInBank"));
		Assert.All(Ui.Images.PlayerLock, image => Assert.False(image.gameObject.activeSelf));
		Assert.False(Ui.Buttons.BuyPlayer.gameObject.activeSelf);
	}

	[Fact]
	public void AShortBankChangesNothingAndABoughtOrFreeVehicleStaysOwned()
	{
		// 999 is one short, so the click changes nothing. Vehicle 1 shows no buy button. With
		// exactly 1000 the purchase leaves 0, and moving to 3 and back to 2 keeps its lock off.
		Host.Start(1);
		Run("wait 0.1", "call UiManager FncIncreaseMoneyInBank 999", "call UiManager FncCheckAirplaneOwnership 2", "click Btn_BuyPlayer");
		Assert.Equal(999, PlayerPrefs.GetInt("MoneyInBank"));
		Assert.True(Ui.Images.PlayerLock[0].gameObject.activeSelf);

		Run("call UiManager FncCheckAirplaneOwnership 1");
		Assert.False(Ui.Buttons.BuyPlayer.gameObject.activeSelf);
		PlayerPrefs.SetInt("MoneyInBank", 1000);
		Run("call UiManager FncCheckAirplaneOwnership 2", "click Btn_BuyPlayer", "call UiManager FncCheckAirplaneOwnership 3", "call UiManager FncCheckAirplaneOwnership 2");
		Assert.Equal(0, PlayerPrefs.GetInt("MoneyInBank"));
		Assert.False(Ui.Images.PlayerLock[1].gameObject.activeSelf);
	}

	[Fact]
	public void BannerOffsetMovesTheUiOnceAndIsRestored()
	{
		// The top banner pulls the canvas's top edge in by 100. Hiding restores 0, and showing
		// twice still gives -100, not -200.
		Host.Start(1);
		RectTransform canvas = (RectTransform)Ui.Panels.Parent.transform;
		Assert.Equal(-100, canvas.offsetMax.y);
		Run("call UiManager HideBanner");
		Assert.Equal(0, canvas.offsetMax.y);
		Assert.Contains("Admob banner hidden", Output);
		Run("call UiManager ShowBanner", "call UiManager ShowBanner");
		Assert.Equal(-100, canvas.offsetMax.y);
		Assert.Contains("Admob banner shown", Output);

		// With the banner at the bottom, the bottom edge goes up by 100 only once despite two
		// calls, and the top edge stays at 0.
		Run("call UiManager FncChangeUiOffsetBasedOnBannerAd false");
		Find<UiManager>("UiManager").BannerPosition = EnumBannerPositions.Bottom;
		Run("call UiManager FncChangeUiOffsetBasedOnBannerAd true", "call UiManager FncChangeUiOffsetBasedOnBannerAd true");
		Assert.Equal(100, canvas.offsetMin.y);
		Assert.Equal(0, canvas.offsetMax.y);
	}
}
