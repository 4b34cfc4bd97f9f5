/*
 * Resumes play after a continue: opens the HUD, clears agents, obstacles, the portal and the spawn
 * queue, spawns the player, then replays the intro.
 */
using Game.Utils.Commands;
using UnityEngine;

namespace Game.Core.Commands
{
    public struct ContinueGameplayCommand : ICommand
    {
        public void Execute ()
        {
            GameplayCore.GameUIPanelManager.Open ("GameHUD", false);
            GameplayCore.ObjectManager.WipeScreen ();

            GameMaster.SpawnPlayer ();
            GameplayCore.GameStateController.StartIntro ();
        }
    }
}
