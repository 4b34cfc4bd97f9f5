/*
 * Builds the run's game UI in code under a given canvas. Build creates the HUD that starts open,
 * the continue dialog, the summary panel with three subpanels, the popups and finally a scene
 * context. Fields are set by name through Add and Set, and button clicks are wired as persistent
 * listeners. The calls that Animator clip events would make are handed to ClipEvents as timed
 * steps. ClipEvents plays those steps in a coroutine on every enable, so a panel's timed calls
 * restart each time it is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.Boosts;
using Game.Effects;
using Game.UI.Common;
using Game.UI.Configs;
using Game.UI.GameplayUI;
using Game.UI.Panels;
using HUB.Scripts.UIEffects;
using HUB.Scripts.Widgets;
using HUB.Scripts.Widgets.Value;
using Shared.Ads;
using Shared.Helpers.IconManager;
using Shared.WindowSystem;
using Shared.WindowSystem.Popups;
using Shared.WindowSystem.Views;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using static Host.UiParts;
using static Host.Wire;

namespace Host
{
    // The game UI's panels (HUD, continue dialog, summary with its subpanels) and popups, wired as the inspector
    // and the panels' animation events would.
    public static class GameUiPanels
    {
        // Under the canvas that holds the PanelManager; the scene context injects ProgressSubpanel's SignalBus.
        public static void Build(Transform canvas)
        {
            Hud(canvas);
            Continue(canvas);
            Summary(canvas);
            Popups(canvas);
            // Added after the panels, so ProgressSubpanel already exists when the context is
            // created.
            Add<SceneContext>(Obj("GameplaySceneContext"));
        }

        private static T Panel<T>(string id, Transform parent, bool startsOpen = false) where T : PanelBase
        {
            // One id names both the object and the panel, so the Ui command lists panels under
            // their ids.
            var go = Obj(id, parent, startsOpen);
            Add<GameObjectView>(go);
            return Add<T>(go, "id", id, "startsOpen", startsOpen);
        }

        private static void Hud(Transform parent)
        {
            // The HUD is the only panel in this file that starts open.
            var hud = Panel<GameplayHUD>("GameHUD", parent, true);
            var bar = Obj("HealthBar", hud.transform);
            Set(hud, "healthBar", Add<ProgressBar>(bar, "ValuedImage", Add<Image>(Obj("HealthFill", bar)), "colorGradient", new Gradient()));
            var coins = Obj("RunSoftCurrency", hud.transform);
            Add<SessionSoftCurrencyWidget>(coins, "valueText", Add<TextMeshProUGUI>(coins));
            // One timer per listed boost, with object names built from the enum, such as
            // NitroTimer and its NitroTimerFill image.
            foreach (BoostType boost in new[] { BoostType.Score, BoostType.Damage, BoostType.Magnet, BoostType.Nitro, BoostType.Portal })
            {
                var timer = Obj(boost + "Timer", hud.transform);
                Add<BoostUITimer>(timer, "boostType", boost, "timerProgress", Add<Image>(Obj(boost + "TimerFill", timer)));
            }
            var lowHealth = Obj("LowHealthEffect", hud.transform);
            // The effect works on the Image on its own object, with opaque red as its target
            // colour.
            Add<LowHealthEffect>(lowHealth, "targetGraphics", new Graphic[] { Add<Image>(lowHealth) }, "targetColor", new Color(1f, 0f, 0f, 1f));
            // The flash over the run's screen when the player is hit.
            var flash = Obj("OnHitEffect", parent);
            // The same loaded material goes both to the Image that draws the flash and to the
            // OnHitEffect.
            var material = Resources.Load<Material>("Materials/OnHitEffect");
            Add<Image>(flash, "material", material);
            Add<OnHitEffect>(flash, "duration", 0.3f, "material", material);
        }

        private static void Continue(Transform parent)
        {
            var panel = Panel<ContinueDialogPanel>("Continue", parent);
            var timer = Obj("ContinueTimer", panel.transform);
            var cost = Obj("ContinueCost", panel.transform);
            Add<TextMeshProUGUI>(cost);
            Set(panel, "timerLabel", Add<ValueWidget>(timer, "valueText", Add<TextMeshProUGUI>(timer)),
                "costLabel", Add<TextWithSprite>(cost, "sprite", "HardCurrency"),
                "continueButton", Button("ContinueButton", panel.transform),
                "skipButton", Button("SkipContinueButton", panel.transform),
                "config", Resources.Load<ContinueDialogConfig>("Configs/UI/ContinueDialogConfig"),
                "showClip1Delay", 0.2f, "showClip2Delay", 0.4f);
            // The show animation's event starts the countdown.
            ClipEvents.On(panel.gameObject, null, (0.5f, panel.StartTimer));
        }

        private static void Summary(Transform parent)
        {
            var summary = Panel<SummaryPanel>("SummaryScreen", parent);
            // NextPanel is wired from the motivation subpanel's next button and from the bonus
            // subpanel's skip button.
            Set(summary, "subPanels", new SummarySubpanel[] { Motivation(summary), Progress(summary), Bonus(summary) });
        }

        private static SummarySubpanel Motivation(SummaryPanel summary)
        {
            var go = Obj("MotivationSubpanel", summary.transform, false);
            var animator = Add<Animator>(go);
            var group = Obj("TotalScoreGroup", go);
            var skip = Button("SkipTallyButton", go.transform);
            // A pingCount of 5 matches the five distance pings and five enemy pings scheduled
            // below.
            var panel = Add<MotivationSubpanel>(go, "totalScoreGroup", Add<HorizontalLayoutGroup>(group),
                "totalScoreParticles", Add<ParticleSystem>(Obj("TotalScoreParticles", go)),
                "txtTotalScoreValue", Text("TotalScoreValue", group.transform),
                "txtDistanceScoreValue", Text("DistanceScoreValue", go.transform),
                "txtEnemiesScoreValue", Text("EnemiesScoreValue", go.transform),
                "animator", animator, "btnSkipAnimation", skip.gameObject, "pingCount", 5);
            // The same skip button goes to the panel as btnSkipAnimation, and the tally's last
            // step hides it.
            skip.onClick.AddPersistentListener(panel, p => p.SkipAnimation());
            Button("MotivationNextButton", go.transform).onClick.AddPersistentListener(summary, s => s.NextPanel());
            // The tally clip: distance pings, into the total, enemy pings, into the total, then its idle state.
            var steps = new List<(float, Action)>();
            // Distance pings run at 0.3, 0.4, 0.5, 0.6 and 0.7 seconds; the enemy pings follow at
            // 1.2 through 1.6.
            for (int i = 0; i < 5; i++) steps.Add((0.3f + 0.1f * i, panel.PingDistanceScore));
            steps.Add((0.9f, panel.AddDistanceToTotalScore));
            for (int i = 0; i < 5; i++) steps.Add((1.2f + 0.1f * i, panel.PingEnemiesScore));
            steps.Add((1.8f, panel.AddEnemiesToTotalScore));
            steps.Add((2.1f, () => skip.gameObject.SetActive(false)));
            // Setting endState after On still takes effect even on an active object, because the
            // coroutine's first state check comes after its first wait.
            ClipEvents.On(go, animator, steps.ToArray()).endState = "topscore_idle";
            return panel;
        }

        private static SummarySubpanel Progress(SummaryPanel summary)
        {
            var go = Obj("ProgressSubpanel", summary.transform, false);
            var soft = Obj("RunSoftCurrencyBox", go);
            var softText = Text("SoftCurrencyValue", soft.transform);
            // The punch step below casts this transform to RectTransform, so the text needs one.
            Add<RectTransform>(softText.gameObject);
            var bar = Obj("ExperienceBar", go);
            var watch = Button("DoubleCoinsButton", go.transform);
            var exit = Button("ExitSummaryButton", go.transform);
            var panel = Add<ProgressSubpanel>(go,
                "expLoopParticles", Add<ParticleSystem>(Obj("ExpLoopParticles", go)),
                "expExplosionParticles", Add<ParticleSystem>(Obj("ExpExplosionParticles", go)),
                "btnWatchAds", watch, "btnExit", exit,
                "txtLevelValue", Text("LevelValue", go.transform),
                "txtSoftCurrencyValue", softText,
                "txtHardCurrencyValue", Text("HardCurrencyValue", Obj("RunHardCurrencyBox", go).transform),
                "txtExpirence", Text("ExperienceText", go.transform),
                "progressBar", Add<AnimatedProgress>(bar, "fill", Add<Image>(Obj("ExperienceFill", bar)), "canvasGroup", Add<CanvasGroup>(bar)),
                "animator", Add<Animator>(go), "summaryPanel", summary,
                "flyingParticle", Add<FlyingParticle>(Obj("DoubleCoinsParticle", go, false), "target", softText.transform),
                "rewardedButton", Add<RewardedButton>(watch.gameObject, "deactivateIfAdNotReady", true));
            // This event step refreshes the soft currency text before the punch plays.
            var refresh = new UIAnimSequence.Step { type = SequenceTypes.Event };
            refresh.onEvent.AddPersistentListener(panel, p => p.SetSoftCurrency());
            var punch = new UIAnimSequence.Step
            {
                type = SequenceTypes.Punch, control = ControlTypes.Scale, target = (RectTransform)softText.transform,
                value = new Vector3(0.3f, 0.3f, 0f), duration = 0.4f,
            };
            // The sequence sits on the currency box, while both of its steps act on the text
            // inside it.
            Set(panel, "softCurrencySequence", Add<UIAnimSequence>(soft, "steps", new[] { refresh, punch }));
            // Leaving the summary collects the run's currencies.
            exit.onClick.AddPersistentListener(panel, p => p.CollectSessionCurrencies());
            // The show clip fills the run's currencies in, then starts the experience bar.
            ClipEvents.On(go, null, (0.3f, panel.SetSoftCurrency), (0.3f, panel.SetHardCurrency), (0.3f, panel.PlaySwooshSound),
                (0.6f, panel.PlayProgressAnimation));
            return panel;
        }

        private static SummarySubpanel Bonus(SummaryPanel summary)
        {
            var go = Obj("BonusAdSubPanel", summary.transform, false);
            var watch = Button("BonusWatchAdButton", go.transform);
            var skip = Button("BonusSkipButton", go.transform);
            // This template becomes the rewardPrefab, and BonusRewards is the container the
            // subpanel places rewards in.
            var template = Obj("BonusReward", go, false);
            var icon = Obj("BonusRewardIcon", template);
            Add<Image>(icon);
            var reward = Add<BonusAdReward>(template, "textMesh", Text("BonusRewardAmount", template.transform),
                "spriteSetter", Add<SpriteSetter>(icon));
            // Skipping the bonus moves the summary on, just as the motivation subpanel's next
            // button does.
            skip.onClick.AddPersistentListener(summary, s => s.NextPanel());
            return Add<BonusAdSubPanel>(go, "rewardedButton", Add<RewardedButton>(watch.gameObject, "deactivateIfAdNotReady", true),
                "rewardsContainer", Obj("BonusRewards", go).transform, "rewardPrefab", reward,
                "skipButton", skip.gameObject, "summaryPanel", summary);
        }

        private static void Popups(Transform canvas)
        {
            // All popups sit under one PopUps object, which also holds the PopUpsManager that
            // references them.
            var go = Obj("PopUps", canvas);
            var level = View<LevelRewardPopup>("LevelRewardPopup", go.transform);
            Set(level, "icon", Add<Image>(Obj("LevelRewardIcon", level.transform)), "countField", Text("LevelRewardCount", level.transform),
                "okButton", Button("LevelRewardOk", level.transform));
            var simple = View<SimpleImageTextPopup>("SimpleImageTextPopup", go.transform);
            Set(simple, "textField", Text("SimplePopupText", simple.transform));
            Add<PopUpsManager>(go, "levelingRewardPopup", level, "simpleImageTextPopup", simple,
                "blockingPopup", View<BlockingPopup>("BlockingPopup", go.transform));
        }
    }

    // What an Animator clip's events do: on enable, calls its steps at their times (unscaled), then puts the
    // animator in its end state; a jump to that state (a skip) drops the steps left.
    public class ClipEvents : MonoBehaviour
    {
        /// <summary>
        /// Times are seconds from enable, normally in ascending order; a time earlier than the one
        /// before it runs without waiting.
        /// </summary>
        public (float time, Action call)[] steps;
        /// <summary>
        /// When this is null, there is no state check and no end state is played.
        /// </summary>
        public Animator animator;
        /// <summary>
        /// The state the steps finish in, and also the state whose presence stops them early. On
        /// leaves it empty, so callers that pass an animator set it themselves.
        /// </summary>
        public string endState = "";

        public static ClipEvents On(GameObject go, Animator animator, params (float, Action)[] steps)
        {
            var clip = go.AddComponent<ClipEvents>();
            clip.steps = steps;
            clip.animator = animator;
            return clip;
        }

        /// <summary>
        /// Each enable restarts the steps from zero, so a panel shown again replays its calls.
        /// </summary>
        private void OnEnable()
        {
            if (animator != null) animator.Play("");
            StartCoroutine(Play());
        }

        private IEnumerator Play()
        {
            // at holds the time already waited, so each wait covers only the gap to the next step.
            float at = 0f;
            foreach (var (time, call) in steps)
            {
                // Realtime waits ignore Time.timeScale, so slowed or paused game time does not
                // delay the steps.
                if (time > at) yield return new WaitForSecondsRealtime(time - at);
                // Max keeps at from moving backward when a step's time is earlier than the one
                // before it.
                at = Mathf.Max(at, time);
                // The check runs after each wait and before its call, so a skip made during a wait
                // stops the next call. Breaking out here also skips the final Play.
                if (animator != null && animator.GetCurrentAnimatorStateInfo(0).IsName(endState)) yield break;
                call();
            }
            // Reached only when no skip was seen.
            if (animator != null) animator.Play(endState);
        }
    }
}
