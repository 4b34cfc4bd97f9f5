/*
 * A UIElement with the id and flags that PanelManager uses to open and close panels; Initialize
 * finds the PanelManager in its parents.
 */
using Shared.WindowSystem;
using UnityEngine;
using UnityEngine.Events;

namespace Shared.WindowSystem
{
   public class PanelBase : UIElement
   {
      /// <summary>
      /// Static, so handlers receive events from every panel instance and must check which panel
      /// raised them.
      /// </summary>
      public static UnityAction<PanelBase> OnActivated = null;
      public static UnityAction<PanelBase> OnDeactivated = null;


      public bool isPersistent = false;
      public bool startsOpen = false;
      public bool setOnTopOnStart = true;
      [SerializeField] protected string id = default;
      protected PanelManager manager;

      public string Id
      {
         get => id;
         set => id = value;
      }
      public void Initialize()
      {
         manager = GetComponentInParent<PanelManager>();
      }

      protected override void OnActivate()
      {
         base.OnActivate();
         OnActivated?.Invoke(this);

      }

      protected override void OnDeactivate()
      {
         base.OnDeactivate();
         OnDeactivated?.Invoke(this);
      }
   }
}
