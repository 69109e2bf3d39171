/*
 * Keeps one shared, eagerly created instance with a list of StalkAnimationService objects that
 * register through AddStalkAnimationService. Target lock and loss events are routed by Hotspot to
 * the matching services, which open their stalk labels or close them immediately.
 * CloseStalkImmediately closes every registered label regardless of hotspot. OnBeforeSceneChanged
 * empties the list, so services must register again after a scene change.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Solmedex.iGuide
{
    public class StalkAnimationSubconttroller
    {
        
        /// <summary>
        /// Duplicates are not filtered, so a service added twice is opened or closed twice per
        /// event.
        /// </summary>
        private List<StalkAnimationService> stalkAnimationService = new List<StalkAnimationService>();
 
        
        private StalkAnimationSubconttroller()
        {
            
        }
         
        
        private static StalkAnimationSubconttroller instance = new StalkAnimationSubconttroller();
        
       
        public static StalkAnimationSubconttroller Instance
        {
            get { return instance; }
        }

       
        public void AddStalkAnimationService(StalkAnimationService value)
        {
            stalkAnimationService.Add(value);
        }
        
       
        public void OnBeforeSceneChanged()
        {
            stalkAnimationService.Clear();
        }
        
        
        public void OnTargetLocked(Hotspot hotspot)
        {
            // Several services may share one Hotspot and each match is handled; with no match
            // nothing happens.
            foreach (StalkAnimationService stalkService in stalkAnimationService)
            {
                if (stalkService.Hotspot == hotspot)
                {
                    Debug.Log("Opening stalk label");
                    stalkService.OpenStalkLabel();
                }
            }
        }
     
        
        public void OnTargetLost(Hotspot hotspot)
        {
            foreach (StalkAnimationService stalkService in stalkAnimationService)
            {
                if (stalkService.Hotspot == hotspot)
                {
                    Debug.Log("Closing stalk labels immediately because the target has been lost");
                    stalkService.CloseStalkImmediately();
                }
            }
        }
     
    
        public void CloseStalkImmediately()
        {
            foreach (StalkAnimationService stalkService in stalkAnimationService)
            {
                Debug.Log("Closing stalk label");
                stalkService.CloseStalkImmediately();
            }
        }
    }
}
