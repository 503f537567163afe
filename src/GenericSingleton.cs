using UnityEngine;

/// <summary>
/// Base of the scene managers. Instance finds the scene's T on first use, and again once that one
/// is destroyed.
/// </summary>
public class GenericSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Puts this object under the root object of that name, made when there is none.
	/// </summary>
	public void SetParent(string parentName)
	{
		GameObject parent = GameObject.Find(parentName);
		if (parent == null)
		{
			parent = new GameObject(parentName);
		}
		transform.parent = parent.transform;
	}
}
