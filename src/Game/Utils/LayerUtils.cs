/*
 * Turns a layer index into its single-bit mask; for example, layer 3 gives 1 << 3 = 8.
 */
using UnityEngine;

namespace Game.Utils
{
    public static class LayerUtils
    {
        public static int ToLayerMask(int layerValue)
        {
            return 1 << layerValue;
        }
    }
}
