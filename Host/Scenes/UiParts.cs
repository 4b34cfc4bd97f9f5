/*
 * Makes the labels, buttons and hidden views the scene builders share, each as a new child object
 * of the given parent. The Component overloads pass on the parent's GameObject.
 */
using System;
using Shared.WindowSystem.Views;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Host.Wire;
using Object = UnityEngine.Object;

namespace Host
{
    // The UI pieces the scene builders share: labels, buttons (bare or wired in the inspector to a method)
    // and views that start hidden, shown and hidden through their GameObjectView.
    public static class UiParts
    {
        public static TextMeshProUGUI Text(string name, Component parent, string text = "") => Text(name, parent.gameObject, text);

        public static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
        {
            var label = Add<TextMeshProUGUI>(Obj(name, parent));
            // The text is set even when it is empty, the default.
            label.text = text;
            return label;
        }

        public static Button Button(string name, Component parent) => Button(name, parent.gameObject);

        public static Button Button(string name, GameObject parent) => Add<Button>(Obj(name, parent));

        public static Button Button<T>(string name, Component parent, T target, Action<T> call) where T : Object =>
            Button(name, parent.gameObject, target, call);

        public static Button Button<T>(string name, GameObject parent, T target, Action<T> call) where T : Object
        {
            var button = Button(name, parent);
            // The listener is persistent and calls the given method on target, e.g. p =>
            // p.Deactivate().
            button.onClick.AddPersistentListener(target, call);
            return button;
        }

        public static T View<T>(string name, Component parent) where T : Component => View<T>(name, parent.gameObject);

        public static T View<T>(string name, GameObject parent) where T : Component
        {
            // Views start inactive, with a GameObjectView added before the view's own component.
            var go = Obj(name, parent, false);
            Add<GameObjectView>(go);
            return Add<T>(go);
        }
    }
}
