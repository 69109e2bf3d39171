/*
 * Each frame it checks whether the hotspots container's transform has changed; if so, it appends
 * every child of each of its children that the clusters list does not hold yet.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonController : MonoBehaviour
{

    public List<Transform> clusters;

    public Transform hotspotsContainer;

    private void Update()
    {
        if (hotspotsContainer.hasChanged == true)
        {
            foreach (Transform MID in hotspotsContainer.transform)
            {
                foreach (Transform CID in MID.transform)
                {
                    if (!clusters.Contains(CID))
                        clusters.Add(CID);
                    // The flag is cleared only after at least one grandchild has been added.
                    hotspotsContainer.hasChanged = false;
                }
            }
        }
    }
}
