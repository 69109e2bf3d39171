/*
 * Reads the screen's current resolution once at startup, keeps it as a string and logs it.
 */
using UnityEngine;

public class CurrentResolution : MonoBehaviour
{
    public string currentResolution;

    private void Start()
    {
        currentResolution = Screen.currentResolution.ToString();
        Debug.Log("The resolution in this scene is: " + currentResolution);
    }
}
