/*
 * A UI label that shows the running total score. It subscribes to the ScoreManager in Awake and
 * writes each total as text.
 */
using Game.Core;
using TMPro;
using UnityEngine;

namespace Game.Score.Implementation
{
    public class ScoreView : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI scoreField;
        
        private ScoreManager scoreManager;
        
        private void Awake()
        {
            scoreManager = GameplayCore.ScoreManager;
            scoreManager.OnScoreUpdated += UpdateScore;
        }

        private void OnDestroy()
        {
            // Unsubscribing keeps the manager from calling into a destroyed view once the scene
            // unloads.
            scoreManager.OnScoreUpdated -= UpdateScore;
        }

        private void UpdateScore(int score)
        {
            scoreField.text = score.ToString();
        }
    }
}
