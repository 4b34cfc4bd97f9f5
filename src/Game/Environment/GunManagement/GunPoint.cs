/*
 * Serialized mount data for a gun: its point type, the origin transform guns are placed at, and
 * the muzzle transforms used for flash effects.
 */
using UnityEngine;

namespace Game.Environment.GunManagement
{
    public class GunPoint : MonoBehaviour
    {
        public GunPointType Type => type;
        public Transform Origin => origin;
        public Transform[] MuzzleOrigins => muzzleOrigins;
        
        
        [SerializeField] private GunPointType type;
        [SerializeField] private Transform origin;
        [SerializeField] private Transform[] muzzleOrigins;
    }
}   
