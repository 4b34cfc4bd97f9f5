/*
 * Steps through the lights every rate seconds, lighting one at a time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Effects
{
    public class LightSwticher : MonoBehaviour
    {
        [SerializeField]
        private float rate;
        [SerializeField]
        private float waitTime;
        [SerializeField]
        private List<GameObject> lights;

        private float timer;
        private int currentIndex;
        
        private void Update()
        {
            timer += Time.deltaTime;
            
            if (timer >= rate)
            {
                timer = 0;
                Switch();
            }
        }

        private void Switch()
        {
            for (int i = 0; i < lights.Count; i++)
            {
                lights[i].SetActive(i == currentIndex);
            }

            currentIndex++;

            // With three lights, indices 0, 1 and 2 each light one, and index 3 matches none, so
            // all go dark. The next increment resets to 0, and setting timer to waitTime makes the
            // following step come after rate minus waitTime seconds.
            if (currentIndex > lights.Count)
            {
                currentIndex = 0;
                timer = waitTime;
            }
        }
    }
}
