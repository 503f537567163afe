using UnityEngine;

/// <summary>
/// Objects that UiManager.FncEnableDisableGos hides, shows, then destroys.
/// </summary>
[System.Serializable]
public class ClassGoEnableDisable
{
	public GameObject[] GosToHide;
	public GameObject[] GosToShow;
	public GameObject[] GosToDestroy;
}
