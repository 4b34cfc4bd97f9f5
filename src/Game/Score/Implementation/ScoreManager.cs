/*
 * Tracks the run score in three parts: distance, bonus and enemies. TotalScore is their sum. Each
 * change recomputes the total, notifies listeners, copies the total into the session and checks it
 * against the stored highscore.
 */
using Core.Application;
using Game.Core;
using Game.Score.Config;
using HUB.Scripts.Widgets.Value;
using Game.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Score.Implementation
{
    public class ScoreManager
    {
        #region Properties
        /// <summary>
        /// Invoked with the new total after every change, including a reset.
        /// </summary>
        public UnityAction<int> OnScoreUpdated { get; set; }
        public int TotalScore => DistanceScore + BonusScore + EnemiesScore;
        public int DistanceScore { get; private set; }
        public int BonusScore { get; private set; }
        public int EnemiesScore { get; private set; }
        /// <summary>
        /// The Score boost value times the tier's score multiplier. Bonus points use it too,
        /// because they go through GetPointsToAdd.
        /// </summary>
        private float EnemyScoreMultipler
            => GameplayCore.Boosts.GetValue(Boosts.BoostType.Score) * App.TierUpgrade.CurrentLevelItem.scoreMultiplier;
        private float DistanceScoreMultipler => App.TierUpgrade.CurrentLevelItem.scoreMultiplier;
        #endregion

        #region Fields
        private readonly ScoreConfig config;
        private readonly Session session;
        /// <summary>
        /// Set the first time the total passes the stored highscore. ResetScore does not clear it.
        /// </summary>
        private bool highScoreShowed;
        #endregion

        #region Life Cycle
        public ScoreManager(ScoreConfig config, Session session)
        {
            this.config = config;
            this.session = session;
        }
        #endregion

        public void AddBonus(int points)
        {
            BonusScore += GetPointsToAdd(points);
            Update();
        }

        /// <summary>
        /// pointsResult returns the scaled amount actually added, so a caller can show it.
        /// </summary>
        public void AddEnemiesScore(int points, out int pointsResult)
        {
            pointsResult = GetPointsToAdd(points);

            EnemiesScore += pointsResult;
            Update();
        }

        public void AddEnemiesScore(int points)
        {
            AddEnemiesScore(points, out _);
        }

        /// <summary>
        /// The value is replaced, not added to, and the int cast truncates. For example, distance
        /// 123.7 with multiplier 2 and factor 1 gives 247.
        /// </summary>
        public void SetDistanceScore(float distance)
        {
            DistanceScore = (int)(distance * DistanceScoreMultipler * config.distanceToPointsFactor);
            Update();
        }

        public void ResetScore()
        {
            DistanceScore = 0;
            BonusScore = 0;
            EnemiesScore = 0;
            Update();
        }

        /// <summary>
        /// Any type not listed falls through to TotalScore.
        /// </summary>
        public int GetScore(ScoreValue.ScoreType scoreType)
        {
            switch (scoreType)
            {
                case ScoreValue.ScoreType.BonusScore:
                    return BonusScore;
                case ScoreValue.ScoreType.DistanceScore:
                    return DistanceScore;
                case ScoreValue.ScoreType.EnemiesScore:
                    return EnemiesScore;
                default:
                    return TotalScore;
            }
        }

        /// <summary>
        /// For example, 10 points with a boost of 1.5 and a tier multiplier of 2 gives 30. Negative
        /// results are clamped to 0, so no call can lower a score.
        /// </summary>
        private int GetPointsToAdd(float points)
        {
            points *= EnemyScoreMultipler;
            int pointsRounded = MathfUtils.Round(points, 1);
            return Mathf.Max(0, pointsRounded);
        }

        private void Update()
        {
            OnScoreUpdated?.Invoke(TotalScore);

            // A null session is allowed. Only the session copy is skipped.
            if (session != null)
            {
                session.Score = TotalScore;
            }

            SetHighscore();
        }

        /// <summary>
        /// The first crossing only sets the flag and shows the widget, and the new value isn't
        /// stored yet. Later updates above the stored value write it. For example, with a stored
        /// 500 and updates of 510 then 520, the widget appears at 510 and 520 is saved. A stored
        /// value near zero skips the widget but still sets the flag.
        /// </summary>
        private void SetHighscore()
        {
            float highscore = App.PlayerProfile.Highscore;

            if (TotalScore > highscore)
            {
                if (highScoreShowed)
                {
                    App.PlayerProfile.Highscore = TotalScore;
                }
                else
                {
                    highScoreShowed = true;
                    
                    if (Mathf.Abs(highscore) < 0.01f)
                    {
                        return;
                    }
                    
                    GameplayCore.HighscoreWidget.Show();
                }
            }
        }
    }
}
