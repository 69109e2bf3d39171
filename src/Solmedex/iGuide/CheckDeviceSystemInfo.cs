/*
 * Reports gyroscope support and logs the result; the presenter hides the gyro button when this
 * returns false.
 */
using UnityEngine;
namespace Solmedex.iGuide {
public class CheckDeviceSystemInfo {

    public static bool isGyroSupported() {
        if (!SystemInfo.supportsGyroscope) {
            Debug.Log("No gyroscope support found! Disabling gyroscope control button");
            return false;
        } else {
            Debug.Log("Gyroscope support found!");
            return true;
        }
    }


}
}
