using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements BackgroundPlaneAbstractBehaviour.
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {

    }
}
