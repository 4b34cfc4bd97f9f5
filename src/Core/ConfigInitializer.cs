/*
 * On Awake, registers every config held by the serialized MasterConfig with HConfigs.
 */
using System.Collections.Generic;
using SELNOMEX.Utils.Configs.API;
using UnityEngine;

namespace Core
{
	public class ConfigInitializer : MonoBehaviour
	{
		[SerializeField] private MasterConfig masterConfig;

		private void Awake()
		{
			List<AbstractConfig> configs = masterConfig.GetAll();
			
			Debug.Log($"Initializing MasterConfig... [Count: {configs.Count}]");
			HConfigs.AddConfigs(configs);
			Debug.Log("MasterConfig initialized");
		}
	}
}
