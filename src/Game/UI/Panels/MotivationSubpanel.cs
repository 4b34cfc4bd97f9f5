/*
 * Counts up the run's distance score, enemy score and their total on the summary screen. Each
 * enable logs the window and zeroes every counter and label. The public Ping and Add methods each
 * advance one step and play a sound, so the count-up follows whatever calls them. SkipAnimation
 * jumps straight to the final numbers.
 */
using DG.Tweening;
using Game.Core;
using Game.UI.Panels;
using SELNOMEX.Audio.API;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using Core;

namespace Game.UI.Panels
{
    public class MotivationSubpanel : SummarySubpanel
    {
        [SerializeField] private HorizontalLayoutGroup totalScoreGroup;
        [SerializeField] private ParticleSystem totalScoreParticles;
        [SerializeField] private TextMeshProUGUI txtTotalScoreValue;
        [SerializeField] private TextMeshProUGUI txtDistanceScoreValue;
        [SerializeField] private TextMeshProUGUI txtEnemiesScoreValue;

        [SerializeField] private AudioClip addDistanceToTotalClip;
        [SerializeField] private AudioClip addEnemiesToTotalClip;
        [SerializeField] private AudioClip scoreBumpClip;

        [SerializeField] private Animator animator;
        [SerializeField] private GameObject btnSkipAnimation;
        [SerializeField] private float animationSkipSpeed;
        /// <summary>
        /// Number of pings over which each score counts up; the last ping snaps to the exact value.
        /// </summary>
        [SerializeField] private int pingCount;

        /// <summary>
        /// Running values shown so far, not the final scores, which are read from the score
        /// manager.
        /// </summary>
        private float totalScore;
        private float distanceScore;
        private float enemiesScore;
        private int distanceScorePings;
        private int enemiesScorePings;

        private void OnEnable()
        {
            Analytics.OnMotivationWindowShown(AnalyticsUtils.GetAnalyticsScoreData(GameplayCore.ScoreManager));
            Reset();
        }

        public void Reset()
        {
            distanceScorePings = 0;
            enemiesScorePings = 0;
            
            distanceScore = 0;
            enemiesScore = 0;
            totalScore = 0;

            txtTotalScoreValue.text = "0";
            txtDistanceScoreValue.text = "0";
            txtEnemiesScoreValue.text = "0";
        }

        private void RefreshTotalScore()
        {
            txtTotalScoreValue.text = totalScore.ToString();
            // Simulate(0) returns the particle system to its start, so each addition replays the
            // burst from the beginning.
            totalScoreParticles.Simulate(0);
            totalScoreParticles.Play();
            // The layout is rebuilt at once so the group resizes to the new text in the same
            // frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(txtTotalScoreValue.GetComponent<RectTransform>());
        }

        public void AddDistanceToTotalScore()
        {
            totalScore += GameplayCore.ScoreManager.DistanceScore;
            RefreshTotalScore();
            HAudio.Sound.Play(addDistanceToTotalClip, 1f);
        }

        public void AddEnemiesToTotalScore()
        {
            totalScore += GameplayCore.ScoreManager.EnemiesScore;
            RefreshTotalScore();
            HAudio.Sound.Play(addEnemiesToTotalClip, 1f);
        }

        public void PingDistanceScore()
        {
            // Each ping adds the rounded share of the final score, and the pingCount-th ping
            // replaces the sum with the exact score to hide rounding drift. Example: 1000 over 3
            // pings shows 333, 666, then 1000 rather than 999.
            distanceScore += Mathf.Round((float)GameplayCore.ScoreManager.DistanceScore / pingCount);
            distanceScorePings++;
            
            if (distanceScorePings >= pingCount)
            {
                distanceScore = GameplayCore.ScoreManager.DistanceScore;
            }

            txtDistanceScoreValue.text = distanceScore.ToString();
            HAudio.Sound.Play(scoreBumpClip, 1f);
            LayoutRebuilder.ForceRebuildLayoutImmediate(txtDistanceScoreValue.GetComponent<RectTransform>());
        }

        public void PingEnemiesScore()
        {
            enemiesScore += Mathf.Round((float)GameplayCore.ScoreManager.EnemiesScore / pingCount);
            enemiesScorePings++;
            
            if (enemiesScorePings >= pingCount)
            {
                enemiesScore = GameplayCore.ScoreManager.EnemiesScore;
            }

            txtEnemiesScoreValue.text = enemiesScore.ToString();
            HAudio.Sound.Play(scoreBumpClip, 1f);
        }

        [Button("Skip Animation")]
        public void SkipAnimation()
        {
            // Being in the idle state already means the count-up ended or was skipped, so nothing
            // is written again.
            if(animator.GetCurrentAnimatorStateInfo(0).IsName("topscore_idle"))
            {
                return;
            }
            
            animator.Play("topscore_idle");
            txtEnemiesScoreValue.text = GameplayCore.ScoreManager.EnemiesScore.ToString();
            txtDistanceScoreValue.text = GameplayCore.ScoreManager.DistanceScore.ToString();
            // The total is computed directly as distance plus enemies, not taken from the running
            // totalScore.
            txtTotalScoreValue.text = (GameplayCore.ScoreManager.DistanceScore + GameplayCore.ScoreManager.EnemiesScore).ToString();
            LayoutRebuilder.ForceRebuildLayoutImmediate(txtTotalScoreValue.GetComponent<RectTransform>());
            totalScoreParticles.Simulate(0);
            totalScoreParticles.Play();
            btnSkipAnimation.SetActive(false);
        }
    }
}
