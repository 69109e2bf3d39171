/*
 * An empty component with no behaviour; attaching it does nothing at runtime.
 */
using UnityEngine;

public class Readme : MonoBehaviour
{

}
