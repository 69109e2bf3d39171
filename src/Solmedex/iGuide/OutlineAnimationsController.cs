/*
 * Keeps one hotspot's outline overlays fading in and out as a set. Start registers the controller
 * with OutlinesAnimationPresenter and then zeroes every group's alpha, so outlines begin hidden.
 * The gradual methods run one coroutine that fades the groups one after another, waiting for each
 * before starting the next; every request first stops a fade still running. AreOpened changes as
 * soon as a fade is requested, not when it finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Solmedex.iGuide
{
    public class OutlineAnimationsController : MonoBehaviour 
    {
        [SerializeField] private Hotspot cluster;
        [SerializeField] private List<CanvasGroup> outlineCanvasGroups = new List<CanvasGroup>();

        public Hotspot Cluster 
        { 
            get { return cluster; }
        }
        
        public bool AreOpened
        {
            get;
            private set;
        }

        /// <summary>
        /// Passed to AnimationCoroutines as each group's duration, so with three groups a fade-in
        /// takes three steps of 0.5 and a fade-out three steps of 0.15.
        /// </summary>
        private const float FADE_IN_SPEED = 0.5f;
        private const float FADE_OUT_SPEED = 0.15f;

        private void Start()
        {
            OutlinesAnimationPresenter.Instance.AddOutlineAnimationsController(this);
            TurnOffAllOutlinesImmediately();
        }

        public void GraduallyTurnOnOutlines()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateCanvasGroups(0f, 1f, FADE_IN_SPEED));
            AreOpened = true;
        }

        public void GraduallyTurnOffAllOutlinesInReverseOrder()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateCanvasGroups(1f, 0f, FADE_OUT_SPEED));
            AreOpened = false;
        }

        /// <summary>
        /// AreOpened is only cleared when the list exists; a null list leaves the flag unchanged
        /// and only logs.
        /// </summary>
        public void TurnOffAllOutlinesImmediately()
        {
            StopAllCoroutines();
            if (outlineCanvasGroups != null)
            {
                foreach (CanvasGroup canvasGroup in outlineCanvasGroups)
                {
                    canvasGroup.alpha = 0f;
                }
    
                AreOpened = false;
            }
            else
            {
                Debug.Log("OutlineAnimationController's outlineCanvasGroup list attached to " + this + " is empty!");
            }
        }

        /// <summary>
        /// Walks the list in stored order. Because each lerp is yielded, a group starts only after
        /// the previous one has finished.
        /// </summary>
        private IEnumerator AnimateCanvasGroups(float initialAlpha, float finalAlpha, float timeSeconds)
        {
            if (outlineCanvasGroups != null)
            {
                foreach (CanvasGroup canvasGroup in outlineCanvasGroups)
                {
                    yield return StartCoroutine(AnimationCoroutines.Instance.LerpCanvasGroup(canvasGroup, initialAlpha, finalAlpha, timeSeconds));
                }
            }
            else
            {
                Debug.Log("OutlineAnimationController's outlineCanvasGroup list attached to " + this + " is empty!");
            }
        }
    }
}
