namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements CloudRecoAbstractBehaviour - Cloud Recognition functionality.
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {

    }
}
