/*
 * Moves the object back to its parent's origin each time it is enabled.
 */
using UnityEngine;

namespace Game.Utils
{
public class PositionReseter : MonoBehaviour
{
    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
    }
}
}
