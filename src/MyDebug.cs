/*
 * Passes any message straight to Unity's Debug.Log.
 */
using UnityEngine;

public static class MyDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
