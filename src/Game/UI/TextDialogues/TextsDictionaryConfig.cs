/*
 * Asset that maps string keys to arrays of texts and returns, for a key, either a random text or
 * the next one in turn. The lookup uses the first pair whose key equals the given key. An unknown
 * key makes both public methods return an empty string.
 */
using System.Linq;
using Core.Extensions;
using UnityEngine;

namespace Game.UI.TextDialogues
{
    [CreateAssetMenu(fileName = "TextsDictionaryConfig", menuName = "Hub/Config/UI/TextsDictionaryConfig")]
    public class TextsDictionaryConfig : ScriptableObject
    {
        public KeyTextsPair[] keyTextPairs;

        public string GetRandom(string key)
        {
            return TryGetMatch(key)?.GetRandom() ?? "";
        }

        public string GetNext(string key)
        {
            return TryGetMatch(key)?.GetNext() ?? "";
        }

        private KeyTextsPair TryGetMatch(string key)
        {
            return keyTextPairs.FirstOrDefault(p => p.key.Equals(key));
        }
    }
    
    [System.Serializable]
    public class KeyTextsPair
    {
        public string key;
        public string[] values;
        private int iterator;

        public string GetRandom()
        {
            return values.PickRandom();
        }

        /// <summary>
        /// Wraps the index before reading, so with three values successive calls return items 0, 1,
        /// 2, 0 and so on. The position is kept per pair, so every caller using the same asset
        /// advances the same sequence.
        /// </summary>
        public string GetNext()
        {
            iterator %= values.Length;
            var result = values[iterator];
            iterator++;
            return result;
        }
    }
}
