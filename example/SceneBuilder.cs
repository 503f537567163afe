/*
 * Builds the objects of each scene and is handed to the engine as its scene builder in Host.Start.
 * Index 0 gets only the splash video and a fader. Every other index gets a canvas with one panel
 * per ClassPanels field, plus buttons, sliders and texts wired to one UiManager, and also audio,
 * ScManager, ads and a fader. Scenes 2 and 3 then add their own objects. All links between objects
 * are set here as fields and listeners.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DalraVex;
using talrarel.randomPrefabPlacer;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds each scene's objects with the fields the scene would set; the engine runs their Awakes after.
/// </summary>
public static class SceneBuilder
{
	/// <summary>
	/// Each name becomes a Button under the canvas, and clicking it calls UiManager.FncBtnPress
	/// with that button's transform. The names looked up for ClassButtons below must stay in this
	/// list, or that lookup throws KeyNotFoundException.
	/// </summary>
	static readonly string[] ButtonNames =
	{
		"Btn_StartGame", "Btn_NextPlane", "Btn_PrevPlane", "Btn_BuyPlayer", "Btn_Settings", "Btn_MusicOn",
		"Btn_MusicOff", "Btn_SfxOn", "Btn_SfxOff", "Btn_CnBtn", "Btn_CnAccel", "Btn_ApplySettings",
		"Btn_CancelSettings", "Btn_Pause", "Btn_Resume", "Btn_Quit", "Btn_QuitYes", "Btn_QuitNo", "Btn_MoreGames",
		"Btn_RateUs", "Btn_Facebook", "Btn_PrivacyPolicy", "HeavyTrafficRacer", "ConvoyStrikeBazooka", "DeathRace",
	};

	public static void Build(int index)
	{
		if (index == 0)
		{
			GameObject splash = new GameObject("Splash", typeof(VideoPlayer), typeof(VideoSplashHandler));
			VideoPlayer player = splash.GetComponent<VideoPlayer>();
			player.clip = new VideoClip { length = 4, frameRate = 30 };
			player.targetCameraAlpha = 0;
			VideoSplashHandler handler = splash.GetComponent<VideoSplashHandler>();
			handler.CanSkipVideo = true;
			handler.FadeAfter = 3;
			handler.FadeInSpeed = 5;
			Fader();
			return;
		}
		Ui(index);
		// In Host's build list, index 2 is SelectLevel and index 3 is Scene2.
		if (index == 2)
		{
			new GameObject("DemoSceneManager", typeof(DemoSceneManager));
			new GameObject("Prop", typeof(SimpleRotation));
		}
		if (index == 3)
		{
			new GameObject("Animal", typeof(Animator), typeof(Collider), typeof(AnimalHandler));
		}
	}

	static void Fader()
	{
		GameObject fader = new GameObject("SceneFader", typeof(Image), typeof(SceneFader));
		// The fader starts fully transparent; SceneFader raises its alpha to 1 before it loads a
		// scene.
		fader.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		fader.GetComponent<SceneFader>().FadeImage = fader.GetComponent<Image>();
	}

	static GameObject Child(GameObject parent, string name, params System.Type[] components)
	{
		GameObject child = new GameObject(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Ui(int index)
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		ClassUi ui = new ClassUi { Panels = new ClassPanels { Parent = canvas }, Sliders = new ClassSliders(), Texts = new ClassTexts() };
		List<GameObject> panels = new List<GameObject>();
		// Skip(1) leaves out the first field returned, expected to be Parent, which already holds
		// the canvas. Each other field gets an empty child named after it.
		foreach (FieldInfo field in typeof(ClassPanels).GetFields().Skip(1))
		{
			panels.Add(Child(canvas, field.Name));
			field.SetValue(ui.Panels, panels.Last());
		}
		UiManager uiManager = new GameObject("UiManager", typeof(UiManager)).GetComponent<UiManager>();
		uiManager.ClsUi = ui;

		Dictionary<string, Button> buttons = new Dictionary<string, Button>();
		foreach (string name in ButtonNames)
		{
			GameObject button = Child(canvas, name, typeof(Image), typeof(Button));
			buttons[name] = button.GetComponent<Button>();
			// The lambda captures this iteration's button, so each listener passes its own
			// transform.
			buttons[name].onClick.AddListener(() => uiManager.FncBtnPress(button.transform));
		}
		ui.Buttons = new ClassButtons
		{
			MusicOn = buttons["Btn_MusicOn"], MusicOff = buttons["Btn_MusicOff"], SoundOn = buttons["Btn_SfxOn"],
			SoundOff = buttons["Btn_SfxOff"], ControlTypeButton = buttons["Btn_CnBtn"],
			ControlTypeAccelerometer = buttons["Btn_CnAccel"], BuyPlayer = buttons["Btn_BuyPlayer"],
		};
		ui.Sliders.Music = Slider(canvas, "Sdr_Music", uiManager);
		ui.Sliders.Sfx = Slider(canvas, "Sdr_Sfx", uiManager);
		foreach (FieldInfo field in typeof(ClassTexts).GetFields())
		{
			TMP_Text text = Child(canvas, field.Name, typeof(TMP_Text)).GetComponent<TMP_Text>();
			// Array fields get a one-element array holding the text.
			field.SetValue(ui.Texts, field.FieldType.IsArray ? new[] { text } : text);
		}
		ui.Images = new ClassImages { PlayerLock = new[] { "PlayerLock1", "PlayerLock2" }.Select(name => Child(canvas, name, typeof(Image)).GetComponent<Image>()).ToArray() };
		ui.ControlTypes = new ClassControlTypes { Buttons = Child(canvas, "ControlButtons"), Accelerometer = Child(canvas, "ControlAccelerometer") };

		AudioMixer mixer = new AudioMixer { name = "Main" };
		AudioManager audio = new GameObject("AudioManager", typeof(AudioSource), typeof(AudioManager)).GetComponent<AudioManager>();
		audio.AM_Main = mixer;
		audio.AMS_Paused = new AudioMixerSnapshot { name = "Paused", audioMixer = mixer };
		audio.AMS_Unpaused = new AudioMixerSnapshot { name = "Unpaused", audioMixer = mixer };
		audio.AS_Music = audio.GetComponent<AudioSource>();
		// Music is marked as playing as soon as the scene is built.
		audio.AS_Music.Play();

		ScManager scManager = new GameObject("ScManager", typeof(ScManager)).GetComponent<ScManager>();
		// index - 1 picks the panel to show: 1 gives MainMenu, 2 gives SelectLevel and 3 gives
		// GamePlay, and a higher index throws IndexOutOfRangeException. GosToHide also holds that
		// same panel.
		scManager.ClsGosHandleAtStart = new ClassGoEnableDisable
		{
			GosToHide = panels.ToArray(),
			GosToShow = new[] { new[] { ui.Panels.MainMenu, ui.Panels.SelectLevel, ui.Panels.GamePlay }[index - 1] },
			GosToDestroy = new GameObject[0],
		};
		if (index == 3)
		{
			GameObject player = new GameObject("Player");
			// The player starts inactive; ScManager holds only its transform.
			player.SetActive(false);
			scManager.Player = player.transform;
			new GameObject("PlayerSpawnPoint");
		}

		AdsManager ads = new GameObject("AdsManager", typeof(AdsManager)).GetComponent<AdsManager>();
		ads.ListAdNetworks = new List<EnumAdNetworks> { EnumAdNetworks.Admob, EnumAdNetworks.Heyzap, EnumAdNetworks.Unity };
		ads.ClsAdmobAds = new ClassAdmobAds { Test = true };
		ads.ClsHeyzapAds = new ClassHeyzapAds { Test = true, ShowVideoAd = true, ShowRewardedAd = true };
		ads.ClsUnityAds = new ClassUnityAds { Test = true };
		Fader();

		AdHandler interstitial = new GameObject("Btn_Interstitial", typeof(Image), typeof(AdHandler)).GetComponent<AdHandler>();
		interstitial.AdType = EnumAdTypes.Interstitial;
		// Each handler gets its own copy of the network list, so changing one copy leaves
		// AdsManager's list unchanged.
		interstitial.ListAdNetworks = new List<EnumAdNetworks>(ads.ListAdNetworks);
		AdHandler banner = new GameObject("BannerAd", typeof(AdHandler)).GetComponent<AdHandler>();
		banner.AdType = EnumAdTypes.Banner;
		banner.BannerEvent = EnumBannerEvents.Create;
		banner.EnumPointerEvent = AdHandler.EnumPointerEvents.OnEnable;
		banner.ListAdNetworks = new List<EnumAdNetworks>(ads.ListAdNetworks);
	}

	static Slider Slider(GameObject canvas, string name, UiManager uiManager)
	{
		Slider slider = Child(canvas, name, typeof(Slider)).GetComponent<Slider>();
		slider.minValue = -80;
		slider.maxValue = 0;
		// The listener ignores the new value and passes the slider itself; the value runs from -80
		// to 0.
		slider.onValueChanged.AddListener(value => uiManager.FncSdrInput(slider));
		return slider;
	}
}
