// Stand-in for Unity's UnityEngine.Video, which cannot play video here: a player runs its clip's clock
// while it is enabled, and keeps the alpha it is given.
using System;

namespace UnityEngine.Video
{
	public class VideoClip : Object
	{
		public double length { get; internal set; }
		public double frameRate { get; internal set; }
	}

	public class VideoPlayer : Behaviour
	{
		public VideoClip clip;
		public double time;
		public float targetCameraAlpha = 1;

		public long frame
		{
			get { return (long)(time * clip.frameRate); }
		}

		public ulong frameCount
		{
			get { return (ulong)(clip.length * clip.frameRate); }
		}

		void Update()
		{
			time = Math.Min(clip.length, time + Time.deltaTime);
		}
	}
}
