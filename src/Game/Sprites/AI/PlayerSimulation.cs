/*
 * Declares a MonoBehaviour with no members, so it adds no behaviour.
 */
using UnityEngine;

namespace Game.Sprites.AI
{
    public class PlayerSimulation : MonoBehaviour { }
}
