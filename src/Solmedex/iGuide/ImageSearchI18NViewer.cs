/*
 * Lays out the image-search hint once at start: it fills in the localized description, then
 * anchors the text, icon and arrow to the left or right edge according to the text direction. The
 * right-to-left layout mirrors the left-to-right one: anchors swap between 0 and 1 and the
 * horizontal offsets change sign, so no position depends on screen size.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solmedex.iGuide
{
    public class ImageSearchI18NViewer : MonoBehaviour
    {
        private const float ICONVERTICALPOSITION = 0f;
        private const float ARROWVERTICALPOSITION = 0f;
        private const float TEXTHORIZONTALPOSITION = 100f;
        private const float TEXTHORIZONTALREVERSEDPOSITION = -100f;
        private const float TEXTVERTICALPOSITION = -8f;
        private const float ICONNORMALPOSITION = 60f;
        private const float ICONREVERSEDPOSITION = -60f;
        private const float ARROWNORMALPOSITION = -60f;
        private const float ARROWREVERSEDPOSITION = 60f;

        [SerializeField] private Text descriptionText;
        [SerializeField] private Image imageSearchIcon;
        [SerializeField] private Image imageSearchArrow;

        private void Start()
        {
            descriptionText.text = IGuideI18N.Instance.GetString(ResourceKey.page_visualsearch_image_search);

            if(NativeBridge.Instance.GetI18NTextDirection() == TextDirection.RIGHT_TO_LEFT)
            {
                DirectionRightToLeft();
            }
            else
            {
                DirectionLeftToRight();
            }
        }

        /// <summary>
        /// Text and icon are pinned to the right edge and the arrow to the left; the text's pivot
        /// moves right too, so it sits 100 units in from that edge and extends leftward.
        /// </summary>
        private void DirectionRightToLeft()
        {
            ChangeTextAnchorAndPosition(TextAnchor.MiddleRight, 1.0f, 0.5f, TEXTHORIZONTALREVERSEDPOSITION, TEXTVERTICALPOSITION, 1.0f, 0.5f);
            ChangeIconAnchorAndPosition(1.0f, 0.5f, ICONREVERSEDPOSITION, ICONVERTICALPOSITION);
            ChangeArrowAnchorAndPosition(0f, 0.5f, ARROWREVERSEDPOSITION, ARROWVERTICALPOSITION, 180f);
        }

        /// <summary>
        /// Mirror of the right-to-left layout: text 100 units in from the left edge with a left
        /// pivot, icon at 60, and the arrow 60 units in from the right edge, unrotated.
        /// </summary>
        private void DirectionLeftToRight()
        {
            ChangeTextAnchorAndPosition(TextAnchor.MiddleLeft, 0f, 0.5f, TEXTHORIZONTALPOSITION, TEXTVERTICALPOSITION, 0f, 0.5f);
            ChangeIconAnchorAndPosition(0f, 0.5f, ICONNORMALPOSITION, ICONVERTICALPOSITION);
            ChangeArrowAnchorAndPosition(1.0f, 0.5f, ARROWNORMALPOSITION, ARROWVERTICALPOSITION, 0f);
        }

        /// <summary>
        /// Both anchors share one point, so the icon keeps its size and sits at a fixed offset from
        /// that point.
        /// </summary>
        private void ChangeIconAnchorAndPosition(float x, float y, float position_x, float position_y)
        {
            imageSearchIcon.rectTransform.anchorMin = new Vector2(x, y);
            imageSearchIcon.rectTransform.anchorMax = new Vector2(x, y);
            imageSearchIcon.rectTransform.anchoredPosition = new Vector2(position_x, position_y);
        }

        /// <summary>
        /// A 180-degree turn about y mirrors the arrow; the world angles are written, so any x and
        /// z rotation is zeroed.
        /// </summary>
        private void ChangeArrowAnchorAndPosition(float x, float y, float position_x, float position_y, float rotation)
        {
            imageSearchArrow.rectTransform.anchorMin = new Vector2(x, y);
            imageSearchArrow.rectTransform.anchorMax = new Vector2(x, y);
            imageSearchArrow.rectTransform.anchoredPosition = new Vector2(position_x, position_y);
            imageSearchArrow.rectTransform.eulerAngles = new Vector3(0f, rotation, 0f);
        }

        /// <summary>
        /// Alignment, anchor, offset and pivot are set together so the text grows away from the
        /// edge it is anchored to.
        /// </summary>
        private void ChangeTextAnchorAndPosition(TextAnchor textAnchor, float x, float y, float position_x, float position_y, float pivot_x, float pivot_y)
        {
            descriptionText.alignment = textAnchor;
            descriptionText.rectTransform.anchorMin = new Vector2(x, y);
            descriptionText.rectTransform.anchorMax = new Vector2(x, y);
            descriptionText.rectTransform.anchoredPosition = new Vector2(position_x, position_y);
            descriptionText.rectTransform.pivot = new Vector2(pivot_x, pivot_y);
        }
    }
}
