/*
 * Shows the offer to continue a failed run for a price, with a countdown that ends the run when it
 * runs out. Activation fills in the cost and the starting count and schedules two intro sounds.
 * The countdown only ticks after StartTimer is called, and Update then redraws the label once per
 * whole second. Pressing continue first tops up the player's balance from the session's hard
 * currency when it falls short, then asks the gameplay API to continue. Skipping and timing out
 * both go through EndGame.
 */
using Core;
using DG.Tweening;
using Game.Core;
using Game.UI.Configs;
using Game.Utils;
using FenteRa.Api;
using FenteRa.Currencies;
using HUB.Scripts.Widgets;
using HUB.Scripts.Widgets.Value;
using SELNOMEX.Audio.API;
using Shared.WindowSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game.UI.GameplayUI
{
    public class ContinueDialogPanel : PanelBase
    {
        [SerializeField]
        private ValueWidget timerLabel;
        [SerializeField]
        private TextWithSprite costLabel;
        [SerializeField]
        private Button continueButton;
        [SerializeField]
        private Button skipButton;
        [SerializeField]
        private ContinueDialogConfig config;

        [SerializeField]
        private AudioClip clipCountDown;
        [SerializeField]
        private AudioClip clipTransition;
        [SerializeField]
        private AudioClip clipShow1;
        [SerializeField]
        private AudioClip clipShow2;
        [SerializeField]
        private float showClip1Delay;
        [SerializeField]
        private float showClip2Delay;

        /// <summary>
        /// Null until StartTimer runs and again after deactivation; Update does nothing while it is
        /// null.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Last whole second written to the label, so the label and the tick sound change only when
        /// the truncated time left changes.
        /// </summary>
        private int currentTimerValue;

        protected override void Awake()
        {
            base.Awake();
            continueButton.onClick.AddListener(TryToContinue);
            skipButton.onClick.AddListener(EndGame);
        }

        protected override void OnActivate()
        {
            Analytics.ContinueShown(AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager));
            costLabel.SetTextValue(MApi.Gameplay.GetContinueData().amount.ToString());
            timerLabel.SetValue(config.ContinueTime);

            DOVirtual.DelayedCall(showClip1Delay, () =>
            {
                HAudio.Sound.Play(clipShow1, 1f);
            });
            DOVirtual.DelayedCall(showClip2Delay, () =>
            {
                HAudio.Sound.Play(clipShow2, 1f);
            });
        }
        
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            timer = null;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            continueButton.onClick.RemoveListener(TryToContinue);
            skipButton.onClick.RemoveListener(EndGame);
        }
        
        public void StartTimer()
        {
            timer = new Timer();
            timer.Start(config.ContinueTime);
        }

        private void TryToContinue()
        {
            var continueData = MApi.Gameplay.GetContinueData();
            Analytics.ContinueClicked(continueData.amount, AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager));
            // When the balance is short, session hard currency is moved in first so TryContinue
            // can be paid for; if the session can't cover the gap, nothing moves and TryContinue's
            // result alone decides.
            if (!MApi.Economy.HasEnough(continueData))
            {
                TryUseSessionCurrency(continueData);
            }
            if (MApi.Gameplay.TryContinue())
            {
                ContinueGame();
            }
            else
            {
                Debug.Log("Insufficient founds");
            }
        }

        private static void TryUseSessionCurrency(Currency continueCost)
        {
            // The shortfall moves from the session's hard currency into the balance of the cost's
            // currency, and only when the session holds all of it. Example: cost 10 and balance 4
            // leave 6 missing, so a session of 8 drops to 2 and the balance gains 6, while a
            // session of 5 moves nothing.
            int missingCurrencyCount = continueCost.amount - MApi.Economy.GetCurrency(continueCost.id).amount;
            if (GameplayCore.Session.HardCurrency - missingCurrencyCount >= 0)
            {
                GameplayCore.Session.HardCurrency -= missingCurrencyCount;
                MApi.Economy.AddCurrency(continueCost.id, missingCurrencyCount);
            }
        }

        private void Update()
        {
            if (timer == null)
            {
                return;
            }
            // The cast truncates toward zero, so 3.5 seconds left shows 3. The tick plays on each
            // change, and the transition sound plays when the value reaches 0.
            int timeLeft = (int)GetTimeLeft();
            if (!timer.Finished && currentTimerValue != timeLeft)
            {
                currentTimerValue = timeLeft;
                timerLabel.SetValue(currentTimerValue);
                if (timeLeft == 0)
                {
                    HAudio.Sound.Play(clipTransition, 1f);
                }
                else
                {
                    HAudio.Sound.Play(clipCountDown, 0.15f);
                }
            }
            
            if (timer.Finished)
            {
                EndGame();
            }
        }

        private void ContinueGame()
        {
            GameplayCore.GameStateController.Continue();
        }

        private void EndGame()
        {
            Analytics.ContinueSkipped(AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager));
            GameplayCore.GameStateController.EndGameplay();
        }
        
        private float GetTimeLeft()
        {
            // Scales the full time by the fraction not yet elapsed: with ContinueTime 5 and
            // progress 0.3 this gives 3.5.
            return config.ContinueTime * (1 - timer.GetProgressionPercentage());
        }
    }
}
