/*
 * Registers itself with the application presenter at start, which can then set the loading message
 * and fade the screen out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class LoadingScreenViewerManager : MonoBehaviour
    {
        [SerializeField] private CanvasGroup loadingScreenCanvas;
        [SerializeField] private Text loadingScreenText;

        private const float FADE_TIME = 1.0f;

        private void Start()
        {
            UnityApplicationPresenter.Instance.SetLoadingViewController(this);
        }

        /// <summary>
        /// Fades the group's alpha from 1 to 0 over one second, always starting at 1 whatever the
        /// current alpha.
        /// </summary>
        public void HideLoadingCanvas()
        {
            StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(loadingScreenCanvas, 1f, 0f, FADE_TIME));
        }

        public void SetLoadingScreenText(string loadingText)
        {
            loadingScreenText.text = loadingText;
        }
    }
}
