/*
 * After the summary, tries an interstitial ad and loads the hub from the completion callback,
 * which the ad command also calls when no ad is shown.
 */
using Core.SceneManagement;
using Game.Effects;
using Game.Effects.Api;
using Game.Utils;
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct OnGameSummaryConcludedCommand: ICommand
    {
        public void Execute ()
        {
            CommandManager.Fire (new OnTryToShowInterstitialAdCommand (OnAdComplete));
        }

        private void OnAdComplete ()
        {
            ScenesLoader.TryLoadHub ();
        }
    }
}
