/*
 * Plays a fixed intro for one hotspot label as soon as it starts. The text is localised, and both
 * lines' end points and the button width are set to zero. Then the vertical line, the horizontal
 * line and finally the label are animated one after another. Each step is yielded, so the next
 * begins only when the previous coroutine has ended.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Solmedex.iGuide
{
    public class StalkLabelController : MonoBehaviour
    {


        [SerializeField]
        UILineRenderer          verticalLine;
        [SerializeField]
        UILineRenderer          horizontalLine;
        [SerializeField]
        Button                  labelButton;
        [SerializeField]
        Text                    labelText;
        [SerializeField]
        AnimationCurve          openingAnimationCurve;
            
  
        [SerializeField]
        Hotspot                 hotspot;

        [SerializeField]
        float                   labelPadding                    = 10f;
        const float             OPENING_LINE_SPEED              = 0.5f;
        const float             OPENING_LABEL_SPEED             = 0.5f;




        void Start()
        {
            GetAndAssignLabelText();
            InitialiseLabelValues();
            StartCoroutine(DrawLines());
        }


        void InitialiseLabelValues()
        {
            // Writing into an element of the points array calls no property setter, so the
            // SetAllDirty calls below are what make the lines rebuild with the zeroed ends.
            horizontalLine.Points[1].y = 0;
            verticalLine.Points[1].y = 0;

            horizontalLine.SetAllDirty();
            verticalLine.SetAllDirty();

            labelButton.GetComponent<RectTransform>().sizeDelta = new Vector2(0, labelButton.GetComponent<RectTransform>().sizeDelta.y);
        }


		IEnumerator DrawLines()
        {
            // Each line grows its end from 0 to 30 in turn, and LerpLineRenderer is given
            // OPENING_LINE_SPEED.
            yield return StartCoroutine(AnimateLabelLine(verticalLine, 30));
            yield return StartCoroutine(AnimateLabelLine(horizontalLine, 30));
            yield return StartCoroutine(OpenLabel());
		}

		IEnumerator OpenLabel()
        {
			yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, 0f, GetButtonWidth(), 0f, GetButtonWidth() / 2f, OPENING_LABEL_SPEED, openingAnimationCurve));
		}

		void CloseLabelAndLineImmediately()
        {
            
        }





        void GetAndAssignLabelText()
        {
            labelText.text = IGuideI18N.Instance.GetString(hotspot.GetResourceKey());
        }

        float GetButtonWidth()
        {
            // The label width is the text's preferred width plus labelPadding, for example 90 + 10
            // = 100.
            return (labelText.preferredWidth + labelPadding);
        }

        IEnumerator AnimateLabelLine(UILineRenderer lineRenderer, float finalPosition)
        {
            yield return StartCoroutine(AnimationCoroutines.Instance.LerpLineRenderer(lineRenderer, 0, finalPosition, OPENING_LINE_SPEED));
        }




    }



}
