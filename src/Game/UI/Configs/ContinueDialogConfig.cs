/*
 * Asset exposing a single read-only continue time for the continue dialog.
 */
using UnityEngine;

namespace Game.UI.Configs
{
    [CreateAssetMenu(fileName = "ContinueDialogConfig", menuName = "Gameplay/Config/UI/ContinueDialogConfig")]
    public class ContinueDialogConfig : ScriptableObject
    {
        [SerializeField]
        float continueTime;

        public float ContinueTime => continueTime;
    }
}
