/*
 * A config asset that pairs each CurrencyType with a string currency id and looks the pairs up in
 * either direction. After Unity deserializes the asset, its CurrencyConfig reference is copied
 * into a static field. The nested CurrencyTranslationData entries have no link back to their
 * owner, so they read that field to fill the id dropdown that Odin's ValueDropdown shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteRa.Currencies;
using SELNOMEX.Utils.Configs.API;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Shared.CurrencyTranslation
{
    [CreateAssetMenu(fileName = "CurrencyTranslationConfig" ,menuName = "Meta/Config/Currency/CurrencyTranslationConfig")]
    public class CurrencyTranslationConfig : AbstractConfig, ISerializationCallbackReceiver
    {
        public CurrencyConfig currencyConfig;

        public List<CurrencyTranslationData> translationData;
        [NonSerialized]
        public static CurrencyConfig currencyConfigInstance;
        
        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            currencyConfigInstance = currencyConfig;
        }

        public string GetCurrencyId(CurrencyType currencyType)
        {
            // The first matching entry wins if a type is listed twice; an unlisted type logs an
            // error and returns String.Empty.
            CurrencyTranslationData translationData =
                this.translationData.FirstOrDefault(q => q.type == currencyType);
            if (translationData != null)
            {
                return translationData.id;
            }
            else
            {
                Debug.LogErrorFormat($"You are trying to get currency id, based on type which is not configured in the {nameof(CurrencyTranslationConfig)}. Please verify {nameof(CurrencyTranslationConfig)}");
                return String.Empty;
            }
        }
        
        public CurrencyType GetCurrencyType(string currencyId)
        {
            CurrencyTranslationData translationData =
                this.translationData.FirstOrDefault(q => q.id == currencyId);
            if (translationData != null)
            {
                return translationData.type;
            }
            else
            {
                Debug.LogErrorFormat($"You are trying to get currency type, based on id which is not configured in the {nameof(CurrencyTranslationConfig)}. Please verify {nameof(CurrencyTranslationConfig)}");
                // An unknown id falls back to Energy after logging, so the result alone cannot
                // tell it apart from a configured energy id.
                return CurrencyType.Energy;
            }
        }
    }

    [Serializable]
    public class CurrencyTranslationData
    {
        public CurrencyType type;
        [ValueDropdown("GetCurrencyIds")]
        public string id;

        [UsedImplicitly]
        IEnumerable<string> GetCurrencyIds()
        {
            // Depends on OnAfterDeserialize having already set the static config.
            return CurrencyTranslationConfig.currencyConfigInstance.GetAll().Select(p => p.id);
        }
    }
}
