/*
 * Controls a black overlay through a CanvasGroup's alpha, where 1 covers the view and 0 hides it;
 * the instance registers with UnityApplicationPresenter on Start.
 */
using UnityEngine;



namespace Solmedex.iGuide
{
    public class TransitionAnimationManager : MonoBehaviour
    {


        const float FADE_SPEED = 1.5f;

        [SerializeField]
        CanvasGroup darkBackgroundCanvasGroup;




        void Start()
        {
            UnityApplicationPresenter.Instance.SetTransitionHandler(this);
        }

        public void TransitionToBlackImmediately()
        {
            darkBackgroundCanvasGroup.alpha = 1f;
        }

        public void TransitonFromBlackImmediately()
        {
            darkBackgroundCanvasGroup.alpha = 0f;
        }

        public void FadeToBlackInSeconds()
        {
            // Fades always start from a fixed end, 0 or 1, so a fade begun mid-transition first
            // jumps to that end.
            StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(darkBackgroundCanvasGroup, 0f, 1f, FADE_SPEED));
        }

        public void FadeFromBlackInSeconds()
        {
            StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(darkBackgroundCanvasGroup, 1f, 0f, FADE_SPEED));
        }
    }
}
