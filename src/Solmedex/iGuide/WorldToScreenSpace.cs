/*
 * Keeps a UI element over a world object each frame by projecting the object's position through
 * the main camera into the parent canvas's coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class WorldToScreenSpace : MonoBehaviour
	{
		[SerializeField]
		public GameObject   worldObject;

		RectTransform       uI_Element;
		RectTransform       canvasRect;
		Renderer            worldObjectRenderer;

		Button[]            buttonArray;
		CanvasRenderer[]    canvasRendererArray;

		private void        Start() 
		{
			uI_Element              = GetComponent<RectTransform>();
			canvasRect              = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
			worldObjectRenderer     = worldObject.GetComponent<Renderer>();
		}

		private void        LateUpdate() 
		{
            // LateUpdate runs after every Update, so any movement made there this frame is already
            // included.
            uI_Element.anchoredPosition = WorldToScreen(worldObject.transform.position);

            canvasRendererArray = gameObject.GetComponentsInChildren<CanvasRenderer>();
            buttonArray = gameObject.GetComponentsInChildren<Button>();
        }

		Vector2 WorldToScreen(Vector3 position)
		{
			Vector2 viewportPosition    = Camera.main.WorldToViewportPoint(position);
			// Maps viewport values from 0 to 1 onto coordinates centred on the canvas. For
			// example, on a 1080×1920 canvas, viewport (0.5, 0.5) gives (0, 0) and (0, 0) gives
			// (−540, −960). This matches anchoredPosition when the element is anchored at the
			// canvas centre.
			Vector2 worldObjectScreenPosition = new Vector2((viewportPosition.x * canvasRect.sizeDelta.x) - (canvasRect.sizeDelta.x * 0.5f),(viewportPosition.y * canvasRect.sizeDelta.y) - (canvasRect.sizeDelta.y * 0.5f));

			return worldObjectScreenPosition;
		}

		bool CheckRendererIsWithinCameraView(Renderer renderer, Camera camera)
		{
			var worldObjectPlanes	= GeometryUtility.CalculateFrustumPlanes(camera);
			return GeometryUtility.TestPlanesAABB(worldObjectPlanes, renderer.bounds);
		}
	}

}
