using UnityEngine;



namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements ImageTargetAbstractBehaviour.
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}
