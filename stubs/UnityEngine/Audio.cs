// Stand-in for Unity's audio (UnityEngine.Audio and AudioSource), which cannot play here: a mixer keeps
// the values set on it and its current snapshot; a source keeps whether it plays.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		internal readonly Dictionary<string, float> values = new Dictionary<string, float>();
		internal AudioMixerSnapshot snapshot;

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value)
		{
			return values.TryGetValue(name, out value);
		}
	}

	public class AudioMixerSnapshot : Object
	{
		internal AudioMixer audioMixer;

		/// <summary>
		/// Makes this its mixer's current snapshot.
		/// </summary>
		public void TransitionTo(float timeToReach)
		{
			audioMixer.snapshot = this;
		}
	}
}

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play()
		{
			isPlaying = true;
			paused = false;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = isPlaying || paused;
			paused = false;
		}
	}
}
