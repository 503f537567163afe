/*
 * Loads the next or previous scene in the build settings, wrapping around at both ends, counted
 * from the scene that was active at Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace talrarel.randomPrefabPlacer
{
    public class DemoSceneManager : MonoBehaviour
    {
        private Scene currentScene;

        private void Awake()
        {
            currentScene = SceneManager.GetActiveScene();
        }

        public void NextScene()
        {
            int index = currentScene.buildIndex;

            int newIndex = index + 1;
            // Wraps past the last scene: with 3 scenes, index 2 loads 0.
            if (newIndex >= SceneManager.sceneCountInBuildSettings)
            {
                newIndex = 0;
            }

            SceneManager.LoadScene(newIndex);
        }

        public void PreviousScene()
        {
            int index = currentScene.buildIndex;

            int newIndex = index - 1;
            // Wraps before the first scene: index 0 with 3 scenes loads 2.
            if (newIndex < 0)
            {
                newIndex = SceneManager.sceneCountInBuildSettings - 1;
            }

            SceneManager.LoadScene(newIndex);
        }
    }
}
