using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements HideExcessAreaAbstractBehaviour.
    /// </summary>
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
    }
}
