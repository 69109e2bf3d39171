using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class ColorFollower : MonoBehaviour
    {
        [SerializeField]
        private Image followerImage;
        [SerializeField]
        private Image realImage;

        /// <summary>
        /// Unity Event method: Called once for frame
        /// </summary>
        private void Update()
        {
            followerImage.color = realImage.color;
        }
    }
}
