/*
 * Fades a hotspot's screenshot image in and out and turns its raycast blocking on and off. Start
 * hides it and registers it with ScreenshotImagesSubController, which can then call Show or Hide.
 */
using UnityEngine;

namespace Solmedex.iGuide 
{
    public class ScreenshotAnimationService : MonoBehaviour 
    {
        private const float FADE_TIME = 0.5f;
        [SerializeField] protected CanvasGroup screenshotImageCanvasGroup;

        [SerializeField] private Hotspot cluster;

        public Hotspot Cluster
        { 
            get { return cluster; } 
        }
        
        public bool IsOpen
        {
            get;
            private set;
        }

        private void Start()
        {
            screenshotImageCanvasGroup.alpha = 0f;
            screenshotImageCanvasGroup.blocksRaycasts = false;
            ScreenshotImagesSubController.Instance.AddScreenshotAnimationService(this);
            
        }

        public void ShowScreenshotImage()
        {
            // Raycasts are enabled before the fade starts, so the image catches input while it is
            // still fading in.
            screenshotImageCanvasGroup.blocksRaycasts = true;
            IsOpen = true;
            StopAllCoroutines();
            StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(screenshotImageCanvasGroup, 0f, 1f, FADE_TIME));
        }

        public void HideScreenshotImage()
        {
            // Input passes through as soon as hiding begins; the fade always runs from alpha 1,
            // even if the image was not fully shown.
            screenshotImageCanvasGroup.blocksRaycasts = false;
            IsOpen = false;
            StopAllCoroutines();
            StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(screenshotImageCanvasGroup, 1f, 0f, FADE_TIME));
        }
    }
}
