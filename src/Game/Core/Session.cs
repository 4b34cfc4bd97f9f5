/*
 * Holds per-run counters and currencies shared through GameplayCore, together with the current
 * scrolling speed. Speed is 1 outside the Portal, Playing and Intro states. Inside them, a speed
 * curve is evaluated at the score relative to the main gun's effective range, and the result is
 * multiplied by the combined Nitro and Portal boost values, which are eased in with a DOTween
 * tween rather than applied at once.
 */
using System;
using Core.Application;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Game.Boosts;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Core
{
	public class Session
	{
		private float speedMultiplier;
		private TweenerCore<float, float, FloatOptions> speedTween;

		public UnityAction<float> OnSoftCurrencyChanged;

		public float Speed
		{
			get
			{
				if (GameplayCore.GameStateController.State != Managers.GameState.Portal &&
				GameplayCore.GameStateController.State != Managers.GameState.Playing && 
				GameplayCore.GameStateController.State != Managers.GameState.Intro)
					return 1;

				return GetFinalSpeed();
			}
		}

		public float Distance { get; set; }

		public float TimeSinceStart { get; set; }

		public int killCount = 0;

		private int softCurrency;

		public int SoftCurrency
		{
			get
			{
				return softCurrency;
			}
			set
			{
				softCurrency = value;

				// Listeners get the new value on every assignment, even when it equals the old
				// one.
				OnSoftCurrencyChanged?.Invoke(value);
			}
		}

		public int HardCurrency { get; set; }

		public int Experience { get; set; }

		public int Score { get; set; }

		public int PlayerDeathCount { get; set; }

		private float GetSpeedMultipliers()
		{
			var speedBoost = GameplayCore.Boosts.GetValue(BoostType.Nitro);
			var speedEffect = GameplayCore.Boosts.GetValue(BoostType.Portal);

			speedBoost = speedBoost * speedEffect;

			// A tween starts only when the target differs from the current multiplier by more than
			// 0.01. A running tween toward a different target is replaced with a 0.5 s OutCubic
			// ease, while the first change uses a 0.1 s tween.
			if (Math.Abs(speedBoost - speedMultiplier) > 0.01)
			{
				if (speedTween != null && Math.Abs(speedTween.endValue - speedBoost) > 0.01)
				{
					speedTween.Kill();

					speedTween = DOTween.To(() => speedMultiplier, x => speedMultiplier = x, speedBoost, 0.5f).SetEase(Ease.OutCubic);
				}

				if (speedTween == null)
				{
					speedTween = DOTween.To(() => speedMultiplier, x => speedMultiplier = x, speedBoost, 0.1f);
				}
			}
			
			return speedMultiplier;
		}

		private float GetFinalSpeed()
		{
			float maxDistance = App.TierUpgrade.CurrentLevelItem.GetMainGunData().effectiveRange;
			float score = GameplayCore.ScoreManager.TotalScore;
			AnimationCurve speedCurve = App.GameConfig.SpeedScale;
			// Example: a score of 50 with an effective range of 100 evaluates the curve at 0.5.
			float curveX = score / maxDistance;
			return speedCurve.Evaluate(curveX) * GetSpeedMultipliers();
		}
	}
}
