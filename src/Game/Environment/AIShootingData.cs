/*
 * Gun data type for AI shooters that adds nothing to GunData.
 */
using System;

namespace Game.Environment
{
    [Serializable]
    public class AIShootingData : GunData
    {
    }
}
