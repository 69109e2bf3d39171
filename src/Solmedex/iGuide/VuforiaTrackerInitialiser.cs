/*
 * Reports initialisation complete to the application presenter 0.05 seconds after Start. It uses a
 * short coroutine delay rather than an initialisation callback.
 */
using System.Collections;
using System.Collections.Generic;
using Solmedex.TargetTracking;

using UnityEngine;
using Vuforia;

namespace Solmedex.iGuide
{
	public class VuforiaTrackerInitialiser : MonoBehaviour
	{
		private void Start ()
		{
			StartCoroutine (VuforiaFakeStartupCall ());
		}

		private IEnumerator VuforiaFakeStartupCall()
		{
			// Pushes the report past the current frame, so the Start methods of objects already in
			// the scene have run by then.
			yield return new WaitForSeconds(0.05f);
			Debug.Log("Vuforia finished initialising, calling OnInitialisedComplete");
			OnInitialisedComplete ();
		}

		private void OnInitialisedComplete()
		{
			UnityApplicationPresenter.Instance.OnInitialisedComplete ();
		}

		private void OnInitialiseFail()
		{
			UnityApplicationPresenter.Instance.OnInitialiseFail ();
		}


	}
}
