using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Shared.WindowSystem
{
   /// <summary>
   /// Opens and closes the PanelBase children found under this object and tracks the active and
   /// previous panel.
   /// </summary>
   public class PanelManager : MonoBehaviour
   {
      public UnityAction<PanelBase> OnPanelActivated = null;

      private PanelBase[] panels;
      /// <summary>
      /// Cursor for OpenNext; it only grows, and the modulo wraps it over the panel list.
      /// </summary>
      private int index = 0;


      public PanelBase ActivePanel { get; private set; }
      public PanelBase PreviousPanel { get; private set; }

      /// <summary>
      /// Opens panel with given id, if another panel (without persistent flag) is active it will be closed
      /// </summary>
      /// <param name="id">Panel id</param>
      /// <param name="additive">Should panel be opened additively (all panels stay open) regardless of persistent flag</param>
      public void Open(string id, bool additive = false)
      {
         var panel = panels.SingleOrDefault(p => p.Id == id);
         if (panel != null)
         {
            if (!additive)
            {
               // The requested panel is skipped so it is not hidden and reshown.
               foreach (var p in panels.Where(p => p.Id != id && !p.isPersistent))
               {
                  p.Deactivate();
               }
            }

            if (panel.setOnTopOnStart)
            {
               panel.transform.SetAsLastSibling();
            }
            panel.Activate();
         }
         else
         {
            Debug.LogErrorFormat("Panel id cannot be found. Panel id: {0}", id);
         }
      }

      /// <summary>
      /// Close panel with given id
      /// </summary>
      public void Close(string id)
      {
         var panel = panels.SingleOrDefault(p => p.Id == id);
         if (panel != null)
         {
            panel.Deactivate();
         }
      }

      /// <summary>
      /// Closes all panels regardless of persistent flag
      /// </summary>
      public void CloseAll()
      {
         foreach (var panel in panels)
         {
            panel.Deactivate();
         }
      }
      
      /// <summary>
      /// Opens next panel in order defined in heirarchy regardless of persistent flag
      /// </summary>
      public void OpenNext()
      {
         // Wraps around; for example, with 3 panels an index of 4 opens panel 1. Throws with no
         // panels.
         var panel = panels[index % panels.Length];
         Open(panel.Id);
         index++;
      }

      /// <summary>
      /// Opens previous panel regardless of persistent flag
      /// </summary>
      public void OpenPrevious()
      {
         if (PreviousPanel != null)
         {
            // PreviousPanel then becomes the current one, so repeated calls toggle between two
            // panels.
            Open(PreviousPanel.Id);
         }
      }

      /// <summary>
      /// Checks if panel with certain id is opened
      /// </summary>
      public bool IsActive(string id)
      {
         var panel = panels.FirstOrDefault(x => x.Id == id);
         // Reports the game object's own active flag, not whether the panel is visible in the
         // hierarchy.
         return panel != null && panel.gameObject.activeSelf;
      }

      void Awake()
      {
         // Subscribed before the panels are opened so startup activations set ActivePanel.
         PanelBase.OnActivated += OnPanelActivatedHandler;
         // Includes inactive children so panels that start hidden are still managed.
         panels = GetComponentsInChildren<PanelBase>(true);
         foreach (var panel in panels)
         {
            panel.Initialize();
            // Additive, so several startsOpen panels can all stay open at startup.
            if (panel.startsOpen)
               Open(panel.Id, true);
            else
               Close(panel.Id);
         }
      }

      void OnDestroy()
      {
         PanelBase.OnActivated -= OnPanelActivatedHandler;
      }

      private void OnPanelActivatedHandler(PanelBase panel)
      {
         // The event is static and shared; only panels owned by this manager are tracked.
         if (panels.Contains(panel))
         {
            PreviousPanel = ActivePanel;
            ActivePanel = panel;
            OnPanelActivated?.Invoke(panel);
         }
      }
   }
}
