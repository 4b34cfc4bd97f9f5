// Stand-in for SELNOMEX.Ads and SELNOMEX.AdsUnity, the maker's ads front over the ad networks (not available here).
// Ads are always ready and a shown ad ends Completed on the next frame; HAds.Available = false makes them unavailable.
using System;
using System.Collections.Generic;
using SELNOMEX.Ads.Implementation;
using UnityEngine;

namespace SELNOMEX.Ads.API
{
    public enum AdResult
    {
        Completed
    }

    public interface IAdCallbackData
    {
        AdResult Result { get; }
    }

    public static class HAds
    {
        public static readonly AdPlacement Interstitial = new AdPlacement("interstitial");
        public static readonly AdPlacement Rewarded = new AdPlacement("rewarded");
        private static bool available = true;

        static HAds()
        {
            StandIn.Player.Resetting += () =>
            {
                available = true;
                Interstitial.Drop();
                Rewarded.Drop();
                AdFrames.Pending.Clear();
            };
        }

        public static bool Available
        {
            get => available;
            set
            {
                available = value;
                Interstitial.Fetched();
                Rewarded.Fetched();
            }
        }
    }
}

namespace SELNOMEX.Ads.Implementation
{
    using SELNOMEX.Ads.API;

    public class AdPlacement : IAdCallbackData
    {
        private readonly string name;
        private bool showing;

        public AdPlacement(string name)
        {
            this.name = name;
        }

        public event Action<IAdCallbackData> OnEnded;
        public event Action<IAdCallbackData> OnFetched;

        public AdResult Result => AdResult.Completed;

        public bool IsReady()
        {
            return HAds.Available && !showing;
        }

        public string GetAdProviderName()
        {
            return "stand-in";
        }

        public bool TryShow()
        {
            if (!IsReady())
            {
                return false;
            }
            showing = true;
            Debug.Log($"Ad shown: {name}");
            AdFrames.Next(End);
            return true;
        }

        internal void Fetched()
        {
            OnFetched?.Invoke(this);
        }

        internal void Drop()
        {
            showing = false;
        }

        private void End()
        {
            if (!showing)
            {
                return;
            }
            showing = false;
            OnEnded?.Invoke(this);
        }
    }

    // Runs the ads' ends on the frame after the show, when the caller has set its callback.
    internal class AdFrames : MonoBehaviour
    {
        internal static readonly List<Action> Pending = new List<Action>();
        private static AdFrames runner;

        internal static void Next(Action action)
        {
            if (runner == null)
            {
                var go = new GameObject("HAds");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<AdFrames>();
            }
            Pending.Add(action);
        }

        private void Update()
        {
            var due = Pending.ToArray();
            Pending.Clear();
            foreach (var action in due)
            {
                action();
            }
        }
    }
}

namespace SELNOMEX.AdsUnity.API
{
    public static class HAdsUnity
    {
        public static void Init()
        {
        }
    }
}
