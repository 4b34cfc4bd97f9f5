/*
 * Shows the time until the next energy point, reading App.Energy every frame and hiding the
 * container while energy is full.
 */
using System;
using Core.Application;
using TMPro;
using UnityEngine;

namespace Shared.Energy
{
    public class EnergyRenewCounter : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI timerLabel;

        [SerializeField] private GameObject container;
        [SerializeField] private string format = "{0:D2}:{1:D2}:{2:D2}";

        private void Update()
        {
            if (App.Energy.IsEnergyFull)
            {
                container.SetActive(false);

                return;
            }
            container.SetActive(true);

            UpdateEnergyTimer();
        }

        private void UpdateEnergyTimer()
        {
            timerLabel.text = FormatTimeLeft(App.Energy.TimeToRenew);
        }

        private string FormatTimeLeft(long timeLeftInSeconds)
        {
            TimeSpan timeSpan = TimeSpan.FromSeconds(timeLeftInSeconds);
            // Hours come from TotalHours, so they do not wrap at a day, while minutes and seconds
            // are components: 3725 seconds formats as 01:02:05.
            return string.Format(format, Mathf.FloorToInt((float) timeSpan.TotalHours), timeSpan.Minutes, timeSpan.Seconds);
        }
    }
}
