/*
 * Runs the game without a player. Start gives the engine a four-entry build list and
 * SceneBuilder's builder, then loads a scene. Run then takes one typed command at a time. Commands
 * act on active objects found by name, queue keys and taps for the engine, advance time in whole
 * 1/30 s frames, call component methods through reflection, or print the scene's UI and audio
 * state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the build list, the scenes, frames of 1/30 s and the commands typed on standard input.
/// </summary>
public static class Host
{
	public const float FrameTime = 1f / 30;

	/// <summary>
	/// A new session, opening the scene of that build index.
	/// </summary>
	public static void Start(int scene = 0)
	{
		// The invariant culture makes float.Parse, Convert.ChangeType and printed numbers use a
		// dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		// Load takes an index into this list, so 0 opens the splash and 3 opens the last entry;
		// the builder must be set before Load runs.
		Engine.buildList = new[] { "S0_Splash", Scenes.MainMenu, Scenes.SelectLevel, Scenes.Scene2 };
		Engine.buildScene = SceneBuilder.Build;
		Engine.Load(scene);
	}

	public static void Wait(float seconds)
	{
		// The frame count is seconds over FrameTime, rounded: wait 1 runs 30 frames and wait 0.1
		// runs 3. The loop stops early once the game quits.
		for (int frame = 0; frame < Math.Round(seconds / FrameTime) && !Engine.quit; frame++)
		{
			Engine.Frame(FrameTime);
		}
	}

	public static void Run(string line)
	{
		// A blank line gives no words, so FirstOrDefault is null and the command does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "click":
				foreach (IPointerClickHandler handler in Find(words[1]).GetComponents<IPointerClickHandler>())
				{
					handler.OnPointerClick(new PointerEventData());
				}
				break;
			case "slide":
				Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2]);
				break;
			case "key":
				Engine.pendingKeys.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "tap":
				Engine.pendingButtons.Add(0);
				break;
			case "wait":
				Wait(float.Parse(words[1]));
				break;
			case "call":
				// Without a fourth word the argument is null, and Call passes each parameter's
				// default.
				Call(Find(words[1]), words[2], words.ElementAtOrDefault(3));
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command " + words[0]);
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	/// <summary>
	/// Calls a public method of a component on the object, with one argument or, with none, the
	/// defaults of its optional parameters.
	/// </summary>
	static void Call(GameObject target, string methodName, string argument)
	{
		foreach (Component component in target.GetComponents<Component>())
		{
			MethodInfo method = component.GetType().GetMethod(methodName);
			if (method != null)
			{
				// Every parameter gets the same parsed argument. A parameter without a default
				// gets DBNull.Value, and Invoke then fails.
				object[] arguments = method.GetParameters().Select(parameter => argument == null ? parameter.DefaultValue : Parse(parameter.ParameterType, argument)).ToArray();
				try
				{
					method.Invoke(component, arguments);
				}
				catch (TargetInvocationException e)
				{
					// Rethrows the called method's own exception with its stack trace, so the
					// printed error names the real failure.
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				// The first component with such a public method wins, even if later components
				// have one too.
				return;
			}
		}
		throw new ArgumentException("no method " + methodName + " on " + target.name);
	}

	static object Parse(Type type, string text)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		if (type == typeof(GameObject))
		{
			return Find(text);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			return Find(text).GetComponent(type);
		}
		return Convert.ChangeType(text, type);
	}

	static void Show()
	{
		Scene scene = SceneManager.GetActiveScene();
		Console.WriteLine("scene: " + scene.buildIndex + " " + scene.name);
		Console.WriteLine("timeScale: " + Time.timeScale);
		UiManager ui = UnityEngine.Object.FindObjectOfType<UiManager>();
		if (ui)
		{
			ClassPanels panels = ui.ClsUi.Panels;
			// Each ClassPanels field is read as a GameObject, and the canvas held in Parent is
			// left out.
			Console.WriteLine("panels: " + string.Join(" ", typeof(ClassPanels).GetFields().Select(field => (GameObject)field.GetValue(panels)).Where(panel => panel != panels.Parent && panel.activeInHierarchy).Select(panel => panel.name)));
		}
		foreach (TMP_Text text in Components<TMP_Text>())
		{
			Console.WriteLine("text " + text.name + ": " + text.text);
		}
		foreach (Slider slider in Components<Slider>())
		{
			Console.WriteLine("slider " + slider.name + ": " + slider.value);
		}
		AudioManager audio = UnityEngine.Object.FindObjectOfType<AudioManager>();
		if (audio)
		{
			foreach (var pair in audio.AM_Main.values)
			{
				Console.WriteLine("mixer " + pair.Key + ": " + pair.Value);
			}
			if (audio.AM_Main.snapshot)
			{
				Console.WriteLine("snapshot: " + audio.AM_Main.snapshot.name);
			}
		}
	}

	static T[] Components<T>()
	{
		return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray();
	}
}
