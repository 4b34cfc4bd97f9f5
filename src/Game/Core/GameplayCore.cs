/*
 * Acts as a scene-wide service locator: a singleton that holds inspector-assigned configs and
 * scene components and exposes each through a static property, so other code reaches them through
 * GameplayCore instead of holding its own references. ScoreManager, Session and
 * GameStateController are not serialized. Each is created on first access and then reused for the
 * life of this instance. Some getters guard against a null Instance with ?. and others dereference
 * Instance directly, so the latter need a live instance.
 */
using Game.Boosts;
using Game.Camera.Implementation;
using Game.Configs;
using Game.Core.Managers;
using Game.Distance;
using Game.Input.Api;
using Game.Input.Implementation;
using Game.Leveling.Config;
using Game.ObjectManagement.Api;
using Game.ObjectManagement.Implementation.Spawning;
using Game.Score.Config;
using Game.Score.Implementation;
using Game.SlowTime;
using Game.SpawnManagement;
using Game.Track;
using Game.TimeCounting.Implementation;
using Game.Utils;
using Shared.WindowSystem;
using UnityEngine;

namespace Game.Core
{
	public class GameplayCore : Singleton<GameplayCore>
	{
		[Space(10)]
		[Header("Configs")]
		[SerializeField] private AgentConfig playerConfig;
		[SerializeField] private ScoreConfig scoreConfig;
		[SerializeField] private GameConfig gameConfig;
		[SerializeField] private ExperienceConfig expConfig;

		[Header("UI")]
		[SerializeField] private PanelManager gameUIPanelManager;
		
		[SerializeField] private CameraComponent cameraController;
		[SerializeField] private CameraShake cameraShake;
		[SerializeField] private TrackBehaviour trackBehaviour;
		[SerializeField] private ObjectManager objectManager;
		[SerializeField] private CollisionManager collisionManager;
		[SerializeField] private BasicSpawner spawner;
		[SerializeField] private VisualEffectsSpawner visualEffectsSpawner;
		[SerializeField] private TimeCounter timeCounter;
		[SerializeField] private PlayerInputController playerInputController;
		[SerializeField] private BoostManager boostManager;
		[SerializeField] private SpawnStrategy spawnStrategy;
		[SerializeField] private DistanceCounter distanceCounter;
		[SerializeField] private TimeController timeController;
		[SerializeField] private HighscoreWidget highscoreWidget;

		[SerializeField] private LevelColorSetController levelSetController;


		private ScoreManager scoreManager;

		private Session session;

		private GameStateController gameStateController;



		public static CameraComponent CameraController => Instance?.cameraController;
		
		public static CameraShake CameraShake => Instance?.cameraShake;

		public static TrackBehaviour Track => Instance?.trackBehaviour;

		public static ObjectManager ObjectManager => Instance?.objectManager;

		public static CollisionManager CollisionManager => Instance?.collisionManager;

		/// <summary>
		/// Typed as ISpawner, so callers depend only on the spawning interface and not on
		/// BasicSpawner.
		/// </summary>
		public static ISpawner Spawner => Instance?.spawner;

		public static VisualEffectsSpawner VisualEffectsSpawner => Instance?.visualEffectsSpawner;

		public static TimeCounter TimeCounter => Instance?.timeCounter;

		public static ScoreManager ScoreManager => Instance?.ScoreManagerLazy;

		/// <summary>
		/// Built on first request from the score config and the shared Session, so that call also
		/// creates the Session if it does not exist yet.
		/// </summary>
		private ScoreManager ScoreManagerLazy => scoreManager ?? (scoreManager = new ScoreManager(scoreConfig, Session));

		public static Session Session => Instance.SessionLazy;

		/// <summary>
		/// A plain object rather than a component, so its run counters last as long as this
		/// GameplayCore keeps the reference.
		/// </summary>
		private Session SessionLazy => session ?? (session = new Session());

		public static GameStateController GameStateController => Instance.GameStateControllerLazy;

		/// <summary>
		/// Exposed only as ITouchInput, which hides the rest of the controller from callers.
		/// </summary>
		public static ITouchInput PlayerInput
		{
			get { return Instance.playerInputController; }
		}

		public static PanelManager GameUIPanelManager
		{
			get { return Instance.gameUIPanelManager; }
		}
		
		public static BoostManager Boosts
		{
			get { return Instance.boostManager; }
		}

		public static AgentConfig PlayerConfig
		{
			get { return Instance.playerConfig; }
		}

		public static GameConfig GameConfig
		{
			get { return Instance.gameConfig; }
		}

		public static ExperienceConfig ExperienceConfig
		{
			get { return Instance.expConfig; }
		}

		public static SpawnStrategy SpawnStrategy
		{
			get { return Instance.spawnStrategy; }
		}

		public static DistanceCounter DistanceCounter
		{
			get { return Instance.distanceCounter; }
		}

		public static TimeController TimeController
		{
			get { return Instance.timeController; }
		}

		public static HighscoreWidget HighscoreWidget
		{
			get { return Instance.highscoreWidget; }
		}

		/// <summary>
		/// One controller per GameplayCore instance. GameMaster, DistanceCounter and Session all
		/// read state through this same object, so a state change is seen everywhere.
		/// </summary>
		private GameStateController GameStateControllerLazy =>
			gameStateController ?? (gameStateController = new GameStateController());

		public static LevelColorSetController LevelColorSetController
		{
			get { return Instance.levelSetController; }
		}
	}
}
