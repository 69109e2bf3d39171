/*
 * Sets this object's local rotation every frame to the sum of the local Euler angles of the listed
 * transforms, wrapped below 360 degrees. Each axis can be clamped to a range whose x is the
 * minimum and whose y is the maximum.
 */
namespace Solmedex.iGuide
{
    using UnityEngine;

    public class MirrorMultipul : MonoBehaviour
    {
        //what transforms to mirror
        public Transform[] mirroredTransforms;

        //Axis for clamping
        [Header("Clamp Axis")]
        public bool x;
        public bool y;
        public bool z;

        public Vector2 xClampAngles;
        public Vector2 yClampAngles;
        public Vector2 zClampAngles;
        

        void Update()
        {
            // With an empty array the sum stays zero, so the object gets no rotation apart from
            // any clamping.
            Vector3 eulerAngle = new Vector3();

            // For example, two sources at 200° and 250° about y sum to 450°, which is wrapped to
            // 90° just below.
            for (int i = 0; i < mirroredTransforms.Length; i++)
            {
                //Combine Angles
                eulerAngle += mirroredTransforms[i].localEulerAngles;
            }

            //Make sure angles don't exceed 360 outside of editor
            eulerAngle = new Vector3 (eulerAngle.x % 360, eulerAngle.y % 360, eulerAngle.z % 360);

            if (x)
            {
                // Only x is shifted into -180..180 before clamping, so its limits can be negative;
                // e.g. 350 becomes -10 and passes a range of (-30, 30).
                if (eulerAngle.x > 180) eulerAngle.x = eulerAngle.x - 360;
                eulerAngle.x = Mathf.Clamp(eulerAngle.x, xClampAngles.x, xClampAngles.y);
            }
            if (y)
            {
                // The y and z values are not shifted, so they are compared against their limits in
                // the 0–360 range.
                eulerAngle.y = Mathf.Clamp(eulerAngle.y, yClampAngles.x, yClampAngles.y);
            }
            if (z)
            {
                eulerAngle.z = Mathf.Clamp(eulerAngle.z, zClampAngles.x, zClampAngles.y);
            }

            transform.localEulerAngles = eulerAngle;
        }

    }
}
