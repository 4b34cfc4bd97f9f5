/*
 * Maps string ids to sprites through a serialized list that is searched in order, so the first
 * entry with a matching id wins.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Shared.Helpers.IconManager
{
    [CreateAssetMenu(fileName = "SpritesDatabase", menuName = "Hub/Data/SpritesDatabase")]
    public class SpritesDatabase : ScriptableObject
    {
        [SerializeField] private List<SpritesData> iconsDatabase = default;

        public bool TryGetSprite(string id, out Sprite icon)
        {
            icon = null;
            if (iconsDatabase == null)
                return false;
         
            var iconData = iconsDatabase.FirstOrDefault(p=> p.iconId == id);
            if (iconData == null)
            {
                return false;
            }

            icon = iconData.sprite;
            // An entry that matches but has no sprite still returns false, so callers treat it
            // like a missing id.
            return icon != null;
        }
    }

    [System.Serializable]
    public class SpritesData
    {
        public string iconId = default;
        public Sprite sprite = default;
    }
}
