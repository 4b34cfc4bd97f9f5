/*
 * Lets typed commands drive and read the UI. Click, Toggle and Slide look up an active object by
 * name through Find, and print a line when nothing matches or the control reports that it did not
 * act. Ui prints one line for each visible panel, page, non-empty text, control, partly filled
 * image and background renderer. Before that, it gathers the pages that scroll snaps are not
 * showing and leaves out anything under them. Dev runs a named dev panel action, or lists the
 * known ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core.DevPanel.Initialization;
using Shared.WindowSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Object = UnityEngine.Object;

namespace Host
{
    // The start's UI commands: taps on named controls, what the screen shows (panels, pages, texts, controls, bar fills
    // short of full, the background), dev panel actions.
    public static class Commands
    {
        // The active object of that name in the loaded scenes (DontDestroyOnLoad too), one with the wanted control first.
        private static T Find<T>(string name) where T : Selectable
        {
            // FindObjectsOfType skips inactive objects, so a control under a closed panel is
            // reported as missing. Names may repeat, which is why every match is collected.
            var found = Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).ToList();
            // With duplicate names, the first object that carries a T wins, so a label with a
            // button's name does not hide the button.
            T control = found.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
            // Returns null after printing why: either no active object has that name, or none of
            // those objects has a T.
            if (control == null)
            {
                Console.WriteLine(found.Count == 0 ? $"[ui] no active object '{name}'" : $"[ui] '{name}' has no {typeof(T).Name}");
            }
            return control;
        }

        private static void Report(bool done, string name)
        {
            // Press and Slide return false when the control did not act, and only that case
            // prints; success is silent.
            if (!done)
            {
                Console.WriteLine($"[ui] '{name}' is not interactable");
            }
        }

        public static void Click(string name)
        {
            // Selectable matches any control type, so click works on toggles and sliders as well
            // as buttons.
            var control = Find<Selectable>(name);
            if (control != null) Report(control.Press(), name);
        }

        public static void Toggle(string name)
        {
            var toggle = Find<Toggle>(name);
            if (toggle != null) Report(toggle.Press(), name);
        }

        public static void Slide(string name, float value)
        {
            var slider = Find<Slider>(name);
            if (slider != null) Report(slider.Slide(value), name);
        }

        // The pages of active scroll snaps other than their current one (off screen).
        private static HashSet<Transform> OffScreenPages() =>
            Object.FindObjectsOfType<HorizontalScrollSnap>().Where(s => s.isActiveAndEnabled)
                .SelectMany(s => Children(s.Content != null ? s.Content : s.transform).Where(p => p != s.CurrentPageObject()))
                .ToHashSet();

        // Active objects, leaving out those on off-screen pages.
        private static T[] Shown<T>(HashSet<Transform> hidden) where T : Behaviour =>
            Object.FindObjectsOfType<T>().Where(c => c.isActiveAndEnabled && !Above(c.transform, hidden)).ToArray();

        /// <summary>
        /// Direct children only, in sibling order.
        /// </summary>
        private static IEnumerable<Transform> Children(Transform t) => Enumerable.Range(0, t.childCount).Select(t.GetChild);

        /// <summary>
        /// Walks up the parent chain and is true if t or any ancestor is one of the pages; the null
        /// parent past the root ends the walk with false.
        /// </summary>
        private static bool Above(Transform t, HashSet<Transform> pages) =>
            t != null && (pages.Contains(t) || Above(t.parent, pages));

        public static void Ui()
        {
            var hidden = OffScreenPages();
            foreach (var panel in Shown<PanelBase>(hidden))
                Console.WriteLine($"[ui] panel {panel.name}");
            foreach (var snap in Shown<HorizontalScrollSnap>(hidden))
                Console.WriteLine($"[ui] page {snap.name} {snap.CurrentPage} {snap.CurrentPageObject().name}");
            foreach (var text in Shown<TMP_Text>(hidden).Where(t => !string.IsNullOrEmpty(t.text)))
                Console.WriteLine($"[ui] text {text.name}: {text.text.Replace("\n", " | ")}");
            foreach (var control in Shown<Selectable>(hidden))
            {
                // Toggles add on or off, and sliders add their value in invariant culture: a
                // slider Music at 0.5 prints "[ui] slider Music 0.5".
                string state = control switch
                {
                    Toggle t => t.isOn ? " on" : " off",
                    Slider s => " " + s.value.ToString(CultureInfo.InvariantCulture),
                    _ => "",
                };
                Console.WriteLine($"[ui] {control.GetType().Name.ToLowerInvariant()} {control.name}{state}{(control.interactable ? "" : " (not interactable)")}");
            }
            // Full images (fillAmount 1) are skipped, so only bars short of full appear; a fill of
            // 0.333 prints as 0.33.
            foreach (var image in Shown<Image>(hidden).Where(i => i.fillAmount < 1f))
                Console.WriteLine($"[ui] fill {image.name} {image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)}");
            foreach (var background in Shown<Renderer>(hidden).Where(r => r.name == "Background"))
                Console.WriteLine($"[ui] background {(background.sharedMaterial != null ? background.sharedMaterial.name : "none")}");
        }

        public static void Dev(string action)
        {
            // A false result means no action has that name, and all known names are listed.
            if (!DevActions.Run(action))
            {
                Console.WriteLine($"[dev] no action '{action}'; actions: {string.Join(", ", DevActions.Names)}");
            }
        }
    }
}
