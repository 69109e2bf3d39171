/*
 * Adds one to the persistent SceneCounterMonitor count when this object starts.
 * SceneCounterMonitor.instance must already be set by then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Solmedex.iGuide
{
	public class SceneCounter : MonoBehaviour
	{
		private void Start()
		{
			SceneCounterMonitor.instance.AddCounter();
		}
	}
}
