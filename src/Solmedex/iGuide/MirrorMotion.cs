/*
 * Makes this object follow another transform's movement as increments. Each frame while mirroring
 * is on, the change in the target's local rotation and position since the previous frame is added
 * on top of this object's own pose, instead of copying the target's pose. Update applies that
 * change first and only then stores the target's current pose, so the next frame measures from
 * there. Start registers the object with the presenter singleton and records the starting local
 * pose that Reset restores. Pressing Space restores that pose and starts mirroring.
 */
namespace Solmedex.iGuide
{
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// Motion will be a mirror of the motion of the parent that this transform
    /// is a child of
    /// </summary>
    public class MirrorMotion : MonoBehaviour
    {
        public Transform target; // The transform the motions should mirror
        private Vector3 lastTargetPos; // Last target position
        private Quaternion lastTargetRot; // Last target rotation
        public bool mirroring = false;
        private Vector3 originalPos;
        private Quaternion originalRot;
        public bool mirrorOnStart = false;
        public float timeDelay = 0;

        /// <summary>
        /// Initializes at start
        /// </summary>
        private IEnumerator Start()
        {
            UnityApplicationPresenter.Instance.SetMirrorMotionController(this);

            originalPos = transform.localPosition;
            originalRot = transform.localRotation;

            if (target != null)
            {
                lastTargetPos = target.localPosition;
            }
            else
            {
                Debug.Log("Unable to mirror motion because no target has been specified!");
                // Without a target the coroutine ends here, so mirrorOnStart never takes effect.
                yield break;
            }

            if (mirrorOnStart)
            {
                // For example, a timeDelay of 2 starts mirroring two seconds after Start.
                yield return new WaitForSeconds(timeDelay);
                mirroring = true;
            }
        }

        private void Update()
        {
            if (mirroring && target != null)
            {
                // Rotation is applied before position, so MirrorPosition uses this frame's updated
                // rotation.
                MirrorRotation();
                MirrorPosition();
            }

            // The target is tracked even while mirroring is off, so turning mirroring on later
            // does not replay movement made in the meantime.
            if (target != null)
            {
                lastTargetPos = target.localPosition;
                lastTargetRot = target.localRotation;
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                Reset();
                StartMirroring();
            }
        }

        public void StartMirroring()
        {
            mirroring = true;
        }

        public void StopMirroring()
        {
            mirroring = false;
        }

        public void ToggleMirroring()
        {
            mirroring = !mirroring;
        }

        private void MirrorPosition()
        {
            Vector3 offset = target.localPosition - lastTargetPos;
            // The raw offset is rotated by the inverse of the target's rotation combined with this
            // object's rotation. The same target movement therefore gives a different move as the
            // two orientations differ, and when both rotations are equal the offset is applied
            // unchanged.
            Quaternion diffRot = Quaternion.Inverse(target.localRotation) * transform.localRotation;
            offset = diffRot * offset;
            transform.localPosition += offset;
        }

		private void MirrorRotation()
        {
            if (target != null)
            {
                Quaternion diffRot = Quaternion.Inverse(lastTargetRot) * target.localRotation;
                // Right-multiplying applies the target's rotation change in this object's own
                // local frame; e.g. a target turning 10° about its y axis turns this object 10°
                // about its own y axis.
                transform.localRotation = transform.localRotation * diffRot;
            }
		}

        public void SetTarget(Transform newTarget)
        {
            target = newTarget;
            lastTargetPos = target.localPosition;
            lastTargetRot = target.localRotation;
        }

        public void Reset()
        {
            transform.localPosition = originalPos;
            transform.localRotation = originalRot;
        }
    }
}
