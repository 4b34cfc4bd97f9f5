using UnityEngine;

namespace Core
{
    /// <summary>
    /// The loading screen object that App holds.
    /// </summary>
    public class LoadingScreen : MonoBehaviour
    {
    }
}
