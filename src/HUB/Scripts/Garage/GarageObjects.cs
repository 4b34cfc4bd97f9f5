/*
 * Builds the garage's tier carousel from App.Tiers.tiers. It adds one icon slot under content and
 * one pagination toggle under paginationContent for each tier, in list order, so a slot's position
 * matches its tier's index. Awake builds both lists and Start then switches each icon slot off and
 * on. GetAtIndex and IndexOf map between a page index and its tier for the panel that owns the
 * carousel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace HUB.Scripts.Garage
{
    using Core;
    using Core.Application;
    using Game.Items.Upgrades;

    public class GarageObjects : MonoBehaviour
    {
        [SerializeField] private Transform content;
        [SerializeField] private UITierSlot slotComponent;
        [SerializeField] private Toggle paginationSlot;
        [SerializeField] private Transform paginationContent;

        private List<TierUpgradeConfig> tierItems
        {
            get { return App.Tiers.tiers; }
        }

        private void Awake()
        {
            GenerateTierItemsView();
            GeneratePaginationSlots();

        }

        void Start()
        {
            RefreshTierItemsView();
        }

        private void GenerateTierItemsView()
        {
            foreach (var tier in tierItems)
            {
                var slot = Instantiate(slotComponent, content);
                slot.Set(tier.CurrentLevelItem.iconPreset.icon);
                slot.gameObject.SetActive(true);
            }
        }

        private void RefreshTierItemsView()
        {
            for (int i = 0; i < content.childCount; i++)
            {
                var child = content.GetChild(i);

                // Switching each child off and on runs its OnDisable and OnEnable handlers again.
                child.gameObject.SetActive(false);
                child.gameObject.SetActive(true);
            }
        }

        private void GeneratePaginationSlots()
        {
            foreach (var tier in tierItems)
            {
                Instantiate(paginationSlot, paginationContent);
            }

            // The template toggle is removed once it has been cloned, which leaves exactly one
            // toggle per tier.
            Destroy(paginationSlot.gameObject);
        }

        public TierUpgradeConfig GetAtIndex(int index)
        {
            return tierItems[index];
        }

        public int IndexOf(string upgradeID)
        {
            // Returns -1 when no tier has the id.
            return tierItems.FindIndex(x => x.UpgradeID == upgradeID);
        }
    }
}
