using System.Collections.Generic;
using MEC;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DalraVex
{
    /// <summary>
    /// The scene's fader: fades its Image to opaque, then loads a scene.
    /// </summary>
    public class SceneFader : MonoBehaviour
    {
        public static SceneFader Instance;
        public Image FadeImage;
        /// <summary>
        /// Alpha gained per second.
        /// </summary>
        public float FadeSpeed = 2;

        void Awake()
        {
            Instance = this;
        }

        public void FncLoadScene(int buildIndex)
        {
            Timing.RunCoroutine(FadeAndLoad(buildIndex));
        }

        IEnumerator<float> FadeAndLoad(int buildIndex)
        {
            Color color = FadeImage.color;
            while (color.a < 1)
            {
                yield return 0f;
                color.a = Mathf.Clamp01(color.a + FadeSpeed * Time.deltaTime);
                FadeImage.color = color;
            }
            SceneManager.LoadScene(buildIndex);
        }
    }
}
