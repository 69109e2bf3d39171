/*
 * Hides and reveals the screen around an app pause. When NativeBridge reports a pause, the
 * CanvasGroup becomes fully opaque at once. On resume it fades back to transparent over one
 * second. The handler is added in Start and removed in OnDestroy, so callbacks stop once this
 * component is destroyed.
 */
using System.Collections;
using UnityEngine;

namespace Solmedex.iGuide {
	public class AppTransitionService : MonoBehaviour {
		/// <summary>
		/// Canvas group to apply the fade.
		/// </summary>
		[SerializeField]
		private CanvasGroup canvasGroup;

		/// <summary>
		/// Not serialized, so the resume fade always lasts one second.
		/// </summary>
		private float fadeTimeSeconds = 1f;

// METHODS

		private void Start() {
		  NativeBridge.Instance.AddPauseRequestHandler(OnApplicationPause);
		}

		private void OnDestroy() {
		  NativeBridge.Instance.RemovePauseRequestHandler(OnApplicationPause);
		}
		
		/// <summary>
		/// Apply fade effect before Unity events
		/// </summary>
	  	/// <param name="pause">True if app is about to be paused i.e. "home" pressed.</param>
		private void OnApplicationPause(bool pause) {
			if (pause == true) {
		       canvasGroup.alpha = 1f;
		  	} else {
				StartCoroutine(Fade(1f, 0f, fadeTimeSeconds));
			}
		}

		/// <summary>
		/// Start fading the Canvas Group alpha value over seconds.
		/// </summary>
		/// <returns>Enuemrator.</returns>
		/// <param name="start">Start alpha value.</param>
		/// <param name="end">End alpha value.</param>
		/// <param name="time">Seconds.</param>
		private IEnumerator Fade(float start, float end, float time) {
			float t = 0;
			while (t < 1f) {
				canvasGroup.alpha = Mathf.Lerp(start, end, t
			);
				t += Time.deltaTime / time;
				yield return null;
			}
			canvasGroup.alpha = end;
		}
	}
}
