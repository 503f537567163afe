/*
 * Plays a splash video, fades it in and out through the VideoPlayer's targetCameraAlpha, and then
 * loads scene index 1. The static isShown flag is shared by every instance for the rest of the
 * run. Once it is set, Update stops fading and OnEnable switches the object off, so the splash
 * appears once per session. Each frame Update may set isEnding from playback time and frame, then
 * calls FadeIn and FadeOut. FadeIn clears isStarting at StartAlphaValue, and FadeOut loads the
 * scene at EndAlphaValue, through SceneFader when one exists and SceneManager otherwise.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

namespace DalraVex
{
    public class VideoSplashHandler : MonoBehaviour
    {
        static bool isShown;
        public VideoPlayer videoPlayer;

        public bool CanSkipVideo;
        [Tooltip("Time interval after which video will start fading. Adjust this time according to video length.")]
        public float FadeAfter = 5;
        public float FadeOutSpeed = 5;

        [Space(10)]
        public float FadeInSpeed;
        [Range(0f, 1f)] public float EndAlphaValue;

        [Space(10)]
        [Range(0f, 1f)] public float StartAlphaValue = 1;

        /// <summary>
        /// Acts as the snap threshold for both fades and as the early-end margin; e.g. 0.1 treats
        /// alpha above 0.9 as having reached a start of 1.
        /// </summary>
        [Range(0.01f, 1f)] public float MinRequiredDiffToChange = .1f;
        bool isEnding;

        bool isStarting = true;
        void Awake()
        {
            // Each fade step is scaled by Time.deltaTime, so a leftover time scale of 0 would
            // stall both fades.
            Time.timeScale = 1;
            if (!videoPlayer) videoPlayer = GetComponent<VideoPlayer>();
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        private void OnEnable()
        {
            if (!isShown)
            {
                isStarting = true;
                isEnding = false;
                videoPlayer.enabled = true;
            }
            else gameObject.SetActive(false);
        }

        void Update()
        {
            // A tap skips straight to scene 1 and marks the splash as shown, so the fades below
            // cannot load again and re-enabling the splash later switches it off.
            if (CanSkipVideo && Input.GetMouseButtonDown(0))
            {
                isShown = true;
                videoPlayer.gameObject.SetActive(false);

                if (SceneFader.Instance)
                    SceneFader.Instance.FncLoadScene(1);
                else
                    SceneManager.LoadScene(1);
            }

            if (!isShown)
            {
                // Starts the fade-out once time passes FadeAfter, or at the last frame, or within
                // MinRequiredDiffToChange seconds of the clip's length. Because && binds tighter
                // than ||, the last two apply regardless of FadeAfter.
                if (!isShown && videoPlayer.time > FadeAfter && !isEnding
                    || ((int)videoPlayer.frame >= (int)(videoPlayer.frameCount - 1)
                    || videoPlayer.time >= (videoPlayer.clip.length - MinRequiredDiffToChange)))
                    isEnding = true;

                FadeIn();
                FadeOut();
            }
        }

        void OnDisable()
        {
            videoPlayer.enabled = false;
        }
        void FadeIn()
        {
            if (isStarting)
            {
                if (FadeInSpeed > 0)
                {
                    // Each frame closes FadeInSpeed * deltaTime of the gap; e.g. speed 5 at 0.02 s
                    // gives 10%, so alpha goes 0, 0.1, 0.19, 0.271 toward 1.
                    videoPlayer.targetCameraAlpha = Mathf.Lerp(videoPlayer.targetCameraAlpha, StartAlphaValue, FadeInSpeed * Time.deltaTime);
                    if (videoPlayer.targetCameraAlpha > (StartAlphaValue - MinRequiredDiffToChange))
                    {
                        videoPlayer.targetCameraAlpha = StartAlphaValue;
                        isStarting = false;
                    }
                }
                else
                {
                    // A speed of zero or less shows the video at StartAlphaValue at once.
                    videoPlayer.targetCameraAlpha = StartAlphaValue;
                    isStarting = false;
                }
            }
        }

        void FadeOut()
        {
            if (isEnding)
            {
                if (FadeOutSpeed > 0)
                {
                    // Lerp only approaches the target, hence the snap below; e.g. from 1 toward 0
                    // at 10% per frame, alpha drops under 0.1 after 22 frames.
                    videoPlayer.targetCameraAlpha = Mathf.Lerp(videoPlayer.targetCameraAlpha, EndAlphaValue, FadeOutSpeed * Time.deltaTime);
                    if (videoPlayer.targetCameraAlpha < (EndAlphaValue + MinRequiredDiffToChange))
                    {
                        videoPlayer.targetCameraAlpha = EndAlphaValue;
                        // Setting isShown first keeps Update from reaching this load again on
                        // later frames.
                        isShown = true;
                        isEnding = false;

                        if (SceneFader.Instance)
                            SceneFader.Instance.FncLoadScene(1);
                        else
                            SceneManager.LoadScene(1);

                        // If the player sits on this object, OnDisable also switches the
                        // VideoPlayer off.
                        videoPlayer.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // A speed of zero or less ends at once, with the same scene load as above.
                    videoPlayer.targetCameraAlpha = EndAlphaValue;
                    isShown = true;
                    isEnding = false;

                    if (SceneFader.Instance)
                        SceneFader.Instance.FncLoadScene(1);
                    else
                        SceneManager.LoadScene(1);

                    videoPlayer.gameObject.SetActive(false);
                }
            }
        }
    }
}
