/*
 * Sets up the meta-game in a Zenject container: it binds config instances read through HConfigs,
 * declares the signals the models fire, binds storage, data holders and models as singletons, then
 * hands the container to MApi.Init. Configs are fetched eagerly during install, and the NonLazy
 * bindings make the container build each data holder and model as soon as it starts, so saved data
 * loads then rather than on first use.
 */
using FenteRa.Api;
using FenteRa.Configs.Implementation;
using FenteRa.Currencies;
using FenteRa.Currencies.Implementation;
using FenteRa.Currencies.Signals;
using FenteRa.Data.Api;
using FenteRa.Data.Implementation;
using FenteRa.Gameplay;
using FenteRa.Gameplay.Implementation;
using FenteRa.Leveling.Implementation;
using FenteRa.Leveling.Implementation.Signals;
using FenteRa.Shop.API;
using FenteRa.Shop.Data;
using FenteRa.Upgrades.Api;
using FenteRa.Upgrades.Implementation;
using FenteRa.Upgrades.Signals;
using SELNOMEX.Utils.Configs.API;

using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Zenject;

using PurchasesData = FenteRa.Shop.Implementation.PurchasesData;
using FenteRa.Shop.Signals;
using FenteRa.Shop.Implementation;

namespace FenteRa.Installers
{
    public class MetaInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Debug.Log("Installing meta bindings...");

            DeclareConfigs();
            DeclareSignals();
            Bind();
            Initialize();
            
            Debug.Log("Meta Installed");
        }
        
        private void Bind()
        {
            // FileService serves every IDataService request, so CurrencyData and LevelingModel
            // both store through PlayerPrefs.
            Container.Bind<IDataService>().To<FileService>().AsSingle();
            Container.Bind<UpgradeData>().AsSingle().NonLazy();
            Container.Bind<CurrencyData>().AsSingle().NonLazy();
            Container.Bind<PurchasesData>().AsSingle().NonLazy();

            // BindInterfacesAndSelfTo also binds each model's interfaces, so a constructor asking
            // for IConfigService or ICurrencyModel receives these singletons.
            Container.BindInterfacesAndSelfTo<SELNOMEXConfigServiceModel>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<CurrencyModel>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<UpgradesModel>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<LevelingModel>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<GameplayModel>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SELNOMEXPurchaseModel>().AsSingle().NonLazy();

        }

        private void DeclareConfigs()
        {
            CurrencyConfig currencyConfig = HConfigs.GetConfig<CurrencyConfig>();
            // Configs derived from UpgradeConfig are collected and cast to IUpgradeConfig; Cast
            // throws if one does not implement it.
            List<IUpgradeConfig> upgradeConfigs = HConfigs.GetConfigsByBaseClass<UpgradeConfig>().Cast<IUpgradeConfig>().ToList();
            ContinueConfig continueConfig = HConfigs.GetConfig<ContinueConfig>();

            var productsList = new List<InAppProduct>();

            // The products of every ProductsConfig are flattened into one list in config order,
            // bound below as List<InAppProduct>.
            HConfigs.GetConfigsByBaseClass<ProductsConfig>().Cast<IProductConfig>().ToList().ForEach(x => productsList.AddRange(x.GetAllProducts()));

            // These instances feed constructors, for example CurrencyData takes CurrencyConfig and
            // GameplayModel takes ContinueData.
            Container.Bind<List<IUpgradeConfig>>().FromInstance(upgradeConfigs).AsSingle();
            Container.Bind<ContinueData>().FromInstance(continueConfig.ContinueData).AsSingle();
            Container.Bind<CurrencyConfig>().FromInstance(currencyConfig).AsSingle();
            Container.Bind<List<InAppProduct>>().FromInstance(productsList).AsSingle();
        }

        private void DeclareSignals()
        {
            // Installs a SignalBus only when the container has no binding for one yet.
            if (Container.HasBinding<SignalBus>() == false)
            {
                SignalBusInstaller.Install(Container);
            }

            // SignalBus fires only declared signals, so each signal a model fires, such as
            // OnCurrencyChangedSignal from CurrencyModel, must appear here.
            Container.DeclareSignal<ItemUpgradedSignal>();
            Container.DeclareSignal<OnLevelUpSignal>();
            // OptionalSubscriber lets these two fire with no subscriber.
            Container.DeclareSignal<OnExperienceChangedSignal>().OptionalSubscriber();
            Container.DeclareSignal<OnLevelingRewardClaimedSignal>().OptionalSubscriber();
            Container.DeclareSignal<ItemUnaffordableSignal>();
            Container.DeclareSignal<OnCurrencyChangedSignal>();
            Container.DeclareSignal<OnPurchaseFailureSignal>();
            Container.DeclareSignal<OnPurchaseInitSignal>();
            Container.DeclareSignal<OnPurchaseSuccessSignal>();
            Container.DeclareSignal<OnRefundSuccessSignal>();
            Container.DeclareSignal<OnRestoreFailureSignal>();
            Container.DeclareSignal<OnItemUnlockedSignal>();
        }

        private void Initialize()
        {
            // Runs last, once every binding and signal declaration is in place.
            MApi.Init(Container);
        }

    }
}
