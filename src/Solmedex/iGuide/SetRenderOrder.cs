using UnityEngine;

namespace Solmedex.iGuide{
/// <summary>
/// This class sets the render order for the outlines 
/// under development as well as a couple of other 
/// shaders to be consistent even when they are not
/// used as pairs.
/// </summary>
[ExecuteInEditMode]
public class SetRenderOrder : MonoBehaviour {
  public int renderOrder = 3000;
   
  void Start () {
      GetComponent<Renderer>().sharedMaterial.renderQueue = renderOrder;
  }
}
}
