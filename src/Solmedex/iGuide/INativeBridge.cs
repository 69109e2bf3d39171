using System.Collections.Generic;

namespace Solmedex.iGuide
{
	/// <summary>
	/// Subscribe to receive notification that app go to background or foreground
	/// </summary>
	public delegate void PauseRequest(bool pause);

	/// <summary>
	/// Subscribe to receive notification that the application settings have changed.
	/// </summary>
	public delegate void SettingsChanged();

	public delegate void ResizedNotification();

	public delegate void ReinitializationNotification();

	public delegate void BackButtonPressed();


	/// <summary>
	/// Direction of text in I18N Map.
	/// </summary>
	public enum TextDirection
	{
		LEFT_TO_RIGHT,
		RIGHT_TO_LEFT
	}

	/// <summary>
	/// The car interior type.
	/// </summary>
	public enum Interior
	{
		EbonyEbony,
		AcornEbony,
		VintageTanEbony,
		NimbusExpresso,
		GlacierEbony
	}

	/// <summary>
	/// The car model.
	/// </summary>
	public enum CarModel
	{
		S,
		Se,
		Hse,
		HseLuxury
	}

	/// <summary>
	/// The side of the car the steering wheel is on.
	/// </summary>
	public enum CarHandedness
	{
		LeftHandDrive,
		RightHandDrive
	}

	/// <summary>
	/// The infotainment system type.
	/// </summary>
	public enum Infotainment
	{
		InControlTouchAkaNLI,
		InControlTouchProAkaNGI
	}

	/// <summary>
	/// Native Bridge API
	/// </summary>
	/// <remarks>
	/// <para>
	/// The Native Bridge API provides a "bridging" interface for
	/// injecting native code (Java or iOS) compiled into the final
	/// Unity application<sup>&dagger;</sup>
	/// </para> 
	/// <para>
	/// <sup>&dagger;</sup> This is unsupported for building the iOS-based Unity application on Windows.
	/// </para>
	/// </remarks>
	public interface INativeBridge
	{
		/// <summary>
		/// Subscribes to receive notification from native(Android/iOS) portion of the application
		/// when the operating system (Android) back button has been pressed.
		/// </summary>
		/// <param name="backButtonPressedHandler">The callback delegate or method to subscribe</param>
		/// <remarks>Does nothing on iOS.</remarks>
		void SetBackButtonPressedHandler(BackButtonPressed backButtonPressedHandler);

		/// <summary>
		/// Subscribes to receive notification from native(Android/iOS) portion of the application
		/// when the Android lifecycle events onResume and onPause are called.
		/// <para>
		/// In native Android the onCreate lifecycle method should subscribe to this,
		/// and in some cases onPause, onResume, onDestroy lifecyle events as those
		/// as important for the native portion of the application when navigating to (and from)
		/// the Unity entry screen (Activity).
		/// </para>
		/// </summary>
		/// <param name="pauseRequestHandler">The callback delegate or method to subscribe</param>
		void AddPauseRequestHandler(PauseRequest pauseRequestHandler);

		/// <summary>
		/// Releases all resource for a previous AddPauseRequestHandler() call.
		/// This method must be called in the native onDestroy() function.
		/// </summary>
		/// <param name="pauseRequestHandler">The callback delegate or method to remove/unsubscribe</param>
		void RemovePauseRequestHandler(PauseRequest pauseRequestHandler);

		/// <summary>
		/// Subscribes to receive notification from native(Android/iOS) portion of the application
		/// that the application/screen is about to be resized.
		/// When resize operation completes, the ResizedNoficiation handler is called.
		/// </summary>
		/// <param name="resizedNotificationHandler">
		/// The callback delegate or method to subscribe. 
		/// This callback is for resize of change screen orientation.
		/// </param>
		/// <remarks>
		/// Do not use this to monitor application/screen resize, as that may be required to initialize and 
		/// cannot be initialized until onStart is called in android (so in SetBackButtonPressedHandler, 
		/// for instance).
		/// </remarks>
		void AddResizedNotificationHandler(ResizedNotification resizedNotificationHandler);

		/// <summary>
		/// Releases all resource for previous AddResizedNotificationHandler() calls.
		/// This method must be called in the native onDestroy() function.
		/// </summary>
		void ClearResizedNotificationHandlers();

		/// <summary>
		/// Subscribes to receive notification from native(Android/iOS) portion of the application
		/// that the application settings have changed.
		/// </summary>
		/// <param name="settingsChangedHandler">
		/// The callback delegate or method to subscribe. 
		/// </param>
		void AddSettingsChangedHandler(SettingsChanged settingsChangedHandler);

		/// <summary>
		/// Removes a previously added settings changed handler.
		/// </summary>
		/// <param name="settingsChangedHandler">The callback delegate or method to remove/unsubscribe</param>
		void RemoveSettingsChangedHandler(SettingsChanged settingsChangedHandler);

		/// <summary>
		/// Adds the notification handler invoked to re-initialize Unity.
		/// </summary>
		/// <param name="reinitHandler">Functional handler.</param>
		void AddReinitializationHandler(ReinitializationNotification reinitHandler);

		/// <summary>
		/// Removes the notification handler to re-initialize Unity.
		/// </summary>
		/// <param name="reinitHandler">Functional handler.</param>
		void RemoveReinitializationHandler(ReinitializationNotification reinitHandler);
	

		/**
		 * Receive a message from native platform code. A message must begin with a 
		   message type and pattern is like "MESSAGE_TYPE:JSON data". MESSAGE_TYPE is
		   defined by Constants.MESSAGE_TYPE_* and JSON data format depends
		   on message type.
		 */
		void ReceiveMessage(string message);		

		/// <summary>
		/// Notify native portion of the application that Unity's startup is complete
		/// and ready to display iGuide content, such as hotspots, in the visible experience/screen.
		/// </summary>
		/// <remarks>This method is a UNITY to BRIDGE method, and should not be implemented by native code</remarks>
		void UnityStartupComplete();

		/// <summary>
		/// Set the number of view layers shown above the Unity scene.
		/// </summary>
		/// <param name="count">The number of view layers.</param>
		void SetViewLayerCount(int count);

		/// <summary>
		/// Return a map of existing Localization String (I18N) resource
		/// </summary>
		/// <returns>
		/// The full Localization (I18N) map.
		/// The key is the same as the key in iGuide/IGuide.Content/resources
		/// and iGuide/IGuide.Content/resources_override/FR directories.
		/// </returns>
		Dictionary<string, string> GetI18NStringMap();

		/// <summary>
		/// Get the Localization string direction
		/// </summary>
		/// <returns>The i18n text direction.</returns>
		TextDirection GetI18NTextDirection();

		/**
		 * Get an integer from the native code. the integer is only for testing 
		 * the bridge pattern.
		 * 
		 * For remote loading, java need to register statically in UnityActivity 
		 * to create an instance of its own class. 
		 * 
		 * For local loading, java class needs to name as "UnityPlayerActivity" as 
		 * AndroidJavaObject can only load activity class with this name.
		 * 
		 */
		int GetNativeInt();


		/// <summary>
		/// Show content for a hotspot.
		/// 
		/// This works like deep links.
		/// 
		/// </summary>
		/// <param name="hotspotId">Where to show content</param>
		void ShowHotspotContent(Hotspot hotspotId);

		/// <summary>
		/// Retrieves logging control flag
		/// 
		/// NOTE: Turns on/off a lot of expensive logging in C# and Javascript.
		/// 
		/// </summary>
		/// <returns>True if logging is enabled.</returns>
		bool IsLoggingEnabled();

		/// <summary>
		/// Determine car model.
		/// </summary>
		/// <returns>The current car model.</returns>
		/// <remarks>Stub for iOS, as not currently supported.</remarks>
		CarModel GetCarModel();

		/// <summary>
		/// Determine car interior.
		/// </summary>
		/// <returns>The current car interior.</returns>
		/// <remarks>Stub for iOS, as not currently supported.</remarks>
		Interior GetCarInterior();

		/// <summary>
		/// Determine infotainment type.
		/// </summary>
		/// <returns>The current infotainment.</returns>
		/// <remarks>Stub for iOS, as not currently supported.</remarks>
		Infotainment GetInfotainment();

		/// <summary>
		/// Determine car handedness.
		/// </summary>
		/// <returns>The current car handedness.</returns>
		/// <remarks>Stub for iOS, as not currently supported.</remarks>
		CarHandedness GetCarHandedness();

		/// <summary>
		/// Set name of of active analytics screen.
		/// </summary>
		/// <param name="screenName">
		/// Screen name, from AnalyticsScreenName constants.
		/// </param>
		void SetAnalyticsScreenName(Solmedex.iGuide.AnalyticsScreenName screenName);
	}
}
