using UnityEngine;
using UnityEngine.SceneManagement;

namespace Solmedex.iGuide
{
	public class SceneCounterMonitor : MonoBehaviour
	{
		public static SceneCounterMonitor instance;

		private int values = 0;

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
				Destroy (gameObject);
			}
		}

		public void AddCounter()
		{
			values += 1;

			Debug.Log("Current scene count is " + values);
		}

		public int GetCurrentSceneCount()
		{
			return values;
		}

		private void OnDestroy()
		{
			values = 0;
		}
	}
}
