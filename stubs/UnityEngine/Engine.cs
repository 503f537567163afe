// Stand-in for the Unity engine's player loop, which cannot run here: scene loads, the messages
// Awake, OnEnable, Start, Update and OnDisable in Unity's order, and frames. Nothing in src/ calls it;
// the example host sets the build list, builds each scene's objects and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static readonly HashSet<int> pendingButtons = new HashSet<int>();
		internal static string[] buildList = new string[0];
		internal static Action<int> buildScene;
		internal static int activeScene = -1;
		internal static int pendingLoad = -1;
		internal static bool loading;
		internal static bool quit;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// A new session: no objects, no saved prefs, the clock at zero.
		/// </summary>
		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(component => component.destroyed = true);
			}
			objects.Clear();
			destroyQueue.Clear();
			pendingKeys.Clear();
			pendingButtons.Clear();
			activeScene = pendingLoad = -1;
			loading = quit = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// The old scene's objects go, but those kept; the host builds the new one, and only then do
		/// its Awakes run.
		/// </summary>
		internal static void Load(int index)
		{
			foreach (GameObject go in objects.Where(go => go.transform.parent is null && !go.kept).ToList())
			{
				DestroyNow(go);
			}
			activeScene = index;
			int first = objects.Count;
			loading = true;
			buildScene(index);
			loading = false;
			foreach (GameObject go in objects.Skip(first).ToList())
			{
				Activate(go);
			}
		}

		internal static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.keys.UnionWith(pendingKeys);
			Input.buttons.UnionWith(pendingButtons);
			pendingKeys.Clear();
			pendingButtons.Clear();
			List<Behaviour> behaviours = objects.SelectMany(go => go.GetComponents<Behaviour>()).ToList();
			foreach (Behaviour behaviour in behaviours.Where(behaviour => behaviour.live && !behaviour.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (Behaviour behaviour in behaviours.Where(behaviour => behaviour.live && behaviour.started))
			{
				Send(behaviour, "Update");
			}
			Input.keys.Clear();
			Input.buttons.Clear();
			DestroyQueued();
			if (pendingLoad >= 0)
			{
				int index = pendingLoad;
				pendingLoad = -1;
				Load(index);
				DestroyQueued();
			}
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (loading)
			{
				return;
			}
			foreach (GameObject child in Tree(go))
			{
				if (child.activeInHierarchy)
				{
					Activate(child);
				}
				else
				{
					Array.ForEach(child.GetComponents<Behaviour>(), Disable);
				}
			}
		}

		static void Activate(GameObject go)
		{
			foreach (Behaviour behaviour in go.GetComponents<Behaviour>().TakeWhile(behaviour => go.activeInHierarchy))
			{
				Awaken(behaviour);
			}
		}

		internal static void Awaken(Behaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			Enable(behaviour);
		}

		internal static void Enable(Behaviour behaviour)
		{
			if (behaviour.awoken && !behaviour.live && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.live = true;
				Send(behaviour, "OnEnable");
			}
		}

		internal static void Disable(Behaviour behaviour)
		{
			if (behaviour.live)
			{
				behaviour.live = false;
				Send(behaviour, "OnDisable");
			}
		}

		static void DestroyQueued()
		{
			while (destroyQueue.Count > 0)
			{
				Object obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				List<GameObject> tree = Tree(go);
				tree.ForEach(child => Array.ForEach(child.GetComponents<Behaviour>(), Disable));
				go.transform.parent = null;
				foreach (GameObject child in tree)
				{
					child.destroyed = true;
					child.components.ForEach(component => component.destroyed = true);
					objects.Remove(child);
				}
			}
			else
			{
				Component component = (Component)obj;
				if (component is Behaviour behaviour)
				{
					Disable(behaviour);
				}
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>
		/// The object and all below it, parents first.
		/// </summary>
		static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> tree = new List<GameObject> { go };
			for (int i = 0; i < tree.Count; i++)
			{
				Transform transform = tree[i].transform;
				for (int child = 0; child < transform.childCount; child++)
				{
					tree.Add(transform.GetChild(child).gameObject);
				}
			}
			return tree;
		}

		/// <summary>
		/// Calls the message, private or public, declared by the behaviour's class or a base class.
		/// </summary>
		static void Send(Behaviour behaviour, string message)
		{
			(Type, string) key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = key.Item1; method == null && type != typeof(Behaviour); type = type.BaseType)
				{
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = method;
			}
			try
			{
				// Whatever the message returns is dropped, so a Start written as an IEnumerator
				// never runs its body here, unlike Unity, which runs it as a coroutine.
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				// A message that throws is rethrown here and ends the frame, unlike Unity, which
				// logs the exception and goes on to the next behaviour.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
