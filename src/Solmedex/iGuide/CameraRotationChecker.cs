/*
 * Each frame, if the scene camera's yaw points backwards, asks the presenter to close all hotspot
 * labels and buttons.
 */
using UnityEngine;
namespace Solmedex.iGuide{
public class CameraRotationChecker : MonoBehaviour {

    [SerializeField]
    GameObject sceneCamera;

    float cameraYRotation;

    void Update() {
            if (IsCameraFacingBackwards()) {
                UnityApplicationPresenter.Instance.OnOffScreenButtonSelected();
            }
    }

		bool IsCameraFacingBackwards(){
			cameraYRotation = sceneCamera.transform.eulerAngles.y;
			// Unity reports eulerAngles.y in 0–360, so yaw 180 counts as backwards while 45 or 300
			// does not.
			if (cameraYRotation >= 90 && cameraYRotation <= 270) {
				Debug.Log ("Camera is facing backwards");
				return true;
			} else {
				return false;
			}
		}
}
}
