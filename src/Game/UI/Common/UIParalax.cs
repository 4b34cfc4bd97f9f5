/*
 * Shifts a UI graphic's texture offset as a followed transform moves relative to this one, scaled
 * by intensity, to give a parallax effect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Common
{
    [RequireComponent(typeof(MaskableGraphic))]
    public class UIParalax : MonoBehaviour
    {
        [SerializeField]
        private Transform followT;
        [SerializeField]
        private float intensity;

        private MaskableGraphic graphic;
        private Material material;
        private Vector2 startOffset;
        
        private void Awake()
        {
            graphic = GetComponent<MaskableGraphic>();
            // The material is copied so offset changes do not affect other graphics sharing it.
            // OnDestroy destroys the copy.
            material = new Material(graphic.material);
            graphic.material = material;

            // The starting offset is the baseline, so the texture does not shift at start.
            startOffset = followT.position - this.transform.position;
        }

        private void OnDestroy()
        {
            Destroy(material);
        }

        void Update()
        {
            var offset = followT.position - this.transform.position;
            // Example: the followed transform moves 2 further along x and intensity is 0.1, so the
            // texture offset x becomes −0.2.
            var mainTextureOffset = startOffset - (Vector2)offset;
            material.mainTextureOffset = mainTextureOffset * intensity;
        }
    }
}
