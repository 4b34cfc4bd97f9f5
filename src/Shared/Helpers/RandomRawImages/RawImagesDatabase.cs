/*
 * Asset holding the textures to choose from, each paired with the anchored position and size that
 * RandomRawImage applies when that entry is picked.
 */
using UnityEngine;

namespace Shared.Helpers.RandomRawImages
{
    [CreateAssetMenu(fileName = "RawImagesDatabase", menuName = "Hub/Data/RawImagesDatabase")]
    public class RawImagesDatabase : ScriptableObject
    {
        public RawImageData[] images;
    }
    
    [System.Serializable]
    public class RawImageData
    {
        public Texture2D texture;
        public Vector2 positioning;
        public Vector2 size;
    }
}
