/*
 * Tests scene flow and scene objects in the example host. Covered are the video splash and its
 * once-per-session flag, start-of-scene setup by ScManager, an animal's random idle and reset,
 * stepping through the demo scenes, and a rotating prop. Each test starts the host at a given
 * build index (none means the splash scene). It advances time with "wait" commands, then inspects
 * objects found by name or the active build index that Scene reads.
 */
using System.Reflection;
using DalraVex;
using talrarel.randomPrefabPlacer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SceneTests : GameTest
{
	/// <summary>
	/// Read on each use, after the host has carried out any pending load at the end of a frame.
	/// </summary>
	static int Scene
	{
		get { return SceneManager.GetActiveScene().buildIndex; }
	}

	// The splash's "shown" flag lasts the session, so the whole job is one test.
	[Fact]
	public void SplashIsSkippedByATapFadesIntoSceneOneThroughTheFaderOnceThenSwitchesItselfOff()
	{
		// A tap one second in removes the splash at once, and one more second of fading lands on
		// scene 1.
		Host.Start();
		Run("wait 1", "tap", "wait 0.1");
		Assert.Null(GameObject.Find("Splash"));
		Run("wait 1");
		Assert.Equal(1, Scene);

		// A new app run starts with the flag cleared.
		typeof(VideoSplashHandler).GetField("isShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		// Left alone, the video is fully opaque at 1 s and transparent by 3.7 s. The scene is
		// still 0 at that point, with the fader partway through its fade, and scene 1 follows by
		// 4.7 s.
		Host.Start();
		VideoPlayer video = Find<VideoPlayer>("Splash");
		Run("wait 1");
		Assert.Equal(1, video.targetCameraAlpha);
		Run("wait 2.7");
		Assert.Equal(0, video.targetCameraAlpha);
		Assert.Equal(0, Scene);
		Assert.InRange(Find<Image>("SceneFader").color.a, 0.1f, 0.9f);
		Run("wait 1");
		Assert.Equal(1, Scene);

		// The flag is still set from the run above, so going back to scene 0 must not bring the
		// splash back.
		SceneManager.LoadScene(0);
		Run("wait 0.1");
		Assert.Equal(0, Scene);
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void SceneStartHidesShowsAndDestroysThenFindsTheSpawnPointAndActivatesThePlayer()
	{
		// The object added to GosToDestroy before the first frame must be gone after it. The
		// gameplay panel must be showing, pause hidden, the spawn point found by name and the
		// player active.
		Host.Start(3);
		ScManager scManager = Find<ScManager>("ScManager");
		ClassPanels panels = Find<UiManager>("UiManager").ClsUi.Panels;
		GameObject doomed = new GameObject("Doomed");
		scManager.ClsGosHandleAtStart.GosToDestroy = new[] { doomed };
		Run("wait 0.1");
		Assert.True(panels.GamePlay.activeSelf);
		Assert.False(panels.Pause.activeSelf);
		Assert.False(doomed);
		Assert.Same(GameObject.Find("PlayerSpawnPoint").transform, scManager.PlayerSpawnPoint);
		Assert.True(scManager.Player.gameObject.activeSelf);
	}

	[Fact]
	public void AnimalTakesARandomIdleWithinItsDelayAndResetPutsItBack()
	{
		// RandAnim is set to -1 so any change shows. It must be unchanged at 0.9 s and set to an
		// idle between 0 and 5 by 3.1 s.
		Host.Start(3);
		AnimalHandler animal = Find<AnimalHandler>("Animal");
		Animator animator = animal.GetComponent<Animator>();
		animal.transform.localPosition = new Vector3(1, 2, 3);
		animator.SetInteger("RandAnim", -1);
		Run("wait 0.9");
		Assert.Equal(-1, animator.GetInteger("RandAnim"));
		Run("wait 2.2");
		Assert.InRange(animator.GetInteger("RandAnim"), 0, 5);

		// Every field changed here must return to its start value or 0 after FncReset: position
		// (1, 2, 3), identity rotation, enabled collider, State and RandAnim.
		animal.transform.localPosition = new Vector3(9, 9, 9);
		animal.transform.localRotation = Quaternion.Euler(0, 90, 0);
		animal.GetComponent<Collider>().enabled = false;
		animator.SetInteger("State", 2);
		Run("call Animal FncReset");
		Assert.Equal(new Vector3(1, 2, 3), animal.transform.localPosition);
		Assert.Equal(Quaternion.identity, animal.transform.localRotation);
		Assert.True(animal.GetComponent<Collider>().enabled);
		Assert.Equal(0, animator.GetInteger("State"));
		Assert.Equal(0, animator.GetInteger("RandAnim"));
	}

	[Fact]
	public void DemoScenesStepAndWrapAtBothEnds()
	{
		// From 2, Next goes to 3, Next from 3 wraps to 0, and Previous from 0 wraps to 3. Each
		// later step goes through a new manager named Demo, made here.
		Host.Start(2);
		Run("call DemoSceneManager NextScene", "wait 0.1");
		Assert.Equal(3, Scene);
		new GameObject("Demo", typeof(DemoSceneManager));
		Run("call Demo NextScene", "wait 0.1");
		Assert.Equal(0, Scene);
		new GameObject("Demo", typeof(DemoSceneManager));
		Run("call Demo PreviousScene", "wait 0.1");
		Assert.Equal(3, Scene);

		Host.Start(2);
		Run("call DemoSceneManager PreviousScene", "wait 0.1");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void PropTurnsAboutYOnlyWhileRotating()
	{
		// Half a second of rotation gives 50 degrees about y (100 a second) and leaves x at 0,
		// checked to one decimal place. With doRotate off, another half second leaves y at 50.
		Host.Start(2);
		SimpleRotation prop = Find<SimpleRotation>("Prop");
		Run("wait 0.5");
		Assert.Equal(50, prop.transform.eulerAngles.y, 1);
		Assert.Equal(0, prop.transform.eulerAngles.x, 1);
		prop.doRotate = false;
		Run("wait 0.5");
		Assert.Equal(50, prop.transform.eulerAngles.y, 1);
	}
}
