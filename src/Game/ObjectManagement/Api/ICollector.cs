/*
 * A one-method contract that takes a GameObject to despawn.
 */
using UnityEngine;

namespace Game.ObjectManagement.Api
{
    public interface ICollector
    {
        void Despawn(GameObject objToCollect);
    }
}
