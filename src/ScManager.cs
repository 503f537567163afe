/*
 * Sets up each scene. Start runs the hide/show/destroy lists through UiManager. In scenes with
 * build index above 2 it locates a spawn point if none is assigned and activates the player.
 * IsLevelStarted lives here and gates UiManager's HUD updates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScManager : GenericSingleton<ScManager>
{
	public Transform Player;
	public Transform PlayerSpawnPoint;
	public ClassGoEnableDisable ClsGosHandleAtStart;
	public bool IsPlayerInvincible;
	public bool IsLevelStarted = false;
	public bool TreesLookAtPlayer;

	void Start()
	{
		GenericSingleton<UiManager>.Instance.FncEnableDisableGos (ClsGosHandleAtStart);
		if(SceneManager.GetActiveScene().buildIndex>2)
		{
			if (!PlayerSpawnPoint)
			{
				// GameObject.Find matches an active object by exact name.
				PlayerSpawnPoint = GameObject.Find("PlayerSpawnPoint").transform;
			}
			Player.gameObject.SetActive(true);
		}
		// Forces a full collection once scene setup is done.
		System.GC.Collect ();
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
}
