/*
 * Keeps a single counter object that survives scene loads. The first instance persists and
 * registers with the presenter, and later duplicates destroy themselves. SceneCounter objects
 * increment the count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Solmedex.iGuide
{
	public class SceneCounterMonitor : MonoBehaviour
	{
		public static SceneCounterMonitor instance;

		private int sceneCount = 0;

		private void Awake()
		{
			if(instance == null)
			{
				DontDestroyOnLoad(gameObject);
				instance = this;
				UnityApplicationPresenter.Instance.SetSceneCounterMonitor(this);
			}
			else if(instance != this)
			{
				// Only the duplicate is destroyed. Its OnDestroy resets its own count, not the
				// count of the kept instance.
				Destroy (gameObject);
			}
		}

		public void AddCounter()
		{
			sceneCount += 1;

			Debug.Log("Current scene count is " + sceneCount);
		}

		public int GetCurrentSceneCount()
		{
			return sceneCount;
		}

		private void OnDestroy()
		{
			sceneCount = 0;
		}
	}
}
