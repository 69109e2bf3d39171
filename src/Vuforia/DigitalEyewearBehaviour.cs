/*
 * Makes the scene's DigitalEyewearBehaviour reachable through a static Instance.
 */
using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A MonoBehaviour that implements DigitalEyewearAbstractBehaviour.
    /// </summary>
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {
        #region PRIVATE_MEMBER_VARIABLES

        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;

        #endregion // PRIVATE_MEMBER_VARIABLES



        #region PUBLIC_PROPERTIES

        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // Searches the scene only while nothing is cached. The first object found is kept;
                // if none exists, null is returned and the search repeats on the next access.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }

                return mDigitalEyewearBehaviour;
            }
        }

        #endregion // PUBLIC_PROPERTIES

    }
}
