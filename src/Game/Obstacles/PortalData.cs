/*
 * Serializable portal settings: a percentage threshold, a sequence id, a background material and a
 * graphic.
 */
using System;
using UnityEngine;

namespace Game.Obstacles
{
    [Serializable]
    public class PortalData
    {
        public float targetPercentageToShowPortal;
        public string portalSequenceId;
        public Material backgroundMaterial;
        public Sprite obstacleGraphic;
    }
}
