/*
 * Builds Unity coroutine enumerators that animate UI values from a start value to an end value
 * over a number of seconds. The animated values are image alpha, CanvasGroup alpha, the height of
 * a line point, button and textbox width and x position, uniform scale, and y position. The single
 * shared instance holds no state, so each enumerator keeps its own progress. An enumerator does
 * nothing until a MonoBehaviour passes it to StartCoroutine. Every loop sets a value, yields one
 * frame, and after the loop writes the exact final value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System.Collections.Generic;

namespace Solmedex.iGuide
{
	/// <summary>
	/// Animation helper class. To make a UI element fade in:
	/// AnimationCoroutines.Instance.LerpImageColor(gameobject,
	/// 0.0f, 1.0f, 1.0f)
	/// </summary>
	public class AnimationCoroutines
	{
		private static AnimationCoroutines instance = null;

		// Singleton constructor.
		private AnimationCoroutines()
		{
		}

		public static AnimationCoroutines Instance
		{
			get
			{
				// Creates the instance on the first read and returns that same instance
				// afterwards.
				if (instance == null)
				{
					instance = new AnimationCoroutines ();
				}
				return instance;
			}

		}

		/// <summary>
		/// Lerps the color of the image.
		/// </summary>
		/// <returns>The image color.</returns>
		/// <param name="renderer">Renderer.</param>
		/// <param name="initialValue">Initial value.</param>
		/// <param name="finalValue">Final value.</param>
		/// <param name="timeSeconds">Time seconds.</param>
		public IEnumerator LerpImageColor(GameObject renderer, float initialValue, float finalValue, float timeSeconds)
		{
			// Progress t runs from 0 to 1 in steps of deltaTime / timeSeconds. With timeSeconds
			// 0.5 at 60 frames per second each step is about 0.033, so the fade takes about 30
			// frames. The first frame shows initialValue because t is still 0.
			float t = 0;
			Image image = renderer.GetComponent<Image>();
			// Only alpha changes. The RGB values are copied once here and written back every
			// frame, so colour changes made elsewhere during the fade are overwritten.
			Color alphaColor = image.color;

			while (t < 1f) {
				float currentvalue = Mathf.Lerp (initialValue, finalValue, t);
				alphaColor.a = currentvalue;
				image.color = alphaColor;
				// Scaled Time.deltaTime is used, so t stops advancing while Time.timeScale is 0. A
				// timeSeconds of 0 makes the step infinite, and the loop ends after one frame.
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			// The last value set inside the loop used a t below 1, so finalValue is written here
			// to land on it exactly.
			alphaColor.a = finalValue;
			image.color = alphaColor;

		}

		/// <summary>
		/// Lerps the image alpha.
		/// </summary>
		/// <returns>The image alpha.</returns>
		/// <param name="image">Image.</param>
		/// <param name="initialValue">Initial value.</param>
		/// <param name="finalValue">Final value.</param>
		/// <param name="timeSeconds">Time seconds.</param>
		public IEnumerator LerpImageAlpha(Image image, float initialValue, float finalValue, float timeSeconds)
		{
			float t = 0;
			// Same fade as LerpImageColor, but it takes the Image directly instead of looking it
			// up on a GameObject.
			Color alphaColor = image.color;

			while (t < 1f) {
				float currentvalue = Mathf.Lerp (initialValue, finalValue, t);
				alphaColor.a = currentvalue;
				image.color = alphaColor;
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			alphaColor.a = finalValue;

			image.color = alphaColor;
		}

		public IEnumerator LerpLineRenderer(UILineRenderer lineRenderer, float initialValue, float finalValue, float timeSeconds)
		{
			float t = 0;
			while (t < 1f) {
				float currentvalue = Mathf.Lerp (initialValue, finalValue, t);
				// Only the y of the second point is animated, so the line needs at least two
				// points. The array element is changed in place, so SetAllDirty is called each
				// frame to make the renderer rebuild its mesh.
				lineRenderer.Points[1].y = currentvalue;
				lineRenderer.SetAllDirty();
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			lineRenderer.Points[1].y = finalValue;

			lineRenderer.SetAllDirty();
		}



		public IEnumerator ButtonLerp(GameObject renderer, GameObject buttonText, float initialWidth, float finalWidth, float initialPos, float finalPos, float timeSeconds, AnimationCurve animationCurve)
		{
			float t = 0;
			// Width goes to both the button rect and the text rect, so the label stays as wide as
			// the button. The x position goes only to the button rect.
			RectTransform rt = renderer.GetComponent(typeof (RectTransform)) as RectTransform;
			Vector2 size = rt.sizeDelta;
			Vector3 pos = rt.localPosition;

			RectTransform rtText = buttonText.GetComponent(typeof (RectTransform)) as RectTransform;
			Vector2 sizeText = rtText.sizeDelta;

			while (t < 1f)
			{
				// The curve reshapes progress before the lerp. Mathf.Lerp clamps its third
				// argument to 0..1, so curve values outside that range hold at the start or end
				// value. Example: widths 100 to 300 with s of 0.5 give 200.
				float s = animationCurve.Evaluate(t);

				float currentvalue = Mathf.Lerp(initialWidth, finalWidth, s);
				float currentPos = Mathf.Lerp(initialPos, finalPos, s);

				size.x = currentvalue;
				rt.sizeDelta = size;

				pos.x = currentPos;
				rt.localPosition = pos;

				sizeText.x = currentvalue;
				rtText.sizeDelta = sizeText;

				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			// The end state skips the curve, so it equals finalWidth and finalPos even if the
			// curve does not reach 1.
			size.x = finalWidth;
			rt.sizeDelta = size;

			pos.x = finalPos;
			rt.localPosition = pos;

			sizeText.x = finalWidth;
			rtText.sizeDelta = sizeText;
		}

		public IEnumerator LerpTextbox(Button renderer, Text buttonText, float initialWidth, float finalWidth, float initialPos, float finalPos, float timeSeconds, AnimationCurve animationCurve)
		{
			float t = 0;
			// Same animation as ButtonLerp, taking the Button and Text components instead of their
			// GameObjects.
			RectTransform rt = renderer.GetComponent(typeof (RectTransform)) as RectTransform;
			Vector2 size = rt.sizeDelta;
		    Vector3 pos = rt.localPosition;

			RectTransform rtText = buttonText.GetComponent(typeof (RectTransform)) as RectTransform;
			Vector2 sizeText = rtText.sizeDelta;

			while (t < 1f)
			{
				float s = animationCurve.Evaluate(t);

				float currentvalue = Mathf.Lerp(initialWidth, finalWidth, s);
				float currentPos = Mathf.Lerp(initialPos, finalPos, s);

				size.x = currentvalue;
				rt.sizeDelta = size;

			    pos.x = currentPos;
			    rt.localPosition = pos;

				sizeText.x = currentvalue;
				rtText.sizeDelta = sizeText;

				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			size.x = finalWidth;
			rt.sizeDelta = size;

		    pos.x = finalPos;
		    rt.localPosition = pos;

			sizeText.x = finalWidth;
			rtText.sizeDelta = sizeText;
		}

		/// <summary>
		/// The Canvas Group alpha value over seconds.
		/// </summary>
		/// <returns>Enuemrator.</returns>
		/// <param name="renderer">Canvas Group componenet.</param>
		/// <param name="initialValue">Initial alpha value.</param>
		/// <param name="finalValue">Final alpha value.</param>
		/// <param name="timeSeconds">Seconds.</param>
		public IEnumerator Lerp(GameObject renderer, float initialValue, float finalValue, float timeSeconds)
		{
			float t = 0;
			while (t < 1f) {
				float currentvalue = Mathf.Lerp (initialValue, finalValue, t);
				// The CanvasGroup is fetched every frame, so the GameObject must keep one for the
				// whole fade.
				renderer.GetComponent<CanvasGroup> ().alpha = currentvalue;
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			renderer.GetComponent<CanvasGroup> ().alpha = finalValue;
		}

		public IEnumerator LerpScale(Image image, float initialValue, float finalValue, float timeSeconds, AnimationCurve animationCurve)
		{
			float t = 0;
			while (t < 1f)
			{
				float s = animationCurve.Evaluate(t);
				float currentPos = Mathf.Lerp(initialValue, finalValue, s);
				// Applies the same factor to x, y and z, which replaces any non-uniform scale the
				// image had.
				image.transform.localScale = new Vector3(currentPos, currentPos, currentPos);
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			image.transform.localScale = new Vector3(finalValue, finalValue, finalValue);
		}

		public IEnumerator LerpCanvasGroup(CanvasGroup canvasGroup, float initialValue, float finalValue, float timeSeconds)
		{
			float t = 0;
			while (t < 1f)
			{
				canvasGroup.alpha = Mathf.Lerp(initialValue, finalValue, t);
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			canvasGroup.alpha = finalValue;
		}

		public IEnumerator LerpAnchorPos(GameObject renderer, float initialPos, float finalPos, float timeSeconds, AnimationCurve animationCurve)
		{
			float t = 0;
			RectTransform rt = renderer.GetComponent<RectTransform>();
			// Only y is animated. x and z keep the values read here.
			Vector3 pos = rt.anchoredPosition3D;
			while (t < 1f)
			{
				float s = animationCurve.Evaluate(t);
				float currentPos = Mathf.Lerp(initialPos, finalPos, s);
				pos.y = currentPos;
				rt.anchoredPosition3D = pos;
				t += Time.deltaTime / timeSeconds;
				yield return null;
			}
			pos.y = finalPos;
			rt.anchoredPosition3D = pos;
		}

	}
}
