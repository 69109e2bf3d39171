/*
 * Runs a one-shot timed sequence when the object starts. After one second it animates the outline
 * instructions in and fades in the help outline. Fifteen seconds later it animates them out. If
 * the object is deactivated or destroyed first, the coroutine stops and the out step never runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
	public class OutlineInstructions : MonoBehaviour
	{
		private const float ANIMATEINTIME = 1f;
		/// <summary>
		/// This wait counts from the in-animation, so the instructions go out 16 seconds after
		/// Start.
		/// </summary>
		private const float ANIMATEOUTTIME = 15f;
			
		private void Start ()
		{
			Debug.Log ("The start function of the outline instructions class has been called");
			StartSequence();
		}

		/// <summary>
		/// Start the sequence of animations.
		/// </summary>
		private void StartSequence ()
		{
			StartCoroutine (OutlineInstructionsSequence ());
		}

		/// <summary>
		/// Create a sequence of instructions animation states.
		/// </summary>
		private IEnumerator OutlineInstructionsSequence ()
		{
			yield return new WaitForSeconds(ANIMATEINTIME);
			UnityApplicationPresenter.Instance.AnimateOutlineInstructionsIn ();
			UnityApplicationPresenter.Instance.FadeInHelpOutline ();

			yield return new WaitForSeconds (ANIMATEOUTTIME);
			UnityApplicationPresenter.Instance.AnimateOutlineInstructionsOut ();
		}
	}
}
