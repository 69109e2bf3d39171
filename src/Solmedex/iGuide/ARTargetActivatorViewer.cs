using UnityEngine;

namespace Solmedex.iGuide
{
    public class ARTargetActivatorViewer : MonoBehaviour
    {
        [SerializeField]
        private ARTarget arTargetType;
        [SerializeField]
        private GameObject targetFollower;

        /// <Summary>
        /// Returns the ARTarget type associated with this Viewer
        /// </Summary>
        /// <value>The AR target type.</value>
        public ARTarget ARTargetType
        {
            get { return arTargetType; }
        }

        /// <summary>
        /// Unity Event method: Called after Awake()
        /// </summary>
        private void Start()
        {
            ARTargetActivatorSubController.Instance.AddARTargetActivatorViewer(this);
        }

        /// <summary>
        /// Reports that this ARTarget has been deactivated
        /// </summary>
        public void DeactivateThisTarget()
        {
            Debug.Log("The ARTarget " + ARTargetType + " has been deactivated!");
        }
    }
}
