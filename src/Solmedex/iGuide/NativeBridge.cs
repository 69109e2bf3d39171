/*
 * Relays messages from the Android side of the app to registered Unity handlers, and calls static
 * Java methods of a fixed class to read settings or report events. Native code delivers a message
 * string, which ReceiveMessage matches against a fixed set of names to decide which handlers to
 * invoke. Calls into Java go through two helpers that log any exception and fall back to a
 * caller-supplied default. Each getter then maps the returned string onto an enum, with a default
 * branch for unmatched text.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace Solmedex.iGuide
{
	/// <summary>
	/// A single shared instance created eagerly by the static initializer; callers reach it through
	/// Instance as the interface type.
	/// </summary>
	public class NativeBridge : INativeBridge
	{
		/// <summary>
		/// Multicast events: each Add call appends a handler and each Remove call takes one copy
		/// off, so a handler added twice runs twice.
		/// </summary>
		private event PauseRequest pauseRequestEvent;
		private event SettingsChanged settingsChangedEvent;
		private event ReinitializationNotification reinitializationEvent;
		/// <summary>
		/// Every Java call looks up this class anew and invokes one of its static methods by name.
		/// </summary>
		private const string NativeJavaClassname = "com.solnonor.iguideapp.NativeBridge";

		/// <summary>
		/// Private so that the static field below holds the only instance.
		/// </summary>
		private NativeBridge ()
		{
		}

		private static readonly NativeBridge instance = new NativeBridge ();

		public static INativeBridge Instance {
			get {
				return instance;
			}
		}

		/// <summary>
		/// Holds at most one handler; each SetBackButtonPressedHandler call replaces the previous
		/// one rather than adding to it.
		/// </summary>
		private BackButtonPressed backButtonPressedHandler;

		public void SetBackButtonPressedHandler (BackButtonPressed backButtonPressedHandler)
		{
			this.backButtonPressedHandler = backButtonPressedHandler;
		}

		public void AddPauseRequestHandler (PauseRequest pauseRequestHandler)
		{
			this.pauseRequestEvent += pauseRequestHandler;
		}

		public void RemovePauseRequestHandler (PauseRequest pauseRequestHandler)
		{
			this.pauseRequestEvent -= pauseRequestHandler;
		}

		/// <summary>
		/// Plain list with no per-handler removal; duplicates run once per Add, and only
		/// ClearResizedNotificationHandlers takes them off.
		/// </summary>
		private List<ResizedNotification> resizedNotificationHandler = new List<ResizedNotification> ();

		public void AddResizedNotificationHandler (ResizedNotification value)
		{
			resizedNotificationHandler.Add (value);
		}

		public void ClearResizedNotificationHandlers ()
		{
			resizedNotificationHandler.Clear ();
		}

		public void AddSettingsChangedHandler (SettingsChanged settingsChangedHandler)
		{
			this.settingsChangedEvent += settingsChangedHandler;
		}

		public void RemoveSettingsChangedHandler (SettingsChanged settingsChangedHandler)
		{
			this.settingsChangedEvent -= settingsChangedHandler;
		}

		public void AddReinitializationHandler (ReinitializationNotification reinitHandler)
		{
			this.reinitializationEvent += reinitHandler;
		}

		public void RemoveReinitializationHandler (ReinitializationNotification reinitHandler)
		{
			this.reinitializationEvent -= reinitHandler;
		}

		/// <summary>
		/// Matches the message by exact, case-sensitive equality, so "pause" falls through to the
		/// error branch; a null message throws at the first Equals after being logged.
		/// </summary>
		public void ReceiveMessage (string message)
		{
			Debug.Log ("Native Bridge Message Received By Unity : " + message);

			if (message.Equals ("GoBack")) {
				if (backButtonPressedHandler != null) {
					backButtonPressedHandler.Invoke ();
				} else {
					Debug.Log ("BackButtonHandler is null");
				}
			} else if (message.Equals ("Pause")) {
				if (this.pauseRequestEvent != null) {
					// Pause and Resume share one event and differ only in the flag: true here,
					// false for Resume.
					this.pauseRequestEvent.Invoke (true);
				}

			} else if (message.Equals ("Reinit")) {
				if (this.reinitializationEvent != null) {
					this.reinitializationEvent.Invoke ();
				}
			} else if (message.Equals ("Resume")) {
				if (this.pauseRequestEvent != null) {
					this.pauseRequestEvent.Invoke (false);
				}
			} else if (message.Equals ("Resized")) {
				if (this.resizedNotificationHandler != null) {
					// Handlers run in the order they were added; adding or clearing handlers from
					// inside one of them makes the list enumerator throw.
					foreach (ResizedNotification resizedHandler in this.resizedNotificationHandler) {
						resizedHandler.Invoke ();
					}
				}
			} else if (message.Equals ("SettingsChanged")) {
				if (this.settingsChangedEvent != null) {
					this.settingsChangedEvent.Invoke ();
				}
			} else {
				// Unmatched messages invoke nothing and are only logged as errors.
				Debug.LogError ("Unknown native bridge event message received from native code " + message);
			}
		}

		/// <summary>
		/// A new AndroidJavaClass is created and disposed on each call; any exception from creating
		/// it or from the call is logged and defaultValue is returned instead.
		/// </summary>
		private static T AccessAndroid<T> (string functionName, T defaultValue, params object[] args)
		{
			try {
				//instantiate the class NativeBridge
				using (AndroidJavaClass androidClass = new AndroidJavaClass (NativeJavaClassname)) {
					return androidClass.CallStatic<T> (functionName, args);
				}
			} catch (Exception e) {
				Debug.Log ("Exception accessing android : " + e.Message);
			}

			return defaultValue;
		}

		/// <summary>
		/// Same as AccessAndroid but with no result; failures are logged and otherwise ignored.
		/// </summary>
		private static void AccessAndroidVoid (string functionName, params object[] args)
		{
			try {
				//instantiate the class NativeBridge
				using (AndroidJavaClass androidClass = new AndroidJavaClass (NativeJavaClassname)) {
					androidClass.CallStatic (functionName, args);
				}
			} catch (Exception e) {
				Debug.Log ("Exception accessing android : " + e.Message);
			}
		}

		public int GetNativeInt ()
		{
			// If the Java call fails, the fixed fallback 66 is returned instead.
			return AccessAndroid<int> ("getNativeInt", 66);
		}

		public bool IsLoggingEnabled ()
		{
			return AccessAndroid<bool> ("isLoggingEnabled", true);
		}

		public void UnityStartupComplete ()
		{
			AccessAndroidVoid ("unityStartupComplete");
		}

		public void ShowHotspotContent (Hotspot hotspotId)
		{
			// The hotspot is passed as its database name string; a null hotspotId throws here,
			// outside the helper's try block.
			AccessAndroidVoid ("showHotspotContent", hotspotId.GetDatabaseName ());
		}

		public void SetViewLayerCount (int count)
		{
			Debug.Log ("Setting view layer count to: " + count);
			AccessAndroidVoid ("setViewLayerCount", count);
		}

		public Dictionary<string, string> GetI18NStringMap ()
		{
			string i18NMap = AccessAndroid<string> ("getI18NStringMap", string.Empty);
			// When the returned text is not a JSON object, the as-cast yields null and the method
			// returns an empty dictionary.
			JSONClass json = JSON.Parse (i18NMap) as JSONClass;
			Dictionary<string, string> stringMap = new Dictionary<string, string> ();
			if (json != null) {
				foreach (var item in json) {
					// item.Value.Value takes the node's string form, so every value is stored as
					// text.
					stringMap.Add (item.Key, item.Value.Value);
				}
			}
			return stringMap;
		}

		public TextDirection GetI18NTextDirection ()
		{
			string textDirection = AccessAndroid<string> ("getI18NTextDirection", "LEFT_TO_RIGHT");
			// Only the exact text "RIGHT_TO_LEFT" selects right-to-left; anything else, including
			// the fallback, gives left-to-right.
			if (textDirection.Equals ("RIGHT_TO_LEFT")) {
				return TextDirection.RIGHT_TO_LEFT;
			}
			return TextDirection.LEFT_TO_RIGHT;
		}

		public CarModel GetCarModel ()
		{
			// The fallback "Pure" matches none of the checks below, so a failed call ends at
			// CarModel.S.
			string carModel = AccessAndroid<string> ("getCarModel", "Pure");
			if (carModel.Equals ("Se")) {
				return CarModel.Se;
			}
			if (carModel.Equals ("Hse")) {
				return CarModel.Hse;
			}
			if (carModel.Equals ("HseLuxury")) {
				return CarModel.HseLuxury;
			}
			return CarModel.S;
		}

		public Interior GetCarInterior ()
		{
			string interior = AccessAndroid<string> ("getInterior", "EbonyEbony");
			try {
				// Parsing ignores case, so "ebonyebony" gives EbonyEbony; a numeric string parses
				// to that value even if no member has it, and unparsable text is logged and mapped
				// to EbonyEbony.
				return (Interior)Enum.Parse (typeof(Interior), interior, true);
			} catch (Exception) {
				Debug.LogError ("Failed to parse car interior value of '" + interior + "'");
			}

			return Interior.EbonyEbony;
		}

		public Infotainment GetInfotainment ()
		{
			string infotainment = AccessAndroid<string> ("getInfotainment", "InControlTouchPro");
			// Any text other than the exact fallback string selects the non-Pro value.
			if (infotainment.Equals ("InControlTouchPro")) {
				return Infotainment.InControlTouchProAkaNGI;
			}
			return Infotainment.InControlTouchAkaNLI;
		}

		public CarHandedness GetCarHandedness ()
		{
			string handedness = AccessAndroid<string> ("getCarHandedness", "LeftHandDrive");
			// Any text other than "LeftHandDrive" is treated as right-hand drive.
			if (handedness.Equals ("LeftHandDrive")) {
				return CarHandedness.LeftHandDrive;
			}
			return CarHandedness.RightHandDrive;
		}

		public void SetAnalyticsScreenName (AnalyticsScreenName screenName)
		{
			// Sends the enum member's name as the screen name.
			AccessAndroidVoid ("setUnityAnalyticsScreenName", screenName.ToString ());
		}
	}
}
