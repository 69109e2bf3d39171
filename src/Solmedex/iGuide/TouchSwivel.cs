/*
 * Rotates this object with a one-finger drag. Horizontal movement turns it about its local y axis
 * and, if enabled, vertical movement tilts it about x, with z always forced to zero. The turn per
 * pixel is androidSpeed scaled down as PinchZoomManager.ZoomScale grows. Start registers the
 * component with the presenter singleton, which can switch drag handling off and on.
 */
namespace Solmedex.iGuide
{
    using UnityEngine;

    /// <summary>
    /// Class for changing direction of object through touching and dragging
    /// </summary>
    public class TouchSwivel : MonoBehaviour
    {
        /// <summary>
        /// ZoomScale is divided by this value, so it sets how strongly zoom reduces the rotation
        /// speed; zero leaves the speed unreduced.
        /// </summary>
        [SerializeField]
        private float zoomMoveRatio = 0;

        [SerializeField]
        private bool rotateVertical = false;

        [SerializeField]
        private float androidSpeed = 1f;

        [SerializeField]
        private float iOSSpeed = 1f;

        /// <summary>
        /// Rotating object horizontally or not?
        /// </summary>
        [SerializeField]
        private bool rotateHorizontal = true;

        private bool enableTouch = true;

        private void Start()
        {
            UnityApplicationPresenter.Instance.SetTouchSwivelController(this);
        }

        private void Update()
        {
            if(enableTouch)
            {
                // For example, with a speed of 1 and a ratio of 2, a ZoomScale of 0 gives 1, 0.5
                // gives 0.75 and 1 gives 0.5.
                float androidDiff = zoomMoveRatio == 0 ? androidSpeed : androidSpeed * (1 - PinchZoomManager.ZoomScale / zoomMoveRatio);
                // Exactly one touch is required, so a two-finger pinch never rotates the object.
                if (Input.touchCount == 1)
                {
                    Vector2 averageDelta = AverageTouchDeltas();

                    if (rotateHorizontal)
                    {
                        transform.localEulerAngles = new Vector3(
                            transform.localEulerAngles.x,
                            transform.localEulerAngles.y + averageDelta.x * androidDiff,
                            0);
                    }
                    // Both blocks can run in the same frame; the vertical one reads the yaw that
                    // the horizontal one just wrote, and dragging up lowers the x angle.
                    if (rotateVertical)
                    {
                        transform.localEulerAngles = new Vector3(
                            transform.localEulerAngles.x - averageDelta.y * androidDiff,
                            transform.localEulerAngles.y,
                            0);
                    }
                }
            }
        }

        public void EnableTouch()
        {
            enableTouch = true;
        }

        public void DisableTouch()
        {
            enableTouch = false;
        }

        /// <summary>
        /// Gets the average delta for each of the active touches.
        /// </summary>
        /// <returns>The average delta for all touches.</returns>
        private Vector2 AverageTouchDeltas()
        {
            Vector2 averageDelta = new Vector2();

            // Loop through the touches in the input array
            foreach (Touch touch in Input.touches)
            {
                // Add the current touch to the previous total
                averageDelta += touch.deltaPosition;
            }

            // Divide by the number of touches to give the average
            averageDelta /= Input.touchCount;

            return averageDelta;
        }

        public void Reset()
        {
            // All angles are zeroed, whatever rotation the object had in the scene.
            transform.localEulerAngles = Vector3.zero;
        }
    }
}
