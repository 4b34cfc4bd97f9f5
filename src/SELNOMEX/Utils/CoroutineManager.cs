using System.Collections;
using UnityEngine;

namespace SELNOMEX.Utils
{
    /// <summary>
    /// Runs coroutines for code that is not a MonoBehaviour, on a hidden object kept across scene
    /// loads and made again when it is gone.
    /// </summary>
    public static class CoroutineManager
    {
        private static Runner runner;

        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            if (runner == null)
            {
                var go = new GameObject(nameof(CoroutineManager));
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }

            return runner.StartCoroutine(routine);
        }

        private class Runner : MonoBehaviour
        {
        }
    }
}
