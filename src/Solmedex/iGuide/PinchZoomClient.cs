/*
 * Scales a UI element with the shared pinch zoom. Its uniform local scale is interpolated between
 * min and max by PinchZoomManager.ZoomScale, once at setup and again on every onZoomChange event.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
    public class PinchZoomClient : MonoBehaviour
    {
        RectTransform myRectTransform;
        Vector3 startingScale = new Vector3();
        Vector3 startingPosition = new Vector3();
        bool inited = false;
        // Use this for initialization
        void Start ()
        {
            Init();
        }
        private void Init()
        {
            // The inited flag lets OnEnable and Start share one setup, so the handler is
            // subscribed only once even though both call Init.
            if(!inited)
            {
                myRectTransform = GetComponent<RectTransform>();
                startingScale = transform.localScale;
                startingPosition = transform.localPosition;
                Callback_OnZoomChanged();

                PinchZoomManager.onZoomChange += Callback_OnZoomChanged;
                inited = true;
            }
        }

        private void OnEnable()
        {
            Init();
        }

        private void OnDestroy()
        {
            PinchZoomManager.onZoomChange -= Callback_OnZoomChanged;
        }

        void Callback_OnZoomChanged()
        {
            if (myRectTransform != null)
            {
                
                // A ZoomScale of 0 gives min and 1 gives max; e.g. with min 1 and max 5, a
                // ZoomScale of 0.5 gives a scale of 3.
                myRectTransform.localScale = Vector3.one * Mathf.Lerp(min, max, PinchZoomManager.ZoomScale);
            }
 
        }

        public float min = 1;
        public float max = 5;
	
    }
}
