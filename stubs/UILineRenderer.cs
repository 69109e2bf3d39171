// Stand-in for UILineRenderer from the UnityEngine.UI.Extensions package: a UI graphic drawn
// through a list of points. Nothing is drawn; the points are kept and a change marks the mesh dirty.
namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : Graphic
    {
        Vector2[] points = new Vector2[0];

        public Vector2[] Points
        {
            get { return points; }
            set { points = value; SetAllDirty(); }
        }
    }
}
