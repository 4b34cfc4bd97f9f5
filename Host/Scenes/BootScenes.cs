/*
 * Registers the three boot scenes by name, each with a builder that creates its objects in code.
 * The loader scene gets a canvas with a progress bar and a fade. The configs scene gets a config
 * initializer given the master config from Resources. The app scene gets its loading screen, sound
 * controller, project context, analytics components and reachability check.
 */
using Core;
using Core.Application;
using Core.Sound;
using FenteRa.Installers;
using HUB.Scripts.Widgets.ProgressBar;
using SELNOMEX.Utils.Configs.API;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using static Host.Wire;

namespace Host
{
    // The boot scenes: the loader with its progress bar and closing sequence, the configs, the app and its services.
    public static class BootScenes
    {
        public static void Register()
        {
            // Program boots this name first.
            Player.RegisterScene("GAMELOADER", BuildLoader);
            Player.RegisterScene("CONFIGS_INIT", () => Add<ConfigInitializer>(Obj("ConfigInitializer"),
                "masterConfig", Resources.Load<MasterConfig>("Configs/MasterConfig")));
            Player.RegisterScene("APP_INIT", BuildApp);
        }

        private static void BuildLoader()
        {
            var canvas = Obj("LoaderCanvas");
            Add<Canvas>(canvas);
            // The 1080 by 1920 size matches the run's UI canvas.
            Add<RectTransform>(canvas, "sizeDelta", new Vector2(1080f, 1920f));
            Add<CanvasGroup>(canvas);
            // The fill image is a child of the canvas next to the bar, not a child of the bar.
            var fill = Add<Image>(Obj("Fill", canvas));
            var bar = Add<ProgressBar>(Obj("ProgressBar", canvas), "ValuedImage", fill, "colorGradient", new Gradient());
            // Fades the loader out once the scenes are in.
            var fade = new UIAnimSequence.Step
            {
                type = SequenceTypes.Fade, target = canvas.GetComponent<RectTransform>(), value = Vector3.zero, duration = 0.5f,
            };
            // The sequence lives on the canvas itself, the same object its fade step targets.
            Add<GameLoader>(Obj("GameLoader"), "progressBar", bar, "sequence", Add<UIAnimSequence>(canvas, "steps", new[] { fade }));
        }

        private static void BuildApp()
        {
            var app = Obj("App");
            // The loading screen is a child of the App object and is handed to App as its
            // loadingScreen.
            Add<App>(app, "loadingScreen", Add<LoadingScreen>(Obj("LoadingScreen", app, false)));
            Add<SoundController>(Obj("SoundController", app),
                "menuMusic", Resources.Load<AudioClip>("Audio/MenuMusic"),
                "garageMusic", Resources.Load<AudioClip>("Audio/GarageMusic"),
                "summaryMusic", Resources.Load<AudioClip>("Audio/SummaryMusic"),
                "sounds", new[] { Sound(SoundType.ButtonClick), Sound(SoundType.UpgradeSuccess), Sound(SoundType.UpgradeFailed), Sound(SoundType.Buy) });

            var context = Obj("ProjectContext");
            var project = Add<ProjectContext>(context);
            // Adding the installer to the context's Installers list is what makes the context run
            // it when it installs its bindings.
            project.Installers.Add(Add<MetaInstaller>(context));

            // Under the project context, so they outlive the boot scenes as its prefab's children would.
            var analytics = Obj("Analytics", context);
            Add<LevelingAnalytics>(analytics);
            Add<PurchaseAnalytics>(analytics);
            Add<UpgradesAnalytics>(analytics);
            Add<InterstitialAnalytics>(analytics);
            // Unlike the analytics, this sits at the root and not under the project context.
            Add<InternetReachabilityVerifier>(Obj("InternetReachabilityVerifier"));
        }

        private static SoundController.SoundClips Sound(SoundType type)
        {
            // Each sound type gets one entry with a single clip loaded from Audio/ plus the enum
            // name; SoundType.Buy, for example, loads "Audio/Buy".
            var sound = new SoundController.SoundClips { type = type };
            sound.clips.Add(Resources.Load<AudioClip>("Audio/" + type));
            return sound;
        }
    }
}
