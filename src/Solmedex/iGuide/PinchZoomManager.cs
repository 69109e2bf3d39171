/*
 * Turns a two-finger pinch into a shared zoom level held in static properties. ZoomFactor is
 * clamped between minZoom and maxZoom, and ZoomScale is its normalized 0–1 position in that range.
 * On every frame with exactly two touches, the finger spacing is compared with the spacing one
 * frame earlier, ZoomFactor is adjusted, and the static onZoomChange event tells listeners to
 * re-read the values. The object's local z is then set to ZoomFactor.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
    public class PinchZoomManager : MonoBehaviour
    {
        public delegate void ZoomChange();
        public static event ZoomChange onZoomChange;

        public static float ZoomFactor { get; private set; }
        public static float ZoomScale { get; private set; }

        public float minZoom = 0f;
        public float maxZoom = 1;
        public float androidZoomSpeed = 0f;
        public float iosZoomSpeed = 0f;

        private void Start()
        {
            ZoomFactor = minZoom;
            ZoomScale = 0;
        }

        void Update()
        {
            if (Input.touchCount == 2)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Get the movement of each touch since the previous frame.
                Vector2 touchZeroDelta = touchZero.deltaPosition;
                Vector2 touchOneDelta = touchOne.deltaPosition;

                Vector2 zeroTouchPos = touchZero.position;
                Vector2 oneTouchPos = touchOne.position;

                // Dividing by screen size turns the positions and deltas into fractions of the
                // screen, so the same pinch gives the same zoom change at any resolution.
                touchZeroDelta.x /= Screen.width;
                touchZeroDelta.y /= Screen.height;

                touchOneDelta.x /= Screen.width;
                touchOneDelta.y /= Screen.height;

                zeroTouchPos.x /= Screen.width;
                zeroTouchPos.y /= Screen.height;

                oneTouchPos.x /= Screen.width;
                oneTouchPos.y /= Screen.height;

                // Find the position in the previous frame of each touch.
                Vector2 touchZeroPrevLoc = zeroTouchPos - touchZeroDelta;
                Vector2 touchOnePrevLoc = oneTouchPos - touchOneDelta;

                // Subtracting each touch's delta from its current position gives the spacing the
                // fingers had one frame earlier.
                float prevTouchDeltaMag = (touchZeroPrevLoc - touchOnePrevLoc).magnitude;

                // Find the magnitude of the vector (the distance) between the touches in each frame.
                float touchDeltaMag = (zeroTouchPos - oneTouchPos).magnitude;

                // The difference is positive when the fingers moved together, so the subtraction
                // below lowers ZoomFactor, and spreading the fingers raises it.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                // For example, fingers spreading by 0.1 of the screen with a speed of 2 raise
                // ZoomFactor by 0.2.
                ZoomFactor -= deltaMagnitudeDiff * androidZoomSpeed ;

                ZoomFactor = Mathf.Clamp(ZoomFactor, minZoom, maxZoom);

                // For example, minZoom 0, maxZoom 2 and ZoomFactor 0.5 give a ZoomScale of 0.25.
                ZoomScale = (ZoomFactor - minZoom) / (maxZoom - minZoom);

                // The null check skips raising the event when it has no subscribers.
                if(onZoomChange != null)
                {
                    onZoomChange();
                }
            }

            // This runs every frame, not only during a pinch, so the object's z always follows the
            // current ZoomFactor.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, ZoomFactor);

        }

        public void Reset()
        {
            // Reset returns to minZoom and notifies listeners just as a pinch would.
            ZoomFactor = minZoom;
            ZoomScale = 0;

            if(onZoomChange != null)
            {
                onZoomChange();
            }
        }
    }
}
