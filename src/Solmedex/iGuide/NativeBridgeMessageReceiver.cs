/*
 * Unity-side endpoint that survives scene loads and forwards each native message string to the
 * shared NativeBridge.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
	public class NativeBridgeMessageReceiver : MonoBehaviour
	{
		public void Start ()
		{
			DontDestroyOnLoad (transform.root.gameObject);
		}

		//Called from native bridge
		public void ReceiveMessage (string messageContents)
		{
			NativeBridge.Instance.ReceiveMessage (messageContents);
		}
	}
}
