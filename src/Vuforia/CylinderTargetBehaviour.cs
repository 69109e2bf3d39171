using UnityEngine;

namespace Vuforia
{

    /// <summary>

    /// A MonoBehaviour that implements CylinderTargetAbstractBehaviour.

    /// </summary>

    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {

    }
}
