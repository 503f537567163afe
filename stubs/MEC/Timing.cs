// Stand-in for MEC (More Effective Coroutines), which no registry serves: a small working replacement
// with the members the game calls. A coroutine runs its first step at once and the rest from a kept
// controller object's Update; it belongs to no other object.
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
	public class Timing : MonoBehaviour
	{
		static Timing controller;
		static readonly List<KeyValuePair<IEnumerator<float>, float>> waiting = new List<KeyValuePair<IEnumerator<float>, float>>();

		public static void RunCoroutine(IEnumerator<float> coroutine)
		{
			if (!controller)
			{
				waiting.Clear();
				GameObject go = new GameObject("Timing Controller");
				DontDestroyOnLoad(go);
				controller = go.AddComponent<Timing>();
			}
			Step(coroutine);
		}

		/// <summary>
		/// Yielded, resumes once that many seconds of scaled time have passed: none pass while
		/// Time.timeScale is 0. A yielded 0 resumes at the controller's next Update.
		/// </summary>
		public static float WaitForSeconds(float waitTime)
		{
			return Time.time + waitTime;
		}

		static void Step(IEnumerator<float> coroutine)
		{
			if (coroutine.MoveNext())
			{
				waiting.Add(new KeyValuePair<IEnumerator<float>, float>(coroutine, coroutine.Current));
			}
		}

		void Update()
		{
			List<KeyValuePair<IEnumerator<float>, float>> due = waiting.FindAll(pair => Time.time >= pair.Value);
			waiting.RemoveAll(due.Contains);
			due.ForEach(pair => Step(pair.Key));
		}
	}
}
