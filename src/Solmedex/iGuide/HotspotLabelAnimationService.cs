/*
 * Drives one point-of-interest label through its open and close sequence: the bubble scales up, a
 * line stretches out from it, and then a text box widens from the line's end. Closing runs the
 * same steps in reverse order. Label text, half-width, line length and heights are computed in
 * GetLabelParameters, once at start and again on every resize notification. They are copied into
 * the manipulated fields, whose signs CheckInitialButtonPosition flips when the follower sits near
 * the right edge or the top or bottom of the screen. Show and Hide stop any running sequence
 * before starting the opposite one, and IsOpen stops the same one from starting twice. While the
 * label is open, Update re-places the box and the line end every frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;
using System.Collections;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class HotspotLabelAnimationService : MonoBehaviour
    {
        /// <summary>
        /// Target height of the line's far end above the bubble; it is negated when the label has
        /// to open downward near a vertical screen edge.
        /// </summary>
        [SerializeField]
        [Header("Line Parameters")]
        private float finalLinePosition = 200f;

        /// <summary>
        /// Added to the text's preferred width to give the full box width, e.g. 198 + 52 = 250.
        /// </summary>
        [SerializeField]
        [Header("Label Parameters")]
        private float labelPadding = 52f;

        [SerializeField]
        private Hotspot hotspot;

        [SerializeField]
        private UILineRenderer lineRenderer;

        [SerializeField]
        private Button labelButton;

        [SerializeField]
        private Image hotspotButtonImage;

        [SerializeField]
        private Image arrowImage;

        [SerializeField]
        private Image bubbleImage;

        [SerializeField]
        private Text labelText;

        /// <summary>
        /// The line's local position is reset to this offset, together with the vertical one, every
        /// time the label opens.
        /// </summary>
        [SerializeField]
        private float linePaddingHorizontal;

        [SerializeField]
        private float linePaddingVertical;

        /// <summary>
        /// When set, the box slides to the other side of the line: its target x is negated after
        /// the edge check has chosen a sign.
        /// </summary>
        [SerializeField]
        private bool flipLabelHorizontal = false;

        /// <summary>
        /// Subtracted from the arrow's anchored x for left-to-right text and added for
        /// right-to-left, so the arrow sits inset from the box corner.
        /// </summary>
        [SerializeField]
        private float distanceOfArrowFromTheCorner = default(float);

        [SerializeField]
        [Header("Animation Behaviour")]
        private AnimationCurve openingAnimationCurve;

        [SerializeField]
        private AnimationCurve closingAnimationCurve;

        [SerializeField]
        private AnimationCurve bubbleAnimationCurve;

        [SerializeField]
        private Transform followerTransform;

        /// <summary>
        /// Enables the edge checks and the per-frame repositioning; when false the line always
        /// opens to +LinePosition and the box keeps the values from GetLabelParameters.
        /// </summary>
        [SerializeField]
        private bool WorldSpaceHotspotFollowerInScreenspace = false;

        /// <summary>
        /// Local y given to the box when the line points up; reverseButtonHeight is used instead
        /// when the line points down.
        /// </summary>
        [SerializeField]
        private float buttonHeight = default(float);

        [SerializeField]
        private float reverseButtonHeight = default(float);

        private Coroutine openingCoroutine;

        private Coroutine closingCoroutine;

        /// <summary>
        /// Half the current box width, stored by ButtonOpenDirection and read through
        /// ButtonDirection as the unsigned base for manipulatedWidth.
        /// </summary>
        private float buttonOpenDirectionValue;

        /// <summary>
        /// Signed copies used by the running sequence: CheckInitialButtonPosition negates the width
        /// near the right edge and the line near a vertical edge, e.g. 125 becomes -125 so the box
        /// opens to the left.
        /// </summary>
        private float manipulatedWidth;

        private float manipulatedLinePosition;

        private float manipulatedButtonHeight;

        private float manipulatedReverseButtonHeight;

        /// <summary>
        /// Set when the text box starts opening and cleared when it starts closing, so Update only
        /// moves the box once the opening sequence has reached the text box.
        /// </summary>
        private bool hasBeenOpened = false;

        private const float FADE_TIME = 0.25f;

        private const float OPENING_LINE_SPEED = 0.18f;

        private const float CLOSING_LINE_SPEED = 0.1f;

        private const float OPENING_LABEL_SPEED = 0.5f;

        private const float CLOSING_LABEL_SPEED = 0.25f;

        private const float BUBBLE_ANIMATE_SPEED = 0.25f;

        /// <summary>
        /// The character length beyond which StringModifier considers a line break.
        /// </summary>
        private const int CHARACTER_LIMIT = 20;

        /// <summary>
        /// Serves as both the minimum number of spaces needed to split and the position of the
        /// space that becomes the break.
        /// </summary>
        private const int SPLIT_AT_SPACE = 2;

        public Hotspot HotspotId
        {
            get
            {
                return hotspot;
            }
        }

        public bool IsOpen { get; private set; }

        private float ButtonDirection
        {
            get
            {
                return buttonOpenDirectionValue;
            }
        }

        private float LinePosition
        {
            get
            {
                return finalLinePosition;
            }
        }

        private float ButtonHeight
        {
            get
            {
                return buttonHeight;
            }
        }

        private void Start()
        {
            // The text and sizes have to exist before the presenter holds this label, and the
            // resize handler registered below re-runs the same calculation.
            GetLabelParameters();
            HotspotLabelPresenter.Instance.AddHotspotLabelAnimationService(this);
            //Hide the label
            hotspotButtonImage.color = new Color(hotspotButtonImage.color.r, hotspotButtonImage.color.g, hotspotButtonImage.color.b, 0.0f);
            //Set default state of the bubble
            bubbleImage.transform.localScale = new Vector3(0f, 0f, 0f);

            NativeBridge.Instance.AddResizedNotificationHandler(GetLabelParameters);
        }

        public void ShowHotspotLabel()
        {
            if(!IsOpen)
            {
                // Stops a closing sequence midway; the opening sequence then restarts its bubble
                // and line animations from zero rather than from where the close left them.
                StopAllCoroutines();

                IsOpen = true;

                CheckForOpeningLabelParameters();
            }
        }

        public void HideHotspotLabel()
        {
            if (IsOpen)
            {
                // Stops an opening sequence midway; the close then shrinks the line from its
                // current end and the box from its current width and x.
                StopAllCoroutines();

                IsOpen = false;

                //Fade out the label
                CheckForClosingLabelParameters();
            }
        }

        /// <summary>
        /// Puts every visual into its closed state within one frame, with no animation, and clears
        /// hasBeenOpened so Update stops repositioning.
        /// </summary>
        public void HideHotspotLabelImmediately()
        {
            StopAllCoroutines();

            // Collapses the line's second point back to the bubble's height.
            lineRenderer.Points[1].y = 0;
            lineRenderer.SetAllDirty();

            RectTransform rectTransform = labelButton.GetComponent<RectTransform>();
            // A zero width hides the text box and keeps its height.
            rectTransform.sizeDelta = new Vector2(0, rectTransform.sizeDelta.y);

            hotspotButtonImage.color = new Color(hotspotButtonImage.color.r, hotspotButtonImage.color.g, hotspotButtonImage.color.b, 0.0f);
            bubbleImage.transform.localScale = new Vector3(0f, 0f, 0f);
            IsOpen = false;
            hasBeenOpened = false;
        }

        /// <summary>
        /// The steps run strictly in order; the edge check must finish before the line animates,
        /// because it sets the line's sign and the box height. The button stays non-interactable
        /// until the arrow reaches its final anchor.
        /// </summary>
        private IEnumerator OpenLabel(float initialAnchorValue, float initialArrowPosition, float finalAnchorValue, float finalArrowPosition)
        {
            labelButton.interactable = false;

            //Reset the line renderer relative to the button
            SetLineRendererAsChild();

            //Set the initial arrow position
            ChangeButtonArrowAnchor(initialAnchorValue, initialArrowPosition);

            yield return StartCoroutine(CheckInitialButtonPosition());

            //Animate the bubble image
            yield return StartCoroutine(AnimateBubble(0f, 1.0f, BUBBLE_ANIMATE_SPEED));

            //Animate the line
            yield return StartCoroutine(AnimateLabelLine(0f, manipulatedLinePosition, OPENING_LINE_SPEED));

            //Animate the textbox
            yield return StartCoroutine(OpenLabelTextbox());

            //Set the offscreen button interactable to false
            UnityApplicationPresenter.Instance.OffScreenButtonInteractable = false;

            //Set the final arrow position
            ChangeButtonArrowAnchor(finalAnchorValue, finalArrowPosition);

            //Set the label interactable
            labelButton.interactable = true;

            openingCoroutine = null;
        }

        /// <summary>
        /// Reverses OpenLabel's order: box, then line, then bubble. The line retracts from its
        /// current Points[1].y, so a downward line, or one cut short by Hide, still shrinks from
        /// its real end.
        /// </summary>
        private IEnumerator CloseLabel(float initialAnchorValue, float initialArrowPosition, float finalAnchorValue, float finalArrowPosition)
        {
            labelButton.interactable = false;

            //Set the initial arrow position
            ChangeButtonArrowAnchor(initialAnchorValue, initialArrowPosition);

            //Animate the textbox
            yield return StartCoroutine(CloseLabelTextBox());

            //Animate the line
            yield return StartCoroutine(AnimateLabelLine(lineRenderer.Points[1].y, 0f, CLOSING_LINE_SPEED));

            //Animate the bubble image
            yield return StartCoroutine(AnimateBubble(1.0f, 0f, BUBBLE_ANIMATE_SPEED));

            //Set the final arrow position
            ChangeButtonArrowAnchor(finalAnchorValue, finalArrowPosition);

            //Set the label interactable
            labelButton.interactable = true;

            closingCoroutine = null;
        }

        /// <summary>
        /// Traced through ChangeButtonArrowAnchor with a 250-wide button and a 20 inset.
        /// Left-to-right starts at anchor 0 with x = 500/2 - 20 = 230 and ends at anchor 1 with x =
        /// -20. Right-to-left starts at anchor 1 with x = -500/2 + 20 = -230 and ends at anchor 0
        /// with x = 20.
        /// </summary>
        private void CheckForOpeningLabelParameters()
        {
            if (NativeBridge.Instance.GetI18NTextDirection() == TextDirection.RIGHT_TO_LEFT)
            {
                openingCoroutine = StartCoroutine(OpenLabel(1f, -GetButtonWidth() * 2, 0f, 0f));
            }
            else
            {
                openingCoroutine = StartCoroutine(OpenLabel(0f, GetButtonWidth() * 2, 1f, 0f));
            }
        }

        /// <summary>
        /// Closing passes the positive doubled width in both directions: left-to-right starts from
        /// the middle anchor with x = 230 and ends at anchor 1, while right-to-left stays at anchor
        /// 0 and moves from x = 270 to x = 20.
        /// </summary>
        private void CheckForClosingLabelParameters()
        {
            if (NativeBridge.Instance.GetI18NTextDirection() == TextDirection.RIGHT_TO_LEFT)
            {
                closingCoroutine = StartCoroutine(CloseLabel(0f, GetButtonWidth() * 2f, 0f, 0f));
            }
            else
            {
                closingCoroutine = StartCoroutine(CloseLabel(0.5f, GetButtonWidth() * 2f, 1f, 0f));
            }
        }

        /// <summary>
        /// For right-to-left text, the text moves 26 units to the other side of the box and aligns
        /// right, and the arrow turns 180 degrees about z. The left-to-right branch zeroes all
        /// three arrow angles, not only z.
        /// </summary>
        private void CheckTextDirection()
        {
            float initialTextPosition = labelText.rectTransform.localPosition.x;
            float initialArrowPosititon = arrowImage.rectTransform.localPosition.x;

            if (NativeBridge.Instance.GetI18NTextDirection() == TextDirection.RIGHT_TO_LEFT)
            {
                //Set alignment to right
                labelText.rectTransform.localPosition = new Vector3(-26, labelText.rectTransform.localPosition.y, labelText.rectTransform.localPosition.z);
                labelText.alignment = TextAnchor.MiddleRight;

                arrowImage.transform.eulerAngles = new Vector3(arrowImage.transform.eulerAngles.x, arrowImage.transform.eulerAngles.y, 180f);

            }
            else
            {
                //Set alignment back to left
                labelText.rectTransform.localPosition = new Vector3(26, labelText.rectTransform.localPosition.y, labelText.rectTransform.localPosition.z);
                labelText.alignment = TextAnchor.MiddleLeft;

                arrowImage.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Both wrappers wait on the shared AnimationCoroutines helpers, so the caller's yield only
        /// returns once the lerp has finished.
        /// </summary>
        private IEnumerator AnimateLabelLine(float initialPosition, float finalPosition, float speed)
        {
            yield return StartCoroutine(AnimationCoroutines.Instance.LerpLineRenderer(lineRenderer, initialPosition, finalPosition, speed));
        }

        private IEnumerator AnimateBubble(float initialScale, float finalScale, float speed)
        {
            yield return StartCoroutine(AnimationCoroutines.Instance.LerpScale(bubbleImage, initialScale, finalScale, speed, bubbleAnimationCurve));
        }

        /// <summary>
        /// Setting hasBeenOpened first lets Update take over the box position from here on. The
        /// width grows from 0 to the full button width while x moves from 0 to the signed
        /// half-width, e.g. 125; with flipLabelHorizontal the sign is inverted again, so a
        /// right-edge -125 becomes 125.
        /// </summary>
        private IEnumerator OpenLabelTextbox()
        {
            hasBeenOpened = true;

            if (!flipLabelHorizontal)
            {
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, 0f, GetButtonWidth(), 0f, manipulatedWidth, OPENING_LABEL_SPEED, openingAnimationCurve));
            }
            else
            {
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, 0f, GetButtonWidth(), 0f, -manipulatedWidth, OPENING_LABEL_SPEED, openingAnimationCurve));
            }
        }

        /// <summary>
        /// Clears hasBeenOpened first, so Update stops writing the position while the box shrinks
        /// from its current width and x down to zero.
        /// </summary>
        private IEnumerator CloseLabelTextBox()
        {
            hasBeenOpened = false;

            if (!flipLabelHorizontal)
            {
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, GetCurrentButtonWidth(), 0f, GetCurrentButtonPosition(), 0f, CLOSING_LABEL_SPEED, closingAnimationCurve));
            }
            else
            {
                yield return StartCoroutine(AnimationCoroutines.Instance.LerpTextbox(labelButton, labelText, GetCurrentButtonWidth(), 0f, GetCurrentButtonPosition(), 0f, CLOSING_LABEL_SPEED, closingAnimationCurve));
            }
        }

        /// <summary>
        /// Zero size, the padding offset and unit scale put the line's origin in the same place on
        /// every open, whatever layout came before.
        /// </summary>
        private void SetLineRendererAsChild()
        {
            RectTransform rectTransform = lineRenderer.GetComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(0f, 0f);
            Vector3 rectTransformChanges = new Vector3(linePaddingHorizontal, linePaddingVertical, 0f);
            lineRenderer.transform.localPosition = Vector3.zero + rectTransformChanges;
            lineRenderer.transform.localScale = Vector3.one;
        }

        private void GetAndAssignButtonText()
        {
            // The key comes from the serialized hotspot; StringModifier also sets the text's
            // vertical overflow mode as a side effect.
            labelText.text = StringModifier(IGuideI18N.Instance.GetString(hotspot.GetResourceKey()));
        }

        /// <summary>
        /// A string longer than 20 characters with at least two spaces is broken at its second
        /// space and may overflow vertically; anything else stays on one line and is truncated
        /// vertically. E.g. "Ancient Roman Mosaic Floor" (26 characters, 3 spaces) becomes "Ancient
        /// Roman" and "Mosaic Floor".
        /// </summary>
        private string StringModifier(string inputString)
        {
            int numOfSpaces = inputString.Count(x => x == ' ');

            if (!IsStringCharactersWithinLimit(inputString) && numOfSpaces >= SPLIT_AT_SPACE)
            {
                Debug.Log("Input string meets requirement to split text, splitting...");
                labelText.verticalOverflow = VerticalWrapMode.Overflow;
                return SplitIntoLines(inputString);
            }
            else
            {
                labelText.verticalOverflow = VerticalWrapMode.Truncate;
                return inputString;
            }
        }

        private bool IsStringCharactersWithinLimit(string inputString)
        {
            int stringLength = inputString.Length;

            if(stringLength <= CHARACTER_LIMIT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// After the loop, charCount points one past the second space. In "Ancient Roman Mosaic
        /// Floor" that space is at index 13, so charCount is 14: the text is joined from
        /// Substring(0, 13) and Substring(14), and the space itself is dropped. The caller's space
        /// count keeps the loop inside the string.
        /// </summary>
        private string SplitIntoLines(string inputString)
        {
            //Replace the nth space with a line break.
            int spaceCount = 0;
            int charCount = 0;

            string result = null;

            while (spaceCount < SPLIT_AT_SPACE)
            {
                if (inputString[charCount++] == ' ')
                {
                    spaceCount++;
                }
            }

            result = (inputString.Substring(0, charCount-1) + Environment.NewLine + inputString.Substring(charCount));

            return result;
        }

        /// <summary>
        /// Reads the text's preferred width, so the result changes whenever the text is reassigned,
        /// e.g. 198 + 52 = 250.
        /// </summary>
        private float GetButtonWidth()
        {
            return labelText.preferredWidth + labelPadding;
        }

        /// <summary>
        /// Stores half the width, e.g. 125, and resets manipulatedWidth to the unflipped value.
        /// </summary>
        private void ButtonOpenDirection()
        {
            buttonOpenDirectionValue = GetButtonWidth() / 2;
            manipulatedWidth = buttonOpenDirectionValue;
        }

        /// <summary>
        /// Resets the height copies to their serialized values; the edge check later decides which
        /// of the two applies.
        /// </summary>
        private void GetButtonHeight()
        {
            manipulatedButtonHeight = buttonHeight;
            manipulatedReverseButtonHeight = reverseButtonHeight;
        }

        private void GetLineLength()
        {
            manipulatedLinePosition = LinePosition;
        }

        private float GetCurrentButtonWidth()
        {
            return labelButton.GetComponent<RectTransform>().rect.width;
        }

        private float GetCurrentButtonPosition()
        {
            return labelButton.transform.localPosition.x;
        }

        /// <summary>
        /// Min and max are set to the same point, so the arrow is pinned at mid-height at that
        /// horizontal fraction of the box. labelWidth is halved here, which is why callers pass
        /// twice the button width.
        /// </summary>
        private void ChangeButtonArrowAnchor(float anchorValue, float labelWidth)
        {
            arrowImage.rectTransform.anchorMax = new Vector2(anchorValue, 0.5f);
            arrowImage.rectTransform.anchorMin = new Vector2(anchorValue, 0.5f);
            if (NativeBridge.Instance.GetI18NTextDirection() == TextDirection.RIGHT_TO_LEFT)
            {
                arrowImage.rectTransform.anchoredPosition = new Vector2(labelWidth/2 + distanceOfArrowFromTheCorner, 0f);
            }
            else
            {
                arrowImage.rectTransform.anchoredPosition = new Vector2(labelWidth / 2 - distanceOfArrowFromTheCorner, 0f);
            }
        }

        /// <summary>
        /// Scales into a canvas treated as 1920 units tall, with the follower's x taken as screen
        /// pixels. On a 1080 by 1920 screen the reference width is 1080, and a follower at x = 900
        /// with a 250-wide button gives 1150 &gt;= 1080, so the label opens leftward.
        /// </summary>
        private bool IsAtRightHandScreenEdge()
        {
            float referenceCanvasWidth = 1920f / Screen.height * Screen.width;
            float projectedHotspotXPosition = followerTransform.position.x / Screen.width * referenceCanvasWidth;
            if (projectedHotspotXPosition + GetButtonWidth() >= referenceCanvasWidth)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Projects the follower's y into the same 1920-unit height and adds the line length: at y
        /// = 1800 on a 1920-pixel screen with a 200 line, the result is 2000 &gt;= 1920, so the
        /// line opens downward.
        /// </summary>
        private bool IsAtVerticalScreenEdge()
        {
            float projectedHotspotTopPosition = followerTransform.position.y / Screen.height * 1920 + LinePosition;
            float projectedHotspotBottomPosition = followerTransform.position.y / Screen.height * 1920 + LinePosition;

            if (projectedHotspotTopPosition >= 1920f ||  projectedHotspotBottomPosition <= 0f)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks one of four layouts from the two edge tests, setting the width sign, the line sign
        /// and the box height before the line animates; each branch waits one frame. When the
        /// screen-space flag is off, nothing changes and the values from GetLabelParameters stand.
        /// </summary>
        private IEnumerator CheckInitialButtonPosition()
        {
            if (WorldSpaceHotspotFollowerInScreenspace)
            {
                if (IsAtRightHandScreenEdge() && IsAtVerticalScreenEdge())
                {
                    manipulatedWidth = -ButtonDirection;
                    manipulatedLinePosition = -LinePosition;
                    labelButton.transform.localPosition = new Vector3(labelButton.transform.localPosition.x, manipulatedReverseButtonHeight, labelButton.transform.localPosition.z);

                    yield return null;
                }
                else if (!IsAtRightHandScreenEdge() && IsAtVerticalScreenEdge())
                {
                    manipulatedWidth = ButtonDirection;
                    manipulatedLinePosition = -LinePosition;
                    labelButton.transform.localPosition = new Vector3(labelButton.transform.localPosition.x, manipulatedReverseButtonHeight, labelButton.transform.localPosition.z);

                    yield return null;
                }
                else if (IsAtRightHandScreenEdge() && !IsAtVerticalScreenEdge())
                {
                    manipulatedWidth = -ButtonDirection;
                    manipulatedLinePosition = LinePosition;
                    labelButton.transform.localPosition = new Vector3(labelButton.transform.localPosition.x, manipulatedButtonHeight, labelButton.transform.localPosition.z);

                    yield return null;
                }
                else
                {
                    manipulatedWidth = ButtonDirection;
                    manipulatedLinePosition = LinePosition;
                    labelButton.transform.localPosition = new Vector3(labelButton.transform.localPosition.x, manipulatedButtonHeight, labelButton.transform.localPosition.z);

                    yield return null;
                }
            }
        }

        /// <summary>
        /// Registered as the resize handler. The text must be assigned first because the half-width
        /// reads its preferred width. Running this resets the manipulated copies to their unflipped
        /// values until the next open.
        /// </summary>
        public void GetLabelParameters()
        {
            GetAndAssignButtonText();
            ButtonOpenDirection();
            GetLineLength();
            GetButtonHeight();
            CheckTextDirection();
        }

        /// <summary>
        /// Repeats both edge tests every frame, so the label flips as the follower moves. The box
        /// centre goes to plus or minus half its current sizeDelta width, e.g. -125 at the right
        /// edge (125 with flipLabelHorizontal), and the line end jumps to plus or minus
        /// LinePosition without animation.
        /// </summary>
        private void Update()
        {
            if (WorldSpaceHotspotFollowerInScreenspace && IsOpen && hasBeenOpened == true)
            {
                float flip = flipLabelHorizontal ? -1f : 1f;
                if (IsAtVerticalScreenEdge() && IsAtRightHandScreenEdge())
                {
                    labelButton.transform.localPosition = new Vector3(-flip * labelButton.GetComponent<RectTransform>().sizeDelta.x / 2f, manipulatedReverseButtonHeight, labelButton.transform.localPosition.z);
                    lineRenderer.Points[1].y = -LinePosition;
                    lineRenderer.SetAllDirty();
                }
                else if (IsAtVerticalScreenEdge() && !IsAtRightHandScreenEdge())
                {
                    labelButton.transform.localPosition = new Vector3(flip * labelButton.GetComponent<RectTransform>().sizeDelta.x / 2f, manipulatedReverseButtonHeight, labelButton.transform.localPosition.z);
                    lineRenderer.Points[1].y = -LinePosition;
                    lineRenderer.SetAllDirty();
                }
                else if (!IsAtVerticalScreenEdge() && IsAtRightHandScreenEdge())
                {
                    labelButton.transform.localPosition = new Vector3(-flip * labelButton.GetComponent<RectTransform>().sizeDelta.x / 2f, manipulatedButtonHeight, labelButton.transform.localPosition.z);
                    lineRenderer.Points[1].y = LinePosition;
                    lineRenderer.SetAllDirty();
                }
                else
                {
                    labelButton.transform.localPosition = new Vector3(flip * labelButton.GetComponent<RectTransform>().sizeDelta.x / 2f, manipulatedButtonHeight, labelButton.transform.localPosition.z);
                    lineRenderer.Points[1].y = LinePosition;
                    lineRenderer.SetAllDirty();
                }
            }
        }
    }
}
