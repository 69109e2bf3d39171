/*
 * Shows the outline-alignment instructions panel and fades the outline image behind it. The
 * panel's height is fitted to the translated text on start and again on every resize notification
 * from NativeBridge. Show and hide slide the panel vertically between a position above the canvas
 * and an on-screen position. Both positions are recomputed from the current canvas height on every
 * call. Fades keep one running coroutine handle and scrolls two, the scroll and the slide it waits
 * on, so a new request stops the previous one before starting its own.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class OutlineInstructionsViewer : MonoBehaviour
    {
        [SerializeField] Text instructions;
        [SerializeField] CanvasGroup outlineCanvasGroup;
        [SerializeField] RectTransform instructionsBackground;
        /// <summary>
        /// Extra distance below the fully revealed position, subtracted when the on-screen y is
        /// computed.
        /// </summary>
        [SerializeField] float onScreenPositionOffset;
        
        float offScreenPosition;
        float onScreenPosition;

        private Coroutine scrollCoroutine;
        private Coroutine slideCoroutine;
        private Coroutine fadeCoroutine;

        private bool isInstructionsOut = false;
        private bool hasFadedIn = false;

        private const float SCROLL_TIME = 1.5f;
        private const float OUTLINEFADE_TIME = 1f;
        /// <summary>
        /// Vertical space added around the text; the text rect later gets back exactly its
        /// preferred height.
        /// </summary>
        private const float HEIGHT_PADDING = 60f;

        public bool IsInstructionsOut
        {
            get { return isInstructionsOut; }
        }

        public bool HasFadedIn
        {
            get { return hasFadedIn; }
        }

        private void Start()
        {
            // Registering here makes every resize notification refit the panel to the text.
            NativeBridge.Instance.AddResizedNotificationHandler(AdjustInstructionsBackgroundSize);
            UnityApplicationPresenter.Instance.SetOutlineInstructionsViewer(this);
            InitialiseValues();
            // Parks the panel at a fixed y of 1080 until the first show or hide computes real
            // positions.
            instructionsBackground.localPosition = new Vector3(instructionsBackground.localPosition.x, 1080f, 0f);
        }

        private void InitialiseValues()
        {
            Debug.Log("Initialising Outline Instruction values");
            outlineCanvasGroup.alpha = 0f;
            isInstructionsOut = false;
            hasFadedIn = false;

            AdjustInstructionsBackgroundSize();
        }

        private void AdjustInstructionsBackgroundSize()
        {
            Debug.Log("Getting Instructions Background Parameters");
            
            // Setting the text first matters because preferredHeight below is measured from the
            // string currently assigned.
            GetInstructionText();

            RectTransform outlineInstructionsBackgroundTransform = instructionsBackground.GetComponent<RectTransform>();
            Vector2 instructionBackgroundSize = outlineInstructionsBackgroundTransform.sizeDelta;
            // Example: a preferredHeight of 120 gives a background of 180 and a text rect of 180 -
            // 60 = 120.
            instructionBackgroundSize.y = GetInstructionBackgroundHeight();
            outlineInstructionsBackgroundTransform.sizeDelta = instructionBackgroundSize;

            RectTransform instructionsTransform = instructions.GetComponent<RectTransform>();
            Vector2 instructionsSize = instructionsTransform.sizeDelta;
            instructionsSize.y = GetInstructionBackgroundHeight() - HEIGHT_PADDING;
            instructionsTransform.sizeDelta = instructionsSize;
        }

        private float GetInstructionBackgroundHeight()
        {
            return instructions.preferredHeight + HEIGHT_PADDING;
        }

        private void GetInstructionText()
        {
            instructions.text = IGuideI18N.Instance.GetString(ResourceKey.page_visualsearch_align_outline_text);
        }

        [ContextMenu("Fade In Outline")]
        public void FadeInOutline()
        {
            // Stopping the running fade keeps two lerps from writing the same alpha at once.
            if(fadeCoroutine != null)
            {
                StopCoroutine(fadeCoroutine);
            }
            // Always restarts from alpha 0. Fade-out instead starts from the current alpha, so an
            // interrupted fade-out does not jump.
            fadeCoroutine = StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(outlineCanvasGroup, 0f, 1f, OUTLINEFADE_TIME));
            hasFadedIn = true;
        }

        [ContextMenu("Fade Out Outline")]
        public void FadeOutOutline()
        {
            if (fadeCoroutine != null)
            {
                StopCoroutine(fadeCoroutine);
            }
            fadeCoroutine = StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(outlineCanvasGroup, outlineCanvasGroup.alpha, 0f, OUTLINEFADE_TIME));
            hasFadedIn = false;
        }

        [ContextMenu("Show Text")]
        public void ShowOutlineInstructions()
        {
            Debug.Log("Outline instructions is being shown!");
            if (scrollCoroutine != null)
            {
                StopCoroutine(scrollCoroutine);
            }
            if (slideCoroutine != null)
            {
                StopCoroutine(slideCoroutine);
            }
            SetImagePositions();
            // The 0 wait starts the slide at once; Lerp resumes from the panel's current y, so
            // reversing a half-finished slide carries on from where it stopped.
            scrollCoroutine = StartCoroutine(ScrollButton(0f, offScreenPosition, onScreenPosition));
            isInstructionsOut = true;
        }

        [ContextMenu("Hide Text")]
        public void HideOutlineInstructions()
        {
            Debug.Log("Outline instructions is being hidden!");
            if (scrollCoroutine != null)
            {
                StopCoroutine(scrollCoroutine);
            }
            if (slideCoroutine != null)
            {
                StopCoroutine(slideCoroutine);
            }
            SetImagePositions();
            scrollCoroutine = StartCoroutine(ScrollButton(0f, onScreenPosition, offScreenPosition));
            isInstructionsOut = false;
        }

        private void SetImagePositions()
        {
            RectTransform canvasRect = instructionsBackground.root.GetComponent<RectTransform>();
            // Example: a canvas 1920 high and a panel 180 high give 960 + 90 = 1050.
            offScreenPosition = 0f + canvasRect.rect.height / 2 + GetInstructionBackgroundHeight() / 2;
            // Continuing the example with an offset of 20: 1050 - 180 - 20 = 850.
            onScreenPosition = offScreenPosition - instructionsBackground.rect.height - onScreenPositionOffset;
        }

        /// <summary>
        /// Gives where current lies between min and max as a fraction, for example 950 between 1050
        /// and 850 gives 0.5.
        /// </summary>
        private float CalculatePercentage(float current, float min, float max)
        {
            return (current - min) / (max - min);
        }

        // This function will add a delay so that the timings of the lerp can be better controlled.
        private IEnumerator ScrollButton(float waitTime, float from, float to)
        {
            yield return new WaitForSeconds(waitTime);
            slideCoroutine = StartCoroutine(Lerp(from, to));
            yield return slideCoroutine;
            // Clearing the handle after the slide completes means the next show or hide has no
            // scroll to stop.
            scrollCoroutine = null;
        }

        private IEnumerator Lerp(float from, float to)
        {
            float t = 0f;

            // Starting t from the current position shortens the slide: at 0.5, only about 0.75 of
            // the 1.5 seconds remain.
            t = Mathf.Clamp01(CalculatePercentage(instructionsBackground.localPosition.y, from, to));

            while (t <= 1f)
            {
                float newY = Mathf.Lerp(from, to, t);
                instructionsBackground.localPosition = new Vector3(instructionsBackground.localPosition.x, newY, instructionsBackground.localPosition.z);
                // Advances by the frame's share of SCROLL_TIME, so the slide takes the same time
                // at any frame rate.
                t += Time.deltaTime / SCROLL_TIME;

                yield return null;
            }

            // The loop can leave on a step before t reaches exactly 1, so this puts the panel
            // exactly on the target.
            instructionsBackground.localPosition = new Vector3(instructionsBackground.localPosition.x, to, instructionsBackground.localPosition.z);
        }
    }
}
