/*
 * Draws a red line in screen space every frame, from an anchor point to the mouse cursor; pressing
 * Space moves the anchor to where the cursor is.
 */
using UnityEngine;

public class Lines : MonoBehaviour
{
    public Material mat;

    private Vector3 startVertex;
    private Vector3 mousePos;

    void Update()
    {
        mousePos = Input.mousePosition;
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Dividing by screen size gives 0–1 coordinates, which match the orthographic space
            // set by GL.LoadOrtho; e.g. x 960 on a 1920-wide screen becomes 0.5.
            startVertex = new Vector3(mousePos.x / Screen.width, mousePos.y / Screen.height, 0);
        }
    }

    /// <summary>
    /// Unity calls OnPostRender only on scripts attached to a camera.
    /// </summary>
    void OnPostRender()
    {

        if (!mat)
        {
            Debug.LogError("Please Assign a material on the inspector");
            return;
        }

        // Pushing and popping the matrices leaves the camera's own matrices unchanged for later
        // rendering.
        GL.PushMatrix();
        mat.SetPass(0);
        GL.LoadOrtho();

        GL.Begin(GL.LINES);


        GL.Color(Color.red);
        GL.Vertex(startVertex);
        GL.Vertex(new Vector3(mousePos.x / Screen.width, mousePos.y / Screen.height, 0));


        GL.End();
        GL.PopMatrix();
    }


    void Example()
    {
        startVertex = new Vector3(0, 0, 0);
    }
}
