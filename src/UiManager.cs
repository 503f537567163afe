/*
 * Runs the menus and HUD as a singleton. It keeps settings, money and vehicle ownership in
 * PlayerPrefs, dispatches button and slider events by the sender's GameObject name, and forwards
 * audio and ad requests to the AudioManager and AdsManager singletons. Start seeds defaults on the
 * first run and shows the stored balance. In scenes past build index 2 it starts the level, which
 * sets ScManager.IsLevelStarted so the coin, distance and battery methods start updating. Awake
 * records the parent panel's size so the banner code can restore it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MEC;

public class UiManager : GenericSingleton<UiManager>
{
	public ClassUi ClsUi;
	/// <summary>
	/// These hold the slider values saved by the mute buttons, for the matching Off button to
	/// restore. Both start at 0.
	/// </summary>
	private float tempMusicVol;
	private float tempSfxVol;
	/// <summary>
	/// Holds the control type picked in Settings. It reaches PlayerPrefs only when the settings are
	/// applied.
	/// </summary>
	private int currentControlType;
	private int coinsCollected;
	private int distanceCovered;
	private float batteryCharge;
	/// <summary>
	/// This is a 1-based vehicle id, and its price is airplanePrices[curPlayerId - 1]. With four
	/// prices, valid ids are 1 to 4.
	/// </summary>
	private int curPlayerId;
	private float[] airplanePrices = { Values.Airplane1Price, Values.Airplane2Price, Values.Airplane3Price, Values.Airplane4Price };

	void Awake()
	{
		// This must run before any banner change so sizeDelta is captured in its original state.
		StoreOrgDeltaSize ();
	}

	void Start()
	{
		FirstGameRun ();
		// Passing the default amount of 0 only refreshes every money text with the stored balance.
		FncIncreaseMoneyInBank ();
		if(SceneManager.GetActiveScene().buildIndex>2)
		{
			LevelStart ();
		}
	}

	void Update()
	{
		CheckForShortkeys ();
		TestCodeUpdate ();
	}

	void FirstGameRun()
	{
		// GetInt returns 0 for a missing key, so this branch runs only until the flag is first
		// written.
		if( PlayerPrefs.GetInt("FirstGameRun") == 0)
		{
			PlayerPrefs.SetInt("FirstGameRun",1);

			// The defaults go onto the sliders first so the save stores them and pushes them to
			// the mixer.
			ResetUiToDefaultSettings();
			SaveCurrentSettingsInPrefs();

			PlayerPrefs.SetInt("CurrentPlayerPlane", 1);
			// This is written after the save, which stored currentControlType, so buttons end up
			// as the saved control type.
			PlayerPrefs.SetInt("ControlType", Values.ControlTypeButtons);
			
		}
	}

	void CheckForShortkeys()
	{
		Quitting ();
	}

	void Quitting()
	{
		// In scenes past build index 2, Escape toggles the pause panel. Elsewhere it toggles the
		// quit panel.
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			if(SceneManager.GetActiveScene().buildIndex>2)
			{
				PauseGame();
			}
			else
			{
				ExitGame();
			}

		}
	}

	void PauseGame()
	{
		// The panel's current visibility decides the direction, which keeps panel and timeScale in
		// step.
		if(ClsUi.Panels.Pause.activeInHierarchy)
		{
			ClsUi.Panels.Pause.SetActive(false);
			FncPauseGame(false);
		}
		else
		{
			ClsUi.Panels.Pause.SetActive(true);
			FncPauseGame(true);
		}
	}

	void ExitGame()
	{
		if(ClsUi.Panels.Quit.activeInHierarchy)
		{
			ClsUi.Panels.Quit.SetActive(false);
			FncPauseGame(false);
		}
		else
		{
			ClsUi.Panels.Quit.SetActive(true);
			FncPauseGame(true);
		}
	}

	/// <summary>
	/// timeScale is set before AudioManager is told, because it also tests timeScale == 0. In the
	/// other order, a resume would still see 0 and keep the paused snapshot.
	/// </summary>
	public void FncPauseGame(bool isGamePaused)
	{
		if(isGamePaused)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
		GenericSingleton<AudioManager>.Instance.FncGamePaused(isGamePaused);
	}

	public void FncLevelComplete(bool isLvlPassed)
	{
		// The level-complete panel and the pause come after a one-second wait, whatever
		// isLvlPassed is.
		Timing.RunCoroutine (DelayPauseGame (true));
	}

	public void FncIncreaseMoneyInBank(int amount = 0)
	{
		// amount may be negative, as BuyPlayer passes -price. For example, a balance of 500 with
		// -300 stores 200, and every MoneyInBank text then re-reads it.
		int tempMoneyInBank = PlayerPrefs.GetInt ("MoneyInBank");
		PlayerPrefs.SetInt ("MoneyInBank", (tempMoneyInBank + amount));
		for (int i = 0; i < ClsUi.Texts.MoneyInBank.Length; i++) 
		{
			ClsUi.Texts.MoneyInBank [i].text = PlayerPrefs.GetInt ("MoneyInBank").ToString ();		
		}
	}

	public void FncBtnPress(Transform btn)
	{
		// A button's GameObject name must match its case exactly. Any other name falls to default
		// and does nothing.
		switch (btn.name)
		{
		//Main Menu Buttons
		case "Btn_StartGame":
			break;
		case "Btn_NextPlane":
			break;	
		case "Btn_PrevPlane":
			break;			
		case "Btn_BuyPlayer":
			BuyPlayer ();
			break;
		case "Btn_Settings":
			ResetUiToLastSettings ();
			break;
		case "Btn_MusicOn":
			// The On buttons mute. Each saves the slider value, sets -80 and sends it to the
			// mixer, and the matching Off button restores the saved value.
			tempMusicVol = ClsUi.Sliders.Music.value;
			ClsUi.Sliders.Music.value = -80;
			GenericSingleton<AudioManager>.Instance.FncChangeMusicVolume(ClsUi.Sliders.Music.value);
			break;
		case "Btn_MusicOff":
			ClsUi.Sliders.Music.value = tempMusicVol;
			GenericSingleton<AudioManager>.Instance.FncChangeMusicVolume(ClsUi.Sliders.Music.value);
			break;
		case "Btn_SfxOn":
			tempSfxVol = ClsUi.Sliders.Sfx.value;
			ClsUi.Sliders.Sfx.value = -80;
			GenericSingleton<AudioManager>.Instance.FncChangeSfxVolume(ClsUi.Sliders.Sfx.value);
			break;
		case "Btn_SfxOff":
			ClsUi.Sliders.Sfx.value = tempSfxVol;
			GenericSingleton<AudioManager>.Instance.FncChangeSfxVolume(ClsUi.Sliders.Sfx.value);
			break;
		case "Btn_CnBtn":
			currentControlType = Values.ControlTypeButtons;
			// The pressed sprite and color mark the chosen type. Only currentControlType changes
			// here, and nothing is saved until Apply.
			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeButton.spriteState.pressedSprite;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeAccelerometer.spriteState.highlightedSprite;

			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.pressedColor;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.normalColor;
			break;
		case "Btn_CnAccel":
			currentControlType = Values.ControlTypeAccelerometer;
			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeButton.spriteState.highlightedSprite;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeAccelerometer.spriteState.pressedSprite;

			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.normalColor;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.pressedColor;
			break;

		case "Btn_ApplySettings":
			// Apply saves the current UI to PlayerPrefs. Cancel reloads the UI from PlayerPrefs,
			// undoing unsaved changes.
			ApplySettings(true);
			break;
		case "Btn_CancelSettings":
			ApplySettings(false);
			break;
		
		case "Btn_Pause":
			FncPauseGame (true);
			break;
		case "Btn_Resume":
			FncPauseGame (false);
			break;
		
				
		case "Btn_Quit":
			// This toggles the quit panel as Escape does outside gameplay. Btn_QuitNo only resumes
			// time and audio through FncPauseGame.
			ExitGame();
			break;
		case "Btn_QuitYes":
			Application.Quit();
			break;
		case "Btn_QuitNo":
			FncPauseGame (false);
			break;
		
		case "Btn_MoreGames":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
			break;
		case "Btn_RateUs":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.highway.racing.car");
			break;
		case "Btn_Facebook":
			break;
		case "Btn_PrivacyPolicy":
			Application.OpenURL("https://apps.example/privacy-policy");
			break;

		case "HeavyTrafficRacer":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.heavy.traffic.racer");
			break;
		case "ConvoyStrikeBazooka":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.convoy.strike.bazooka");
			break;
		case "DeathRace":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.death.race");
			break;		

		default:
			break;
		}
	}

	public void FncSdrInput(Slider sdr)
	{
		// Sliders are also dispatched by name. Moving one changes the mixer at once, but
		// PlayerPrefs changes only on Apply.
		switch (sdr.name)
		{
		case "Sdr_Music":
			GenericSingleton<AudioManager>.Instance.FncChangeMusicVolume(sdr.value);
			break;
		case "Sdr_Sfx":
			GenericSingleton<AudioManager>.Instance.FncChangeSfxVolume(sdr.value);
			break;			

		default:
			break;
		}
	}

	public void FncEnableDisableGos(ClassGoEnableDisable clsGos)
	{
		// The lists run in order: hide, show, destroy. An object in several lists ends in the
		// state of the last step that touches it, and Destroy takes effect at the end of the
		// frame.
		for (int i = 0; i < clsGos.GosToHide.Length ; i++)
		{
			clsGos.GosToHide[i].SetActive(false);
		}
		for (int i = 0; i < clsGos.GosToShow.Length ; i++)
		{
			clsGos.GosToShow[i].SetActive(true);
		}
		for (int i = 0; i < clsGos.GosToDestroy.Length ; i++)
		{
			Destroy(clsGos.GosToDestroy[i]);
		}
	}

	void ApplySettings(bool isApply)
	{
		if(isApply)
		{
			SaveCurrentSettingsInPrefs();
		}
		else
		{
			ResetUiToLastSettings();
		}
	}

	void SaveCurrentSettingsInPrefs()
	{
		// The same slider values that are saved are sent to the mixer, so the audio matches what
		// is stored.
		PlayerPrefs.SetFloat("SdrMusicVal", ClsUi.Sliders.Music.value);
		PlayerPrefs.SetFloat("SdrSfxVal", ClsUi.Sliders.Sfx.value);
		PlayerPrefs.SetInt("ControlType", currentControlType);

		GenericSingleton<AudioManager>.Instance.FncChangeMusicVolume(ClsUi.Sliders.Music.value);
		GenericSingleton<AudioManager>.Instance.FncChangeSfxVolume(ClsUi.Sliders.Sfx.value);
	}

	void ResetUiToLastSettings()
	{
		// GetFloat returns 0 for a missing key, so an unsaved volume takes the else branch.
		if(PlayerPrefs.GetFloat("SdrMusicVal") > 0)
			ClsUi.Buttons.MusicOn.gameObject.SetActive(true);
		else
			ClsUi.Buttons.MusicOff.gameObject.SetActive(false);
		
		if(PlayerPrefs.GetFloat("SdrSfxVal") > 0)
			ClsUi.Buttons.SoundOn.gameObject.SetActive(true);
		else
			ClsUi.Buttons.SoundOff.gameObject.SetActive(false);

		// The sliders are loaded from PlayerPrefs and the mixer is fed from the sliders at the
		// end, so Cancel also reverts the live audio.
		ClsUi.Sliders.Music.value = PlayerPrefs.GetFloat("SdrMusicVal");
		ClsUi.Sliders.Sfx.value = PlayerPrefs.GetFloat("SdrSfxVal");

		// The field follows the saved type shown here, so Apply saves it back unchanged.
		currentControlType = PlayerPrefs.GetInt("ControlType");
		if(currentControlType == Values.ControlTypeButtons)
		{
			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeButton.spriteState.pressedSprite;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeAccelerometer.spriteState.highlightedSprite;

			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.pressedColor;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.normalColor;
		}
		else
		{
			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeButton.spriteState.highlightedSprite;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().sprite = ClsUi.Buttons.ControlTypeAccelerometer.spriteState.pressedSprite;

			ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.normalColor;
			ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.pressedColor;
		}

		GenericSingleton<AudioManager>.Instance.FncChangeMusicVolume(ClsUi.Sliders.Music.value);
		GenericSingleton<AudioManager>.Instance.FncChangeSfxVolume(ClsUi.Sliders.Sfx.value);
	}

	void ResetUiToDefaultSettings()
	{
		// Both sliders at 0 is the level the first-run save then stores and sends to the mixer.
		ClsUi.Sliders.Music.value = 0;
		ClsUi.Sliders.Sfx.value = 0;
		ClsUi.Buttons.ControlTypeButton.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.pressedColor;
		ClsUi.Buttons.ControlTypeAccelerometer.GetComponent<Image>().color = ClsUi.Buttons.ControlTypeButton.colors.normalColor;
	}

	public void FncCoinsCollected(int amt)
	{
		// Coins count only while IsLevelStarted holds, and each call adds to both the level total
		// and the saved bank. For example, three calls of 5 show 15 and add 15 to MoneyInBank.
		if(GenericSingleton<ScManager>.Instance.IsLevelStarted)
		{
			coinsCollected += amt;
			PlayerPrefs.SetInt ("MoneyInBank", (PlayerPrefs.GetInt ("MoneyInBank")+amt));
			for (int i = 0; i < ClsUi.Texts.MoneyCollected.Length; i++) 
			{
				ClsUi.Texts.MoneyCollected [i].text = coinsCollected.ToString ();		
			}
		}
	}

	public void FncDistanceCovered(int dis)
	{
		if(GenericSingleton<ScManager>.Instance.IsLevelStarted)
		{
			// Distance replaces the shown value rather than adding to it.
			distanceCovered = dis;
			for (int i = 0; i < ClsUi.Texts.DistanceCovered.Length; i++) 
			{
				ClsUi.Texts.DistanceCovered [i].text = distanceCovered.ToString ();		
			}
		}
	}

	public void FncBatteryCharge(float chg)
	{
		if(GenericSingleton<ScManager>.Instance.IsLevelStarted)
		{
			batteryCharge = chg;
			for (int i = 0; i < ClsUi.Texts.BatteryChargeAmount.Length; i++) 
			{
				// The cast truncates, so 99.7 shows as 99.
				ClsUi.Texts.BatteryChargeAmount [i].text = ((int)batteryCharge).ToString();		
			}
		}
	}

	/// <summary>
	/// curPlayerId must already be set, to 1 to 4. The ownership key is built from it, for example
	/// AirPlane2_Owned.
	/// </summary>
	bool IsPlayerAirplaneOwned()
	{
		// A vehicle with a price of 0 is owned from the start; the others once bought.
		return airplanePrices[curPlayerId - 1] == 0 || PlayerPrefs.GetInt("AirPlane" + curPlayerId + "_Owned") == 1;
	}


	public void FncCheckAirplaneOwnership(int airplaneId)
	{	
		// The id is stored first because IsPlayerAirplaneOwned reads the field. Lock images and
		// the buy button show only for an unowned vehicle, and id 3 shows airplanePrices[2].
		curPlayerId = airplaneId;
		bool isOwned = IsPlayerAirplaneOwned();
		for (int i = 0; i < ClsUi.Images.PlayerLock.Length; i++) 
		{
			ClsUi.Images.PlayerLock [i].gameObject.SetActive(!isOwned);
		}
		ClsUi.Buttons.BuyPlayer.gameObject.SetActive(!isOwned);
		ClsUi.Texts.PlayerPrice.text = airplanePrices[curPlayerId - 1].ToString();
	}

	void BuyPlayer()
	{
		// An owned vehicle returns early, so buying cannot charge twice.
		if(IsPlayerAirplaneOwned())
		{
			return;
		}
		// The cast drops any fraction of the price. For example, a bank of 1000 and a price of 750
		// leave 250, set the owned key and refresh the lock UI.
		int price = (int)airplanePrices[curPlayerId - 1];
		if(PlayerPrefs.GetInt ("MoneyInBank") >= price)
		{
			FncIncreaseMoneyInBank (-price);
			PlayerPrefs.SetInt("AirPlane" + curPlayerId + "_Owned", 1);
			FncCheckAirplaneOwnership (curPlayerId);
		}
		else
		{
			FncDontHaveEnoughMoney ();
		}
	}

	public void FncDontHaveEnoughMoney()
	{
		
	}

	void LevelStart()
	{
		// IsLevelStarted is set first because the three HUD calls below do nothing while it is
		// false. They then show 0 coins, 0 distance and 100 charge.
		GenericSingleton<ScManager>.Instance.IsLevelStarted = true;
		FncCoinsCollected (0);
		FncDistanceCovered (0);
		FncBatteryCharge (100);
		// This reads the saved ControlType, not currentControlType, so only applied settings take
		// effect here.
		if(PlayerPrefs.GetInt("ControlType") == Values.ControlTypeButtons)		//Buttons (default)
		{
			ClsUi.ControlTypes.Buttons.SetActive(true);
			ClsUi.ControlTypes.Accelerometer.SetActive(false);
		}
		else
		{
			ClsUi.ControlTypes.Buttons.SetActive(false);
			ClsUi.ControlTypes.Accelerometer.SetActive(true);
		}
	}

	IEnumerator<float> DelayPauseGame(bool isPaused)
	{
		// The one-second wait comes before timeScale is set to 0. The interstitial is requested
		// after the pause.
		yield return Timing.WaitForSeconds (1f);
		ClsUi.Panels.LevelComplete.SetActive(true);
		FncPauseGame(isPaused);
		FncShowInterstitialAd ();
	}

	public void FncShowInterstitialAd()
	{
		MyDebug.Log ("ShowInterstitialAd()");
		GenericSingleton<AdsManager>.Instance.FncCallInterstitial();
	}
	public void FncShowRewardedAd()
	{
		GenericSingleton<AdsManager>.Instance.FncCallRewardedAd();
	}

	private float timerTest;
	void CustomTimer()
	{
		if (timerTest > 0)
		{
			timerTest -= Time.deltaTime;
			if (timerTest <= 0)
			{
				timerTest = 0;
			}
		}
	}


	#region Banner Related Code
	private RectTransform _rtParent;
	public EnumBannerPositions BannerPosition;
	private Vector2 orgSizeDelta;
	/// <summary>
	/// Caches the parent panel's RectTransform on first use. Unity's null test fetches it again if
	/// the cached component has been destroyed.
	/// </summary>
	private RectTransform rtParent
	{
		get
		{
			if(_rtParent==null)
			{
				_rtParent = ClsUi.Panels.Parent.GetComponent<RectTransform>();
			}
			return _rtParent;
		}
	}

	void StoreOrgDeltaSize()
	{
		orgSizeDelta = rtParent.sizeDelta;
	}

	/// <summary>
	/// With a banner on, Top lowers offsetMax.y by 100 and Bottom raises offsetMin.y by 100. The
	/// guards stop repeat shifts: from 0 one call gives -100, and the next call fails the &gt;= 0
	/// test. With the banner off, both offsets go to zero and sizeDelta returns to the value
	/// recorded in Awake.
	/// </summary>
	public void FncChangeUiOffsetBasedOnBannerAd(bool isBannerAdOn)
	{
		if(isBannerAdOn)
		{
			if(BannerPosition == EnumBannerPositions.Top)
			{
				if(rtParent.offsetMax.y >= 0)
				{
					rtParent.offsetMax = new Vector2(rtParent.offsetMax.x, (rtParent.offsetMax.y -100));
				}
			}
			else if(BannerPosition == EnumBannerPositions.Bottom)
			{
				if(rtParent.offsetMin.y <= 0)
				{
					rtParent.offsetMin = new Vector2(rtParent.offsetMin.x, (rtParent.offsetMin.y +100));
				}
			}
		}
		else
		{
			rtParent.offsetMax = new Vector2(0, 0);
			rtParent.offsetMin = new Vector2(0, 0);

			rtParent.sizeDelta = orgSizeDelta;
		}
	}

	#endregion

	#region Test Code
	void TestCodeStart()
	{
		
	}

	void TestCodeUpdate()
	{
		
	}
	#endregion

	/// <summary>
	/// Both banner calls only forward to the AdsManager singleton.
	/// </summary>
	public void ShowBanner()
	{
		GenericSingleton<AdsManager>.Instance.FncShowBanner();
	}

	public void HideBanner()
	{
		GenericSingleton<AdsManager>.Instance.FncHideBanner();
	}
}

/// <summary>
/// Serializable, so Unity can show and save its two object references inside a containing
/// component.
/// </summary>
[System.Serializable]
public class ClassControlTypes
{
	public GameObject Buttons;
	public GameObject Accelerometer;
}
