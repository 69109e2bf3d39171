/*
 * Drives one hotspot label that grows open after a delay. On Start the label gets its localised
 * text, the service registers with StalkAnimationSubconttroller, and the button is collapsed to
 * zero width. A resize handler is also added so the text is fetched again after a resize.
 * OpenStalkLabel waits stalkLineAnimationTime and then widens the button to fit the text, while
 * CloseStalkImmediately cancels that and collapses the button again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class StalkAnimationService : MonoBehaviour
    {


        [SerializeField]
        Button                  labelButton;
        [SerializeField]
        Text                    labelText;
        [SerializeField]
        AnimationCurve          openingAnimationCurve;


        [SerializeField]
        Hotspot                 parentHotspot;
        [SerializeField]
        Hotspot                 labelHotspot;

        [SerializeField]
        bool                    reverseLabelDirection;

        [SerializeField]
        float                   labelPadding                    = 10f;
        [SerializeField]
        float                   stalkLineAnimationTime          = 1.8f;
        const float             OPENING_LINE_SPEED              = 0.5f;
        const float             OPENING_LABEL_SPEED             = 0.5f;

        /// <summary>
        /// Exposes parentHotspot, while the label text comes from labelHotspot, so the two can be
        /// different hotspots.
        /// </summary>
        public Hotspot          Hotspot { get { return parentHotspot; } }







        void Start()
        {
            GetAndAssignLabelText();
            StalkAnimationSubconttroller.Instance.AddStalkAnimationService(this);
            InitialiaseStalkValues();
            NativeBridge.Instance.AddResizedNotificationHandler(GetAndAssignLabelText);

        }

        void InitialiaseStalkValues()
        {
            // Only the width is zeroed; the current height of the button is kept.
            labelButton.GetComponent<RectTransform>().sizeDelta = new Vector2(0, labelButton.GetComponent<RectTransform>().sizeDelta.y);
        }



        public void OpenStalkLabel()
        {
            StartCoroutine(OpenStalkLabelAfterSeconds());
        }

        public void CloseStalkImmediately()
        {
            // Stops every coroutine on this component, including an open still waiting out its
            // delay, so the label can't widen after being closed.
            StopAllCoroutines();
            InitialiaseStalkValues();
        }

        IEnumerator OpenStalkLabelAfterSeconds()
        {
            yield return new WaitForSeconds(stalkLineAnimationTime);

            if(!reverseLabelDirection)
            {
                // The width is measured now, after the delay. For example, a preferredWidth of 90
                // and a padding of 10 give 100, so the values 0→100 and 0→50 are passed; the
                // reversed branch passes −50 instead of 50.
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, 0f, GetButtonWidth(), 0f, GetButtonWidth() / 2f, OPENING_LABEL_SPEED, openingAnimationCurve));
            }

            else
            {
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, 0f, GetButtonWidth(), 0f, -GetButtonWidth() / 2f, OPENING_LABEL_SPEED, openingAnimationCurve));
            }
        }


        void GetAndAssignLabelText()
        {
            labelText.text = IGuideI18N.Instance.GetString(labelHotspot.GetResourceKey());
        }

        float GetButtonWidth()
        {
            return (labelText.preferredWidth + labelPadding);
        }


 
    }



}
