using UnityEngine;

namespace Solmedex.iGuide
{
    public class ApplicationPauseManager : MonoBehaviour
    {
        /// <summary>
        /// Unity Event method: Called after Awake()
        /// </summary>
        private void Start()
        {
            NativeBridge.Instance.AddPauseRequestHandler(OnApplicationPause);
        }

        /// <summary>
        /// Unity Event method: Called before script is destroyed
        /// </summary>
        private void OnDestroy()
        {
            NativeBridge.Instance.RemovePauseRequestHandler(OnApplicationPause);
        }

        /// <summary>
        /// Unity callback, sent to objects when the application gets paused/unpaused
        /// </summary>
        /// <param name="pause">Is the application in a paused state? A value of 'true' indicates AR Visual has been sent to the background while a value of 'false' indicates AR Visual has returned to the foreground</param>
        private void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                UnityApplicationPresenter.Instance.OnApplicationPaused();
                Debug.Log("App has been paused in the background");
            }
            else
            {
                UnityApplicationPresenter.Instance.OnApplicationUnpaused();
                Debug.Log("App has been unpaused!");
            }
        }
    }
}
