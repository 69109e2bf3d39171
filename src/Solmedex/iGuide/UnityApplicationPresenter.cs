/*
 * Singleton hub that routes AR events (tracking locked or lost, hotspot and cluster taps, back
 * button, pause, reinitialisation) to the presenter and subcontroller singletons, registered scene
 * components and the native bridge. Scene MonoBehaviours hand themselves in through the setters,
 * and later event methods call into them. Null-checked references may stay unset, but methods that
 * use sceneLayerCountManager, toggleDeviceLight, cameraAutoFocusViewer, mirrorMotion or
 * sceneCounterMonitor directly expect their setter to have run first. Leaving a scene follows one
 * order: every subcontroller's OnBeforeSceneChanged, clearing resize handlers and the target list,
 * then loading. layerCount and the saved analytics screen name are the shared state reported back
 * to native.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Solmedex.iGuide {

    /// <summary>
    /// This class consolidates all of the methods needed from ApplicationPresenter
    /// while revealing exclusively what is definitely needed from it.
    /// </summary>
    public class UnityApplicationPresenter {

        #region ClassFields

        /// <summary>
        /// Each reference is null until its setter runs; a setter overwrites any earlier value,
        /// including with null.
        /// </summary>
        LoadingScreenViewerManager loadingViewController;
        ImageSearchButtonViewManager imageSearchButtonViewController;
        TransitionAnimationManager transitionHandler;
        HotspotLabelAnimationService hotspotLabelAnimationService;
        TouchSwivel touchSwivel;
        MirrorMotion mirrorMotion;
        ToggleDeviceLight toggleDeviceLight;
        OffScreenButtonClickService offScreenButtonClickService;
        GyroControl gyroControl;
        CameraAutoFocusViewer cameraAutoFocusViewer;
        SceneLoadingManager sceneLoadingManager;
        SceneLayerCountManager sceneLayerCountManager;
        OutlineInstructionsViewer outlineInstructionsViewer;
        SceneCounterMonitor sceneCounterMonitor;
        ResetGyro resetGyro;

        int currentLayerCount = 1;

        /// <summary>
        /// Extra view layers on top of the base AR view, added to 1 or 2 when native is told the
        /// layer count; e.g. layerCount 1 gives 3 when a cluster opens.
        /// </summary>
        int layerCount;

        /// <summary>
        /// Set to true on the first tap of a hotspot and exposed through
        /// OffScreenButtonInteractable.
        /// </summary>
        bool offScreenButtonInteractable;
        #endregion
        #region Singleton

        /// <summary>
        /// Because the single instance is created once, the back-button and reinit handlers are
        /// registered exactly once; turning off Debug.logger silences every Debug.Log call below.
        /// </summary>
        private UnityApplicationPresenter() {
            if (!NativeBridge.Instance.IsLoggingEnabled())
                Debug.logger.logEnabled = false;

            NativeBridge.Instance.SetBackButtonPressedHandler(OnBackButtonPressed);
            NativeBridge.Instance.AddReinitializationHandler(OnReinit);
        }

        /// <summary>
        /// Built when the class is first initialised, so NativeBridge.Instance must already be
        /// usable at that point.
        /// </summary>
        static UnityApplicationPresenter instance = new UnityApplicationPresenter();

        public static UnityApplicationPresenter Instance {
            get {
                return instance;
            }
        }
        /// <summary>
        /// Reinitialisation only returns to the main scene from image-search mode, passing reinit
        /// so the screen cuts to black instead of fading; inside the AR scene it only logs.
        /// </summary>
        public void OnReinit() {

            if (sceneLayerCountManager.IsImageSearch)
            {
                GoBackToMainScene(true);
            } else {
                Debug.Log("Operation invalid. Already in AR scene!");
            }
        }

        #endregion

        #region Setters

        public void SetLoadingViewController(LoadingScreenViewerManager loadingViewController) {
            this.loadingViewController = loadingViewController;
        }

        public void SetOutlineInstructionsViewer(OutlineInstructionsViewer outlineInstructionsViewer) {
            this.outlineInstructionsViewer = outlineInstructionsViewer;
        }
        public void SetImageSearchButtonViewController(ImageSearchButtonViewManager imageSearchButtonViewController) {
            this.imageSearchButtonViewController = imageSearchButtonViewController;
        }

        public void SetTransitionHandler(TransitionAnimationManager transitionHandler) {
            this.transitionHandler = transitionHandler;
        }

        public void SetMirrorMotionController(MirrorMotion mirrorMotion) {
            this.mirrorMotion = mirrorMotion;
        }

        public void SetTouchSwivelController(TouchSwivel touchSwivel) {
            this.touchSwivel = touchSwivel;
        }

        public void SetToggleDeviceLight(ToggleDeviceLight toggleDeviceLight) {
            this.toggleDeviceLight = toggleDeviceLight;
        }

        /// <summary>
        /// We use the hotspotLabelAnimationService to be able to reset the hotspot labels
        /// </summary>
        /// <param name="hotspotLabelAnimationService"></param>
        public void SetHotspotLabelService(HotspotLabelAnimationService hotspotLabelAnimationService) {
            this.hotspotLabelAnimationService = hotspotLabelAnimationService;
        }

        public void SetOffScreenButtonClickService(OffScreenButtonClickService offScreenButtonClickService) {
            this.offScreenButtonClickService = offScreenButtonClickService;
        }

        /// <summary>
        /// Registering the gyro control immediately hides its button on devices without a
        /// gyroscope, which is why the field is assigned before the check.
        /// </summary>
        public void SetGyroController(GyroControl gyroControl) {
            this.gyroControl = gyroControl;
            HideAndDisableGyroButton();
        }

        public void SetCameraAutoFocusViewer(CameraAutoFocusViewer cameraAutoFocusViewer) {
            this.cameraAutoFocusViewer = cameraAutoFocusViewer;
        }
        public void SetSceneLoadingManager(SceneLoadingManager sceneLoadingManager) {
            this.sceneLoadingManager = sceneLoadingManager;
        }
        public void SetSceneLayerCountManager(SceneLayerCountManager sceneLayerCountManager) {
            this.sceneLayerCountManager = sceneLayerCountManager;
        }
        public void SetSceneCounterMonitor(SceneCounterMonitor sceneCounterMonitor) {
            this.sceneCounterMonitor = sceneCounterMonitor;
        }
        public void SetResetGyro(ResetGyro resetGyro) {
            this.resetGyro = resetGyro;
        }
        #endregion

        #region App states

        /// <summary>
        /// Write-only; the value is read back only through the layer counts sent to native.
        /// </summary>
        public int LayerCount {
            set {
                layerCount = value;
            }
        }

        public bool OffScreenButtonInteractable {
            get {
                return offScreenButtonInteractable;
            }
            set {
                offScreenButtonInteractable = value;
            }
        }

        /// <summary>
        /// Runs once per hotspot in the locked cluster. Order: fade the help outline, notify the
        /// spline timer, re-centre the gyro on this hotspot, then choose how to show the splines.
        /// </summary>
        public void OnTrackingLocked(Hotspot hotspot) {
            FadeOutHelpOutline();

            SplineAnimationTimer.Instance.OnTrackingLocked();

            if (resetGyro != null) {
                resetGyro.ResetGyroToOrigin(hotspot);
            }

            // Instructions are only dismissed here in AR mode; in image-search mode they are left
            // as they are.
            if (!sceneLayerCountManager.IsImageSearch && outlineInstructionsViewer.IsInstructionsOut) {
                AnimateOutlineInstructionsOut();
            }

            // The timer decides between an animated draw and showing the splines at once, so the
            // draw animation does not replay when it has not yet passed 3.
            if (SplineAnimationTimer.Instance.HasPassedElapsedTime(3)) {
                SplinesAnimatorSubController.Instance.DrawSplines(hotspot);
                Debug.Log("has passed time");
            } else {
                SplinesAnimatorSubController.Instance.ShowSplinesWithoutDrawing(hotspot);
                Debug.Log("has not passed time");
            }

            if (imageSearchButtonViewController != null) {
                imageSearchButtonViewController.HideImageSearchButton();
            }

            // The stalk is opened for every locked hotspot, whatever branch the spline step took.
            StalkAnimationSubconttroller.Instance.OnTargetLocked(hotspot);
        }

        /// <summary>
        /// Gaze entering a hotspot collider counts as a non-button tap, and only while that
        /// hotspot's label is still closed.
        /// </summary>
        public void OnCameraPointerEnteredHotspotCollider(Hotspot hotspot) {
            if (!HotspotLabelPresenter.Instance.IsHotspotOpen(hotspot)) {
                OnHotspotSelected(hotspot, false);
            }
        }

        /// <summary>
        /// Shown screenshots survive a loss of tracking: buttons, labels and spline timing are only
        /// cleared when no screenshot is open, though the stalk always closes.
        /// </summary>
        public void OnTrackingLost() {

            SplineAnimationTimer.Instance.OnTrackingLost();

            Debug.Log("OnTrackingLost has been called!");

            if (imageSearchButtonViewController != null) {
                imageSearchButtonViewController.ShowImageSearchButton();
            }

            if (!ScreenshotImagesSubController.Instance.AreAnyScreenshotsOpen()) {
                HotspotButtonPresenter.Instance.HideAllHotSpotButtonImmediately();
                HotspotLabelPresenter.Instance.CloseAllLabelsImmediately();
                // Spline timing is reset only once the timer has passed 3, so an early loss keeps
                // the splines' current state.
                if (SplineAnimationTimer.Instance.HasPassedElapsedTime(3)) {
                    SplinesAnimatorSubController.Instance.ResetAllSplineTiming();
                }
            }

            StalkAnimationSubconttroller.Instance.CloseStalkImmediately();
        }

        /// <summary>
        /// Success and failure both end with UnityStartupComplete, so native is told startup
        /// finished either way; failure keeps the loading canvas up with an error text.
        /// </summary>
        public void OnInitialisedComplete() {
            loadingViewController.HideLoadingCanvas();
            NativeBridge.Instance.UnityStartupComplete();
        }

        public void OnInitialiseFail() {
            loadingViewController.SetLoadingScreenText("Error! Please try again later!");
            NativeBridge.Instance.UnityStartupComplete();
        }

        /// <summary>
        /// Three cases: in AR mode with this hotspot's button already open, a button tap opens its
        /// content and a label tap opens its cluster; anything else, including every tap in
        /// image-search mode, is a first selection that opens label and button.
        /// </summary>
        public void OnHotspotSelected(Hotspot hotspot, bool buttonIsHotspot) {
            if (!sceneLayerCountManager.IsImageSearch && HotspotButtonPresenter.Instance.IsHotspotButtonOpen(hotspot) && buttonIsHotspot) {
                OnHotspotLabelSelected(hotspot);
            } else if (!sceneLayerCountManager.IsImageSearch && HotspotButtonPresenter.Instance.IsHotspotButtonOpen(hotspot) && !buttonIsHotspot) {
                OnClusterLabelSelected(hotspot);
            } else {
                Debug.Log("This " + hotspot + " button has been clicked for the first time.");
                offScreenButtonInteractable = true;
                HotspotLabelPresenter.Instance.OnHotspotLabelSelected(hotspot);
                HotspotButtonPresenter.Instance.OnHotspotSelected(hotspot);
            }
        }

        /// <summary>
        /// On-screen labels, buttons, stalk and (in AR mode) spline timing are cleared before
        /// native shows the hotspot content on top.
        /// </summary>
        public void OnHotspotLabelSelected(Hotspot hotspotLabel) {
            StalkAnimationSubconttroller.Instance.CloseStalkImmediately();
            if (!sceneLayerCountManager.IsImageSearch) {
                SplinesAnimatorSubController.Instance.ResetAllSplineTiming();
            }
            HotspotLabelPresenter.Instance.CloseAllLabelsImmediately();
            HotspotButtonPresenter.Instance.HideAllHotspotButtons();
            NativeBridge.Instance.ShowHotspotContent(hotspotLabel);
        }

        /// <summary>
        /// A cluster sits one layer above a screenshot, so native gets 2 + layerCount; with
        /// layerCount 0 that is 2, and the back button later drops it to 1.
        /// </summary>
        public void OnClusterLabelSelected(Hotspot clusterLabel) {
            ScreenshotImagesSubController.Instance.OnClusterSelected(clusterLabel);
            OutlinesAnimationPresenter.Instance.OnClusterSelected(clusterLabel);
            HotspotLabelPresenter.Instance.CloseAllLabels();
            HotspotButtonPresenter.Instance.HideAllHotspotButtons();
            NativeBridge.Instance.SetViewLayerCount(2 + layerCount);
            UpdateAnalyticsScreenName(clusterLabel.GetOverlayScreenName());
        }

        /// <summary>
        /// Called every frame with the current tracking state by the target listener, so both
        /// checks must stay cheap and idempotent.
        /// </summary>
        public void CheckInstructionsOutlineState(bool trackingState) {
            if (trackingState && outlineInstructionsViewer.IsInstructionsOut) {
                AnimateOutlineInstructionsOut();
            }
            if (trackingState && outlineInstructionsViewer.HasFadedIn) {
                FadeOutHelpOutline();
            }
        }

        /// <summary>
        /// Subcontrollers and handlers are cleared before LoadScene so nothing from the old scene
        /// stays registered; the scene name comes from the loading manager.
        /// </summary>
        public void OnSceneChanged() {

            SplinesAnimatorSubController.Instance.OnBeforeSceneChanged();
            HotspotButtonPresenter.Instance.OnBeforeSceneChanged();
            HotspotLabelPresenter.Instance.OnBeforeSceneChanged();
            OutlinesAnimationPresenter.Instance.OnBeforeSceneChanged();
            ScreenshotImagesSubController.Instance.OnBeforeSceneChanged();
            StalkAnimationSubconttroller.Instance.OnBeforeSceneChanged();
            NativeBridge.Instance.ClearResizedNotificationHandlers();
            ARTargetActivatorSubController.Instance.ClearARTargetActivatorList();
            // LoadScene finishes on a later frame, so the transition handler, still the current
            // scene's object, can start its fade after this call.
            SceneManager.LoadScene(sceneLoadingManager.DecideWhichSceneToLoad());

            if (transitionHandler != null) {
                transitionHandler.FadeToBlackInSeconds();
            }
            Debug.Log("Image search button clicked");
        }

        /// <summary>
        /// Uses the immediate variants because no animation plays while paused, and the screen is
        /// blacked out at once.
        /// </summary>
        public void OnApplicationPaused() {
            HotspotLabelPresenter.Instance.CloseAllLabelsImmediately();
            HotspotButtonPresenter.Instance.HideAllHotSpotButtonImmediately();
            if (transitionHandler != null) {
                transitionHandler.TransitionToBlackImmediately();
            }
        }

        /// <summary>
        /// Resends the saved screen name because native may lose it during the pause, then fades
        /// back in.
        /// </summary>
        public void OnApplicationUnpaused(){
            NotifyAnalyticsScreenName();
            if (transitionHandler != null) {
                transitionHandler.FadeFromBlackInSeconds();
            }
        }

        public void OnOffScreenButtonSelected() {
            HotspotLabelPresenter.Instance.CloseAllLabels();
            HotspotButtonPresenter.Instance.HideAllHotspotButtons();
        }

        public void ToggleTorchLight() {
            toggleDeviceLight.ToggleLight();
        }

        /// <summary>
        /// Startup reuses the tracking-lost path so the UI begins as if no target were tracked.
        /// </summary>
        public void OnApplicationStart() {
            OnTrackingLost();
        }

        public void HideAndDisableGyroButton() {
            if (!CheckDeviceSystemInfo.isGyroSupported()) {
                gyroControl.HideAndDisableGyroButton();
            }
        }

        public void TriggerAutoFocus() {
            cameraAutoFocusViewer.TriggerSingleAutoFocus();
        }

        /// <summary>
        /// The passed target is the one to turn off; the caller decides which model is not present.
        /// </summary>
        public void OnTouchScreenDisplayModelSelected(ARTarget arTarget) {
            ARTargetActivatorSubController.Instance.DeactivateThisTarget(arTarget);
        }

        /// <summary>
        /// Same clean-up as OnSceneChanged but always loads the main AR scene. With reinit the
        /// screen goes black before loading; otherwise it fades after the load call.
        /// </summary>
        public void GoBackToMainScene(bool reinit = false){
            SplinesAnimatorSubController.Instance.OnBeforeSceneChanged();
            HotspotButtonPresenter.Instance.OnBeforeSceneChanged();
            HotspotLabelPresenter.Instance.OnBeforeSceneChanged();
            OutlinesAnimationPresenter.Instance.OnBeforeSceneChanged();
            ScreenshotImagesSubController.Instance.OnBeforeSceneChanged();
            StalkAnimationSubconttroller.Instance.OnBeforeSceneChanged();
            NativeBridge.Instance.ClearResizedNotificationHandlers();
            ARTargetActivatorSubController.Instance.ClearARTargetActivatorList();

            if (reinit && transitionHandler != null) {
                transitionHandler.TransitionToBlackImmediately();
            }

            SceneManager.LoadScene("Main AR");
            
            if (!reinit && transitionHandler != null) {
                transitionHandler.FadeToBlackInSeconds();
            }
            Debug.Log("Back button clicked! Returning to main scene");
        }

        public void ResetThisSplineTiming(Hotspot hotspot){
            Debug.Log("Resetting " + hotspot + "'s spline");
            SplinesAnimatorSubController.Instance.ResetThisSplineTiming(hotspot);
        }

        /// <summary>
        /// Instructions and help outline only appear while the scene counter reads 1;
        /// sceneCounterMonitor must be set whenever the viewer is.
        /// </summary>
        public void AnimateOutlineInstructionsIn() {
            if (outlineInstructionsViewer != null && sceneCounterMonitor.GetCurrentSceneCount() == 1) {
                Debug.Log("Showing outline instructions now");
                outlineInstructionsViewer.ShowOutlineInstructions();
            }
        }

        /// <summary>
        /// The state check makes repeated per-frame calls harmless once the instructions are
        /// hidden.
        /// </summary>
        public void AnimateOutlineInstructionsOut() {
            if (outlineInstructionsViewer != null && outlineInstructionsViewer.IsInstructionsOut) {
                Debug.Log("Hiding outline instructions now");
                outlineInstructionsViewer.HideOutlineInstructions();
            }
        }

        public void FadeInHelpOutline() {
            if (outlineInstructionsViewer != null && sceneCounterMonitor.GetCurrentSceneCount() == 1) {
                Debug.Log("Showing outline image now");
                outlineInstructionsViewer.FadeInOutline();
            }
        }

        /// <summary>
        /// Unlike fading in, fading out ignores the scene count so the outline can always be
        /// dismissed.
        /// </summary>
        public void FadeOutHelpOutline() {
            if (outlineInstructionsViewer != null) {
                Debug.Log("Hiding the outline image now");
                outlineInstructionsViewer.FadeOutOutline();
            }
        }

        /// <summary>
        /// Opens the overhead console cluster as if its label were tapped, but not while a
        /// screenshot is open.
        /// </summary>
        public void ShowOverheadConsole(){
            if(!ScreenshotImagesSubController.Instance.AreAnyScreenshotsOpen()){
                OnClusterLabelSelected(Hotspot.Hotspot_Cluster_Overhead_Console);
            }
        }

        /// <summary>
        /// Resets the mirror motion, not the resetGyro component used on tracking lock.
        /// </summary>
        public void ResetGyro() {
            mirrorMotion.Reset();
        }

        #endregion

        #region UI

        /// <summary>
        /// Back pops one level: with a screenshot open it closes it, sets layers to 1 + layerCount,
        /// restores the mode's analytics name and re-enables touch swivel; otherwise it sets layers
        /// to 1, zeroes layerCount and returns to the main scene.
        /// </summary>
        void OnBackButtonPressed() {
            if (ScreenshotImagesSubController.Instance.AreAnyScreenshotsOpen()) {
                NativeBridge.Instance.SetViewLayerCount(1 + layerCount);
                if (sceneLayerCountManager.IsImageSearch) {
                    UpdateAnalyticsScreenName(Solmedex.iGuide.AnalyticsScreenName.Image_Mode);
                } else {
                    UpdateAnalyticsScreenName(Solmedex.iGuide.AnalyticsScreenName.AR_Mode);
                }
                ScreenshotImagesSubController.Instance.CloseAnyOpenScreenshots();
                HotspotLabelPresenter.Instance.CloseAllLabels();
                HotspotButtonPresenter.Instance.HideAllHotspotButtons();
                OutlinesAnimationPresenter.Instance.CloseCurrentlyOpenedScreenshotOutlines();
                if (touchSwivel != null) {

                    touchSwivel.EnableTouch();
                }
            } else {
                NativeBridge.Instance.SetViewLayerCount(1);
                layerCount = 0;
                GoBackToMainScene();
            }
        }

        /// <summary>
        /// Stores the name before sending it so OnApplicationUnpaused can resend the same value
        /// later.
        /// </summary>
        public void UpdateAnalyticsScreenName(AnalyticsScreenName newName)
        {
            analyticsScreenName = newName;

            NotifyAnalyticsScreenName();
        }

        /// <summary>
        /// Sends whatever name was last stored, AR_Mode until something else is set.
        /// </summary>
        void NotifyAnalyticsScreenName()
        {
            NativeBridge.Instance.SetAnalyticsScreenName(analyticsScreenName);
        }

        #endregion

        #region Analytics

        // We save the screen name, so that we know what screen to send back to native
        // in case the app gets paused and we need to restore the correct value.
        AnalyticsScreenName analyticsScreenName = AnalyticsScreenName.AR_Mode;

        #endregion
    }
}
