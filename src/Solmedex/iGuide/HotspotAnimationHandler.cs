using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class HotspotAnimationHandler : MonoBehaviour
    {
        [SerializeField]
        private const float FADE_TIME = 0.25f;

        [SerializeField]
        private Image hotspotButtonImage;

        [SerializeField]
        public Hotspot HotspotId;

        /// <summary>
        /// Whether this hotspot image has been shown (or is fading in) rather than hidden.
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// Unity Event method: Called after Awake()
        /// </summary>
        private void Start()
        {
            HotspotButtonPresenter.Instance.AddHotspotAnimationHandler(this);
            hotspotButtonImage.color = new Color(hotspotButtonImage.color.r, hotspotButtonImage.color.g, hotspotButtonImage.color.b, 0);
        }

        /// <summary>
        /// Opens this hotspot button within its container
        /// </summary>
        public void ShowHotspotImage()
        {
            if (gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
                StartCoroutine(FadeInHotspotImage());
                IsOpen = true;
            }
        }

        /// <summary>
        /// Closes this hotspot button within its container
        /// </summary>
        public void HideHotspotImage()
        {
            if (gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
                StartCoroutine(FadeOutHotspotImage());
                IsOpen = false;
            }
        }

        /// <summary>
        /// Hides this hotspot Image immediately
        /// </summary>
        public void HideButtonImmediately()
        {
            // Confirm the hotspot Image is not closing
            StopAllCoroutines();

            // Close the hotspot Image
            if (gameObject.activeInHierarchy)
            {
                hotspotButtonImage.color = new Color(hotspotButtonImage.color.r, hotspotButtonImage.color.g, hotspotButtonImage.color.b, 0);
                IsOpen = false;
            }
        }

        /// <summary>
        /// Starts the transition to opening the hotspot image
        /// </summary>
        private IEnumerator FadeInHotspotImage()
        {
            yield return StartCoroutine(AnimationCoroutines.Instance.LerpImageAlpha(hotspotButtonImage, 0, 1, FADE_TIME));
        }

        /// <summary>
        /// Starts the transition to closing the hotspot image
        /// </summary>
        private IEnumerator FadeOutHotspotImage()
        {
            yield return StartCoroutine(AnimationCoroutines.Instance.LerpImageAlpha(hotspotButtonImage, 1, 0, FADE_TIME));
        }
    }
}
