/*
 * Spawn kinds: a normal spawn or the player.
 */
namespace Game.SpawnManagement.Sequences
{
    public enum SpawnType
    {
        Normal,
        Player
    }
}
