/*
 * Toggle whose value lives only in this component and starts false.
 */
using Core;
using UnityEngine;

namespace HUB.Scripts.Panels.Options
{
    public class PersonalisedAdsToggle : OptionsToggle
    {
        protected override bool ToggleValue { get; set; }
    }
}
