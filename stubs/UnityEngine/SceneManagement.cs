// Stand-in for Unity's UnityEngine.SceneManagement, which cannot run here: the build list the example
// host sets, and scene loads done at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static int sceneCountInBuildSettings
		{
			get { return Engine.buildList.Length; }
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.activeScene, name = Engine.buildList[Engine.activeScene] };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.pendingLoad = sceneBuildIndex;
		}
	}
}
