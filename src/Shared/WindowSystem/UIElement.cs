/*
 * Base for showable UI. Activate and Deactivate first call the View on the same object, then the
 * subclass hook, and then the public action, in that order. Awake and OnDestroy are virtual, so
 * subclasses extend them and call base.
 */
using Shared.WindowSystem;
using Shared.WindowSystem.Views;
using UnityEngine;
using UnityEngine.Events;

namespace Shared.WindowSystem
{
    public class UIElement : MonoBehaviour
    {
        public UnityAction OnActivated = default;
        public UnityAction OnDeactivated = default;
        private View view;
        protected View View
        {
            get
            {
                // The View is looked up on first use and cached, so Activate and Deactivate need a
                // View component on this object.
                if(view == null) view = GetComponent<View>();
                return view;
            }
        }

        public void Activate()
        {
            View.Show();
            OnActivate();
            OnActivated?.Invoke();
        }

        public void Deactivate()
        {
            View.Hide();
            OnDeactivate();
            OnDeactivated?.Invoke();
        }

        protected virtual void Awake()
        {
            
        }
        protected virtual void OnDestroy()
        {
            
        }
        protected virtual void OnActivate() { }
        protected virtual void OnDeactivate() { }
    }
}
