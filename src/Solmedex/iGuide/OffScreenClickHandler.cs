/*
 * Turns a single-finger tap, made after the off-screen button was selected, into a call to the
 * presenter, while ignoring swipes. A touch counts as a tap when it ends within
 * offScreenButtonSensitivity pixels horizontally of where it began. It is passed on only while the
 * presenter reports the off-screen button as not interactable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
	public class OffScreenClickHandler : MonoBehaviour
	{
		[SerializeField] private Button offScreenButton;
		/// <summary>
		/// Maximum horizontal travel in pixels for a touch to count as a tap. For example, with a
		/// value of 5, a 4 px move passes and a 12 px move does not.
		/// </summary>
		[SerializeField] [Range(0f, 10f)] private float offScreenButtonSensitivity;

		private float initialTouchPosition;
		private float finalTouchPosition;
		private bool offScreenButtonSelected = false;

		public void OnOffScreenButtonSelected()
		{
			offScreenButtonSelected = true;
		}

		private void Update()
		{
			// Frames with more than one touch are skipped entirely, so a second finger suspends
			// tracking for that frame.
			if (Input.touchCount == 1)
			{
				if(offScreenButtonSelected)
				{
					Touch touch = Input.GetTouch (0);
					TouchPhase swipePhase = touch.phase;

					if (swipePhase == TouchPhase.Began)
					{
						initialTouchPosition = touch.position.x;
					}
					else if(swipePhase == TouchPhase.Ended)
					{
						finalTouchPosition = touch.position.x;

					if ((Mathf.Abs(finalTouchPosition - initialTouchPosition) <= offScreenButtonSensitivity) && !UnityApplicationPresenter.Instance.OffScreenButtonInteractable)
						{
							UnityApplicationPresenter.Instance.OnOffScreenButtonSelected();
							Debug.Log("OnOffScreenButtonSelected function called");
							// The flag is cleared only when a tap is accepted. A rejected swipe
							// leaves it set for the next touch.
							offScreenButtonSelected = false;
						}
					}
				}
			}
		}
	}
}
