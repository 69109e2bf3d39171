using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements DeviceTrackerAbstractBehaviour.
    /// </summary>
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {

    }
}
