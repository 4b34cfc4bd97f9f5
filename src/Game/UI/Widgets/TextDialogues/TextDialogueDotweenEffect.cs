/*
 * Declares a component type that has no fields or behavior.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Game.UI.Widgets.TextDialogues
{
    public class TextDialogueDotweenEffect : MonoBehaviour
    {
    }
}
