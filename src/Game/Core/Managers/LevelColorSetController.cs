/*
 * Tracks which portal-defined background set the level is on. CanChangeSet turns true once the
 * total score reaches the next set's threshold, a next set exists and no portal is currently
 * present. ChangeBackground advances the index, applies the new material to every background
 * renderer, raises OnSetChanged and then reads the following threshold.
 */
using System.Collections.Generic;
using FenteRa.Api;
using Game.Obstacles;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Core.Managers
{
	public class LevelColorSetController : MonoBehaviour
	{
		[SerializeField] private List<Renderer> background;

		private int currentSetIdx = 0;

		public event UnityAction<PortalData> OnSetChanged;
		
		/// <summary>
		/// Stays at int.MaxValue if there is no next set when Start runs, so the score test cannot
		/// pass.
		/// </summary>
		private int pointsToChangeSet = int.MaxValue;
		
		private static PortalsConfig PortalConfig => MApi.Utils.GetConfig<PortalsConfig>(); 

		public PortalData CurrentPortalData => PortalConfig.GetPortalData(currentSetIdx);
		
		public PortalData NextPortalData => PortalConfig.GetPortalData(currentSetIdx + 1);
		
		public bool CanChangeSet => HasNextPortal && GameplayCore.ScoreManager.TotalScore >= pointsToChangeSet && GameplayCore.ObjectManager.Portal == null;
		
		private bool HasNextPortal => PortalConfig.PortalsCount > currentSetIdx + 1;

		private void Start()
		{
			UpdateSetData();
		}

		private void UpdateSetData()
		{
			if (HasNextPortal)
			{
				// The threshold belongs to the next set, index + 1, and not to the current one.
				pointsToChangeSet = PortalConfig.PointsToShow(currentSetIdx + 1);
			}
		}

		public void SetSpaceMaterial()
		{
			background.ForEach(x =>
			{
				x.sharedMaterial = PortalConfig.PortalMaterial;
			});
		}

		public void ChangeBackground()
		{
			currentSetIdx++;

			background.ForEach(x =>
			{
				x.sharedMaterial = CurrentPortalData.backgroundMaterial;
			});

			OnSetChanged?.Invoke(CurrentPortalData);
			UpdateSetData();
		}
	}
}
