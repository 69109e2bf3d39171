/*
 * On start, registers with the presenter and tells the native side which mode the scene is in. An
 * image search scene sets the view layer count to 2 and the Image_Mode analytics name. Any other
 * scene sets 1 and AR_Mode.
 */
using UnityEngine;

namespace Solmedex.iGuide
{
	public class SceneLayerCountManager : MonoBehaviour
	{
		[SerializeField] private bool isImageSearch;

		public bool IsImageSearch { get { return isImageSearch; } }

		private void Start()
		{
			UnityApplicationPresenter.Instance.SetSceneLayerCountManager(this);

			if (isImageSearch)
			{
				NativeBridge.Instance.SetViewLayerCount(2);
				UnityApplicationPresenter.Instance.UpdateAnalyticsScreenName(AnalyticsScreenName.Image_Mode);
			}
			else
			{
				NativeBridge.Instance.SetViewLayerCount(1); 
				UnityApplicationPresenter.Instance.UpdateAnalyticsScreenName(AnalyticsScreenName.AR_Mode);
			}
		}
	}
}
