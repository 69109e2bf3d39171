/*
 * Slides the image search button vertically between a spot below the canvas and a visible spot,
 * and starts the scene change when it is clicked. Start registers this manager with the
 * application presenter and parks the button at y -1080. Show and Hide stop any running slide,
 * recompute both positions from the current canvas size, and start ScrollButton, which waits and
 * then runs Lerp. Showing waits 3 seconds first, while hiding starts at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class ImageSearchButtonViewManager : MonoBehaviour
	{
		/// <summary>
		/// Time in seconds that a full slide from one end to the other takes.
		/// </summary>
		private const float SCROLL_TIME = 0.5f;

		[SerializeField] private RectTransform rectTransform;
		[SerializeField] private Button button;

		/// <summary>
		/// Extra upward gap, in local units, added to the visible position on top of the button's
		/// own height.
		/// </summary>
		[SerializeField] private float onScreenPositionOffset;

		private float offScreenPosition;
		private float onScreenPosition;

		private Coroutine scrollCoroutine;

		private void Start()
		{
			UnityApplicationPresenter.Instance.SetImageSearchButtonViewController(this);
			// Parks the button off screen before any position has been calculated.
			rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, -1080f, 0f);
		}

		public void ShowImageSearchButton()
		{
			Debug.Log ("Image search button is being shown!");

			if(scrollCoroutine != null)
			{
				// Halts every coroutine on this component, including a Lerp still running from an
				// earlier slide.
				StopAllCoroutines ();
			}

			SetImagePositions ();
			scrollCoroutine = StartCoroutine (ScrollButton (3f, offScreenPosition, onScreenPosition));
		}

		public void HideImageSearchButton()
		{
			Debug.Log("Image search button is being hidden!");

			if(scrollCoroutine != null)
			{
				StopAllCoroutines ();
			}

			SetImagePositions ();
			scrollCoroutine = StartCoroutine (ScrollButton (0f, onScreenPosition, offScreenPosition));
		}

		public void OnClick()
		{
			Debug.Log("Image Search Button has been clicked!");

			UnityApplicationPresenter.Instance.LayerCount = 1;
			UnityApplicationPresenter.Instance.OnSceneChanged();
		}

		private void SetImagePositions()
		{
			Debug.Log ("Calculating VR button image positions");

			RectTransform canvasRect = rectTransform.root.GetComponent<RectTransform> ();

			// Uses centre-anchored local y. For example, a canvas height of 1920 and a button
			// height of 200 give an off-screen position of -960 - 100 = -1060. With an offset of
			// 40, the on-screen position is -1060 + 200 + 40 = -820.
			offScreenPosition = -(canvasRect.rect.height / 2f) - (rectTransform.rect.height / 2f);
			onScreenPosition = offScreenPosition + rectTransform.rect.height + onScreenPositionOffset;

			Debug.Log ("onScreenPosition: " + onScreenPosition + " offScreenPosition: " + offScreenPosition);
		}

		/// <summary>
		/// Gives the fraction of the way current lies from min to max. The result goes below 0 or
		/// above 1 outside that range, which is why Lerp clamps it.
		/// </summary>
		private float CalculatePercentage(float current, float min, float max)
		{
			return (current - min)/(max - min);

		}

		private IEnumerator ScrollButton(float waitTime, float from, float to)
		{
			yield return new WaitForSeconds (waitTime);
			yield return StartCoroutine (Lerp (from, to));

			// Cleared when the slide finishes, so the next Show or Hide finds nothing to stop.
			scrollCoroutine = null;
		}

		private IEnumerator Lerp(float from, float to)
		{
			float t = 0f;


			// Starting t from the current y lets an interrupted slide continue from where it
			// stopped. For example, sliding from -1060 to -820 while at -940 gives t 0.5, so 0.25
			// s remain.
			t = Mathf.Clamp01(CalculatePercentage(rectTransform.localPosition.y, from, to));



			while (t <= 1f) //change of position
			{
				float newY = Mathf.Lerp (from, to, t);

				rectTransform.localPosition = new Vector3 (rectTransform.localPosition.x, newY, rectTransform.localPosition.z);
				// Makes t grow from 0 to 1 over SCROLL_TIME seconds, whatever the frame rate.
				t += Time.deltaTime / SCROLL_TIME;
				yield return null;
			}

			// Snaps to the end point, because the last loop step can stop just short of it.
			rectTransform.localPosition = new Vector3 (rectTransform.localPosition.x, to, rectTransform.localPosition.z);
		}
	}
}
