/*
 * Shows the run's experience filling the level bar, level-ups with their reward popups, and the
 * session currencies, with an optional rewarded ad that doubles the session's soft currency. Each
 * enable subscribes to the leveling reward signal and resets the view. PlayProgressAnimation then
 * runs a coroutine that adds the session's experience to the leveling API one level at a time,
 * waiting for each tween and each reward popup. CollectSessionCurrencies credits both session
 * currencies through flying effects and moves the summary on. Each disable unsubscribes and logs
 * whether the doubling was skipped.
 */
using System;
using System.Collections;
using Core;
using DG.Tweening;
using Game.Core;
using Game.UI.Panels;
using FenteRa.Api;
using FenteRa.Leveling.Implementation.Signals;
using HUB.Scripts.UIEffects;
using SELNOMEX.Audio.API;
using SELNOMEX.Utils;
using Shared.Ads;
using Shared.CurrencyTranslation;
using Shared.WindowSystem.Popups;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;
using Zenject;
using Application = Core.Application;

namespace Game.UI.Panels
{
    public class ProgressSubpanel : SummarySubpanel
    {
        [SerializeField] private ParticleSystem expLoopParticles;
        [SerializeField] private ParticleSystem expExplosionParticles;
        [SerializeField] private Button btnWatchAds;
        [SerializeField] private Button btnExit;
        [SerializeField] private TextMeshProUGUI txtLevelValue;
        [SerializeField] private TextMeshProUGUI txtSoftCurrencyValue;
        [SerializeField] private TextMeshProUGUI txtHardCurrencyValue;
        [SerializeField] private TextMeshProUGUI txtExpirence;
        [SerializeField] private AnimatedProgress progressBar;
        [SerializeField] private Animator animator;
        [SerializeField] private SummaryPanel summaryPanel;
        [SerializeField] private FlyingParticle flyingParticle;
        [SerializeField] private UIAnimSequence softCurrencySequence;

        [SerializeField] private AudioClip clipLevelUp;
        [SerializeField] private AudioClip clipLevelUpExplosion;
        [SerializeField] private AudioClip clipSwoosh;

        [SerializeField] private RewardedButton rewardedButton;

        /// <summary>
        /// Set once the doubling ad pays out; it hides the rewarded button through the availability
        /// callback and suppresses the skip event on disable.
        /// </summary>
        private bool isRewardBonusClaimed;
        /// <summary>
        /// Cleared at the start of each level step and set by the reward popup's close callback;
        /// the coroutine waits on it after a level-up.
        /// </summary>
        private bool levelRewardShowed;
        /// <summary>
        /// True while the bar tween runs; the tween's completion callback clears it, which releases
        /// the coroutine.
        /// </summary>
        private bool progressTweenPlaying;
        private Analytics.ScoreAnalyticsData scoreCached;
        private Session session => GameplayCore.Session;
        [Inject]
        private SignalBus signalBus;
        
        private void Awake()
        {
            // The prize data here is computed once, in Awake, from the session's soft currency at
            // that moment, while the click and skip events compute it when they fire.
            rewardedButton.SetRewardAction(OnRewarded, GetPrizeData(), Analytics.VideoType.RewardedDouble);
            rewardedButton.SetOnClickAction(() =>
            {
                Analytics.OnDoubleCashClicked(GetPrizeData());
            });
            rewardedButton.AvailabilityCallback = () =>
            {
                return !isRewardBonusClaimed;
            };
        }
        
        private void OnEnable()
        {
            signalBus.Subscribe<OnLevelingRewardClaimedSignal>(OnLevelReward);
            Reset();
            scoreCached = AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager);
        }
        
        private void OnDisable()
        {
            signalBus.Unsubscribe<OnLevelingRewardClaimedSignal>(OnLevelReward);
            if (!isRewardBonusClaimed)
            {
                Analytics.OnDoubleCashSkipped(GetPrizeData());
            }
            Analytics.OnSummaryClose(scoreCached);
        }

        public void Reset()
        {
            expLoopParticles.Stop();
            expExplosionParticles.Stop();
            txtSoftCurrencyValue.text = String.Empty;
            txtHardCurrencyValue.text = String.Empty;
            // Disabling the component keeps exit unclickable until the fill coroutine finishes.
            btnExit.enabled = false;
            progressBar.Set(MApi.Leveling.GetPlayerLevelingProgress());
        }

        public void PlayProgressAnimation()
        {
            CoroutineManager.StartCoroutine(FillProgressBar());
        }

        IEnumerator FillProgressBar()
        {
            var sessionExp = GameplayCore.Session.Experience;
            // totalExp is fixed here and is what the experience label shows on every step.
            var totalExp = sessionExp + MApi.Leveling.GetCurrentExperience();

            while (sessionExp > 0)
            {
                var currentExp = MApi.Leveling.GetCurrentExperience();
                var currentMaxExp = MApi.Leveling.GetExperienceThresholdForNextLevel();
                var from = MApi.Leveling.GetPlayerLevelingProgress();
                var to = MApi.Leveling.GetPlayerLevelingProgress(totalExp);

                // A level-up is due when the remaining session experience reaches the threshold.
                // Example: current 80, threshold 100 and session 50 give a level-up that adds 20
                // and leaves 30 for the next pass.
                var levelIncreased = sessionExp + currentExp >= currentMaxExp;
                var isMaxLevel = MApi.Leveling.IsMaxLevel();

                txtExpirence.text = $"{totalExp}/{currentMaxExp}";
                txtExpirence.gameObject.SetActive(!isMaxLevel);

                levelRewardShowed = false;
                progressTweenPlaying = true;
                // At max level the loop stops without adding experience; the code after the loop
                // still sets the finished flag and enables exit.
                if (isMaxLevel)
                {
                    animator.SetBool("progress-finished", true);
                    break;
                }
                expLoopParticles.Play();
                progressBar.Set(from, to, ()=> { progressTweenPlaying = false; });
                while (progressTweenPlaying)
                {
                    yield return null;
                }
                expLoopParticles.Stop();
                if (levelIncreased)
                {
                    progressBar.Fade(false);

                    yield return new WaitForSecondsRealtime(1f);

                    HAudio.Sound.Play(clipLevelUpExplosion);

                    DOVirtual.DelayedCall(0.4f, () =>
                    {
                        HAudio.Sound.Play(clipLevelUp);
                    });
                    txtLevelValue.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0f), 0.5f);
                    // The shown level is one above the current level because this level-up's
                    // experience has not been added yet.
                    txtLevelValue.text = (MApi.Leveling.GetCurrentLevel() + 1).ToString();
                    expExplosionParticles.Simulate(0);
                    expExplosionParticles.Play();

                    yield return new WaitForSecondsRealtime(0.5f);

                    progressBar.Set(0);
                    progressBar.Fade(true);

                    yield return new WaitForSecondsRealtime(0.2f);
                }
                var expToAdd = 0;
                if (levelIncreased)
                {
                    expToAdd = (int)currentMaxExp - (int)currentExp;
                    sessionExp -= expToAdd;
                }
                else
                {
                    expToAdd = sessionExp;
                    sessionExp -= expToAdd;
                }
                // Experience is added only after the bar animation, clamped between 0 and the
                // threshold.
                MApi.Leveling.AddExperience(Mathf.Clamp(expToAdd, 0, currentMaxExp));
                
                // After a level-up the coroutine waits for a reward popup to close; the flag was
                // cleared at the top of this step, so only a popup closed during this step
                // releases it.
                while (!levelRewardShowed & levelIncreased)
                {
                    yield return null;
                }

                yield return new WaitForSecondsRealtime(0.2f);
            }
            animator.SetBool("progress-finished", true);
            btnExit.enabled = true;
        }

        public void SetSoftCurrency()
        {
            txtSoftCurrencyValue.text = GameplayCore.Session.SoftCurrency.ToString();
        }

        public void SetHardCurrency()
        {
            txtHardCurrencyValue.text = GameplayCore.Session.HardCurrency.ToString();
        }

        public void PlaySwooshSound()
        {
            HAudio.Sound.Play(clipSwoosh, 1f);
        }

        private void OnLevelReward(OnLevelingRewardClaimedSignal signal)
        {
            // The popup's close callback is what sets levelRewardShowed.
            PopUpsManager.Instance.ShowLevelUpRewardPopup(signal.levelingReward, () =>
            {
                levelRewardShowed = true;
            });
        }
        
        [Button("OnRewardedVideoWatched")]
        private void OnRewarded()
        {
            isRewardBonusClaimed = true;
            rewardedButton.gameObject.SetActive(false);
            // Adding the balance to itself doubles it, so 150 becomes 300. Exit stays unclickable
            // until the flying effect completes and starts the currency sequence.
            session.SoftCurrency += session.SoftCurrency;
            btnExit.interactable = false;
            flyingParticle.Show(flyingParticle.transform.position, () =>
            {
                softCurrencySequence.StartSeq();
                btnExit.interactable = true;
            });
        }
        
        private void TryAddCurrency(int amount, CurrencyType type, Vector3 position)
        {
            // The currency is credited when its effect completes, using the id looked up from the
            // type.
            Application.App.UIEffectsManager.SpawnBonusCurrencyEffect(
                Application.App.Economy.GetCurrency(type).id,
                amount, 
                position
                , () =>
                {
                    Application.App.Economy.AddCurrency(type, amount);
                });
        }
        
        private Analytics.PrizeAnalyticsData GetPrizeData()
        {
            return AnalyticsUtils.GeneratePrizeAnalyticsData(CurrencyType.SoftCurrency, session.SoftCurrency);
        }
        
        [Button("Add Session Currency")]
        public void CollectSessionCurrencies()
        {
            btnWatchAds.gameObject.SetActive(false);
            btnExit.gameObject.SetActive(false);
            txtSoftCurrencyValue.transform.parent.gameObject.SetActive(false);
            txtHardCurrencyValue.transform.parent.gameObject.SetActive(false);
            TryAddCurrency(GameplayCore.Session.SoftCurrency, CurrencyType.SoftCurrency, txtSoftCurrencyValue.transform.position);
            TryAddCurrency(GameplayCore.Session.HardCurrency, CurrencyType.HardCurrency, txtHardCurrencyValue.transform.position);
            // The next panel opens after a fixed 1.8 seconds, not when the effects complete.
            DOVirtual.DelayedCall(1.8f, () =>
            {
                summaryPanel.NextPanel();
            });
        }
    }
}
