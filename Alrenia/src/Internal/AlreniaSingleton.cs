using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Scripting;
using Alrenia.Api;
using Alrenia.Configuration;
using Alrenia.Configuration.Initialization;
using Alrenia.DataModel;
using Alrenia.Internal.Assets;
using Alrenia.Internal.Logging;
using Alrenia.Usdk;

namespace Alrenia.Internal
{
	[DisallowMultipleComponent]
	[ExecuteInEditMode]
	[AddComponentMenu("")]
	internal sealed class AlreniaSingleton : MonoBehaviour, IAlrenia
	{
		internal static AlreniaSingleton s_Instance;
		
		/// <summary>
		/// True only while the core reports no error for this query; any failure, including an
		/// uninitialized SDK, reads as not initialized.
		/// </summary>
		public bool IsInitialized => CoreApi.IsSilent(out _) == Result.NoError;
		
		public IConfigurationProvider ConfigurationProvider => m_ConfigProvider;

		public SessionStatus LicenseStatus => CoreApi.GetLicenseStatus();
		
		public string LicenseStatusDescription => CoreApi.GetLicenseStatusDescription();

		public string ContentPath => m_AssetManager.ContentPath;

		/// <summary>
		/// Null on any core error, so callers cannot tell "no voice" from "query failed".
		/// </summary>
		public string CurrentVoiceName => CoreApi.GetCurrentVoice() is var (result, currentVoice) && result == Result.NoError ? currentVoice : null;
		
		public bool BackgroundSoundsEnabled
		{
			// Any core error reads as false, as do Bypass and Mute below; the setters ignore the
			// result.
			get => CoreApi.IsBackgroundSoundsEnabled() is var (result, enabled) && result == Result.NoError && enabled;
			set => CoreApi.EnableBackgroundSounds(value);
		}
		
		/// <summary>
		/// Null means the query failed, distinct from a definite false.
		/// </summary>
		public bool? CurrentVoiceHasBackgroundSounds()
		{
			var (result, hasBackgroundSounds) = CoreApi.CurrentVoiceHasBackgroundSounds();
			if (result != Result.NoError)
			{
				return null;
			}
			return hasBackgroundSounds;
		}

		public bool Bypass
		{
			get => CoreApi.GetBypass() is var (result, bypass) && result == Result.NoError && bypass;
			set => CoreApi.SetBypass(value);
		}
		
		public bool Mute
		{
			get => CoreApi.GetMute() is var (result, mute) && result == Result.NoError && mute;
			set => CoreApi.SetMute(value);
		}

		public ILevel Level => m_LevelApi;
		public IBellelia Bellelia => m_BelleliaApi;
		public IProcessing Processing => m_ProcessingApi;

		private readonly LevelApi m_LevelApi = new LevelApi();
		private readonly BelleliaApi m_BelleliaApi = new BelleliaApi();
		private readonly ProcessingApi m_ProcessingApi = new ProcessingApi();
		private readonly AudioDspPluginHelper m_AudioDspPluginHelper = new AudioDspPluginHelper();
		private readonly ILoggingHandler m_LoggingHandler = new LoggingHandler();
		private readonly IAssetManager m_AssetManager;

		private IConfigurationProvider m_ConfigProvider;
		private IReadOnlyDictionary<string, IReadOnlyList<string>> m_VoicesDependenciesCache = null;
		
		private bool m_ShouldCheckDuplicates = true;
		
		private const string GAMEOBJECT_NAME = "_AlreniaSingleton";

		public AlreniaSingleton()
		{
			// The asset manager gets this component as its owner; it is disposed in OnDestroy.
			m_AssetManager = new DefaultAssetManager(m_LoggingHandler, this);
		}

		void Awake()
		{
			// Keeps the component across scene loads; the quitting hook is removed again in
			// OnDestroy so a destroyed instance is not called back.
			DontDestroyOnLoad(this);
			Application.quitting += ExplicitDestroy;
		}

		void Start()
		{
			if (m_ShouldCheckDuplicates)
			{
				if (DestroySelfIfDuplicate())
				{
					return;
				}
			}
			
			// Polling is disabled without a provider or with auto-configure off, but the
			// voice-chat API is still started.
			if (m_ConfigProvider == null ||
			    !m_ConfigProvider.AutoConfigure)
			{
				Debug.LogError("Missing AlreniaConfigProvider asset in a project or it is not set to auto-load.");
				enabled = false;
			}

			m_BelleliaApi.Start();
		}
		
		void OnDestroy()
		{
			Application.quitting -= ExplicitDestroy;
			
			// The engine is process-wide: a stray or replaced instance being destroyed while
			// s_Instance holds another one leaves that live singleton, its engine session, engine
			// logging and mounted packages in place, now and when its logging handler is finalized.
			if (s_Instance != null && s_Instance != this)
			{
				GC.SuppressFinalize(m_LoggingHandler);
				return;
			}
			
			if (IsInitialized)
			{
				m_ProcessingApi.OnDestroySDK();
				CoreApi.DestroySDK();
			}

			m_LoggingHandler.Dispose();
			m_AssetManager.Dispose();
			
			s_Instance = null;
		}

		void Update()
		{
			// Each frame pumps the audio engine; the first failure turns polling off until
			// InitializeSDK sets enabled again.
			Result result = CoreApi.UpdateAudioEngine();
			if (result != Result.NoError)
			{
				// Not-initialized is expected before or without InitializeSDK, so only other
				// errors are logged.
				if (result != Result.NoInitializedSDK)
				{
					m_LoggingHandler.Log(LogLevel.Critical, "Error when calling Alrenia UpdateAudioEngine(), Alrenia processing disabled: " + CoreApi.GetResultDescription(result), this);
				}

				//Disable polling for no-init error as well, as otherwise we may spam error on every frame if SDK init fails for whatever reason in the Start() 
				enabled = false;
				return;
			}
		}

		public bool InitializeSDK()
		{
			// The provider is normally assigned by ExplicitInitialize; this fallback covers a
			// component created another way.
			if (m_ConfigProvider == null)
			{
				//Late config provider load if not supplied during construct
				m_ConfigProvider = AlreniaConfigurationDataAsset.Instance();
			}
			
			if (m_ConfigProvider == null)
			{
				m_LoggingHandler.Log(LogLevel.Critical, "Failed to initialize Alrenia SDK, cannot locate configuration provider asset (AlreniaConfigurationDataAsset)", this);
				return false;
			}
			
			var initializationConfigProvider = m_ConfigProvider.InitializationConfigProvider;
			if (initializationConfigProvider == null)
			{
				m_LoggingHandler.Log(LogLevel.Critical, "Failed to initialize Alrenia SDK, cannot locate initialization config provider within configuration provider asset (AlreniaConfigurationDataAsset)", this);
				return false;
			}

			return InitializeSDK(initializationConfigProvider.BundleId, initializationConfigProvider.ClientKey, initializationConfigProvider.AppVersion);
		}
		
		
		public bool InitializeSDK(string bundleId, string clientKey, string appVersion)
		{
			//de-init sdk if we are reinitializing
			if (IsInitialized)
			{
				m_ProcessingApi.OnDestroySDK();
				CoreApi.DestroySDK();
				m_LoggingHandler.ShutdownLogging();
				
				m_VoicesDependenciesCache = null;
			}
			
			// Must run before InitSDK; PostInitialize runs only after a successful InitSDK and
			// only when a config provider exists.
			m_AssetManager.PreInitialize(m_ConfigProvider);
			
			Result result = CoreApi.InitSDK(bundleId, clientKey, appVersion);
			if (result != Result.NoError)
			{
				m_LoggingHandler.Log(LogLevel.Critical, $"Failed to initialize Alrenia SDK: {CoreApi.GetResultDescription(result)}. License status: {CoreApi.GetLicenseStatus()}", this);
				return false;
			}

			// When initialized through the three-string overload with no provider, logging, thread
			// priority, startup packages, dependencies and default voice are all skipped, yet the
			// call still returns true.
			if (m_ConfigProvider != null)//Some items below specifically needs to use config provider, for other getter we can use an alternative if needed
			{
				m_LoggingHandler.InitLogging(m_ConfigProvider.LogLevel);
				m_LoggingHandler.Log(LogLevel.Info, "Alrenia uSDK initialized. Version: " + CoreApi.GetVersionString(), this);

				CoreApi.SetAiThreadPriority(m_ConfigProvider.AiThreadPriority);
				
				m_AssetManager.PostInitialize();
			
				MountStartupPackages();
				
				m_VoicesDependenciesCache = m_ConfigProvider.VoicesDependencies;
				SetDefaultVoice(m_ConfigProvider.DefaultVoiceName);
			}
			
			//Enable or reenable SDK polling, in case it was disabled due to failing to init
			enabled = true;
			
			return true;
		}

		/// <summary>
		/// Does not load a config provider, so post-init setup only runs if one was already
		/// assigned.
		/// </summary>
		public bool InitializeSDK(IInitializationConfigProvider initializationConfigProvider)
		{
			return InitializeSDK(initializationConfigProvider.BundleId, initializationConfigProvider.ClientKey, initializationConfigProvider.AppVersion);
		}

		public bool SetContentPath(string newContentPath)
		{
			return m_AssetManager.SetContentPath(newContentPath);
		}

		public MountedPackageInfo MountPackage(string path)
		{
			//No need to check for existing package, as if it does exist, MountPackage will just also return it as well 
			return m_AssetManager.MountPackage(path, MountedPackageInfo.MountType.Explicit);
		}

		public bool UnmountPackage(int id)
		{
			return m_AssetManager.UnmountPackage(id);
		}
		
		/// <summary>
		/// Get stored mounted package info by it's path, or null if not found or if Alrenia isn't mounting my using this plugin.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public MountedPackageInfo GetMountedPackageInfoByPath(string path)
		{
			return m_AssetManager.GetMountedPackageInfoByPath(path);
		}

		/// <summary>
		/// Get stored mounted package info by it's package id, or null if not found or if Alrenia isn't mounting my using this plugin.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MountedPackageInfo GetMountedPackageInfoById(int id)
		{
			return m_AssetManager.GetMountedPackageInfoById(id);
		}

		public IReadOnlyList<MountedPackageInfo> GetAllMountedPackages()
		{
			return m_AssetManager.GetAllMountedPackages();
		}
		
		public IReadOnlyList<MountedPackageInfo.ResourceInfo> GetResourcesForAllMountedPackages()
		{
			return m_AssetManager.GetResourcesForAllMountedPackages();
		}
		
		public IReadOnlyList<string> GetMountedVoicesNames()
		{
			return m_AssetManager.GetMountedVoicesNames();
		}
		
		public bool LoadVoice(string name)
		{
			if (name == null)
			{
				return false;
			}

			IReadOnlyList<string> voiceDependencies = null;
			// Voices with no entry in the dependency map skip package management entirely and are
			// loaded with whatever is mounted.
			m_VoicesDependenciesCache?.TryGetValue(name, out voiceDependencies);
			if (voiceDependencies != null)
			{
				//Unmount dependant package not in new dependency list, to free memory
				var allMountedPackages = m_AssetManager.GetAllMountedPackages();
				// Only VoiceDependency mounts are candidates; Explicit and Startup mounts are
				// never unmounted here. ToList snapshots the set before unmounting changes it.
				foreach (var mpi in allMountedPackages.Where(mpi => mpi.PackageMountType == MountedPackageInfo.MountType.VoiceDependency && !voiceDependencies.Contains(mpi.Path)).ToList())
				{
					if (m_AssetManager.UnmountPackage(mpi.PackageId))
					{
						m_LoggingHandler.Log(LogLevel.Debug, $"Unmounted unused dependent package with package id {mpi.PackageId} and path '{mpi.Path}' before loading voice '{name}'.", this);
					}
					else
					{
						m_LoggingHandler.Log(LogLevel.Error, $"Failed to unmount unused dependent package with package id {mpi.PackageId} and path '{mpi.Path}' before loading voice '{name}'.", this);
					}
				}
				
				// Unmounting runs before mounting so packages unused by the new voice are freed
				// first. Paths already mounted under any mount type are not mounted again; a
				// failed mount is logged and the voice load is still attempted.
				foreach (string packagePath in voiceDependencies.Where(packagePath => m_AssetManager.GetMountedPackageInfoByPath(packagePath) == null).ToList())
				{
					MountedPackageInfo mpi = m_AssetManager.MountPackage(packagePath, MountedPackageInfo.MountType.VoiceDependency);
					if (mpi != null)
					{
						m_LoggingHandler.Log(LogLevel.Debug, $"Mounted package at path '{mpi.Path}' as a dependency for voice '{name}'.", this);
					}
					else
					{                                                                                                          
						m_LoggingHandler.Log(LogLevel.Error, $"Failed to mount package at path '{packagePath}' as a dependency for voice '{name}'.", this);
					}
				}
			}
			
			return CoreApi.LoadVoice(name, (string)null, null) == Result.NoError;
		}
		
		public IReadOnlyDictionary<string, VoiceParameterInfo> GetCurrentVoiceParameters()
		{
			var (sizeResult, sizeOfParameters) = CoreApi.GetSizeOfParameters();
			// A negative size is treated like an error. Zero yields an empty dictionary rather
			// than null, so callers can tell "no parameters" from "failed".
			if (sizeResult != Result.NoError || sizeOfParameters < 0)
			{
				return null;
			}
			
			if (sizeOfParameters == 0)
			{
				return new Dictionary<string, VoiceParameterInfo>(); 
			}

			var (parametersResult, parameterJson) = CoreApi.GetParameters(sizeOfParameters);
			if (parametersResult == Result.NoError && parameterJson != null)
			{
				try
				{
					var serializerSettings = new JsonSerializerSettings
					{
						FloatParseHandling = FloatParseHandling.Decimal
					};
					var parameterData = JsonConvert.DeserializeObject<List<Dictionary<string, VoiceParameterInfo>>>(parameterJson, serializerSettings);
					// The JSON is a list of single-key-or-more objects flattened into one map; a
					// name repeated across entries makes ToDictionary throw, which lands in the
					// catch below and returns null.
					return parameterData?.SelectMany(x => x).ToDictionary(x => x.Key, x => x.Value);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}

			return null;
		}
		
		public float? GetParamValue(string paramName)
		{
			var (result, paramValue) = CoreApi.GetParameter(paramName);
			if (result != Result.NoError)
			{
				return null;
			}
			return paramValue;
		}

		public string GetStringParamValue(string paramName)
		{
			var (result, paramValue) = CoreApi.GetParameterString(paramName);
			if (result != Result.NoError)
			{
				return null;
			}
			return paramValue;
		}
		
		public bool SetParamValue(string paramName, float value)
		{
			return CoreApi.SetParameter(paramName, value) == Result.NoError;
		}
		
		public bool SetStringParamValue(string paramName, string value)
		{
			return CoreApi.SetParameterString(paramName, value) == Result.NoError;
		}
		
		public bool? HasBackgroundSounds(string voiceName)
		{
			var (result, hasBackgroundSounds) = CoreApi.HasBackgroundSounds(voiceName, VoiceQuality.HighQuality);
			if (result != Result.NoError)
			{
				return null;
			}
			return hasBackgroundSounds;
		}

		public bool SetAudioDspPluginProcessing(bool enabled)
		{
			return m_AudioDspPluginHelper.SetAudioDspPluginProcessing(enabled);
		}
		
		private void MountStartupPackages()
		{
			if (m_ConfigProvider == null)
			{
				return;
			}
			
			IReadOnlyList<string> packagesToPreload = m_ConfigProvider.PreloadedPackages;
			if (packagesToPreload == null || packagesToPreload.Count == 0)
			{
				return;
			}
			
			// Duplicate paths are collapsed so a package is mounted once; null or empty entries
			// are skipped.
			packagesToPreload = packagesToPreload.Distinct().ToList();
			foreach (string path in packagesToPreload)
			{
				if (string.IsNullOrEmpty(path))
				{
					continue;
				}
				m_AssetManager.MountPackage(path, MountedPackageInfo.MountType.Startup);
			}
		}
		
		private void SetDefaultVoice(string name)
		{
			// An empty default voice name means no voice is loaded at startup.
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			
			if (!LoadVoice(name))
			{
				m_LoggingHandler.Log(LogLevel.Warning, $"Failed to load default voice: '{name}'", this);
			}
		}
		
		
		#region Setup
		//Explicit destroy functions are needed due to not being able to properly trigger ExecuteInEditMode code within a regular OnDestroy() function or
		// in a OnApplicationQuit function that shares anything but scripts' own lifetime [MonoBehaviour::OnDestroy()]

		internal static bool ExplicitInitialize(IConfigurationProvider configurationProvider)
		{
			// Refuses a second instance instead of replacing it; the existing one keeps running.
			if (AlreniaUnity.Instance != null)
			{
				//Typically caused by multiplay nodes like clients and servers running in same process
				Debug.LogError($"Cannot explicitly initialize Alrenia SDK, it is already instantiated.");
				return false;
			}
			
			// Any stray singleton objects found before creating the new one are destroyed,
			// including hidden ones that Resources.FindObjectsOfTypeAll also returns.
			bool hadToDestroyDuplicates = DestroyOtherDuplicates();
			
			GameObject alreniaSingletonGameObject = new GameObject(GAMEOBJECT_NAME);
			AlreniaSingleton alreniaSingleton = alreniaSingletonGameObject.AddComponent<AlreniaSingleton>();
			alreniaSingleton.m_ConfigProvider = configurationProvider;
			// Start() skips its own duplicate scan when duplicates were already destroyed here, so
			// this fresh instance is not mistaken for a leftover and removed.
			alreniaSingleton.m_ShouldCheckDuplicates = !hadToDestroyDuplicates; //If there were managed to destroy duplicates, Start() duplicate check is redundant

			s_Instance = alreniaSingleton;

			// In edit mode the object is also hidden from the hierarchy; in both modes it is never
			// saved with a scene and survives unused-asset unloading.
			alreniaSingletonGameObject.hideFlags = (Application.isPlaying ? HideFlags.DontSave : HideFlags.HideAndDontSave) | HideFlags.DontUnloadUnusedAsset;  

			// Returns true without initializing when there is no provider, no initialization
			// config, or auto-initialize is off; only an attempted InitializeSDK can make this
			// false.
			return configurationProvider == null ||
			       configurationProvider.InitializationConfigProvider == null || 
			       !configurationProvider.InitializationConfigProvider.AutoInitializeOnLoad || 
			       alreniaSingleton.InitializeSDK();
		}

		internal static void ExplicitDestroy()
		{
			//DestroyImmediate might be an alternative, however silently destroying a GameObject might confuse other syncing tools like RelinkOut or VCSs
			if (s_Instance != null && s_Instance.gameObject != null)
			{
				// Destroy is deferred to the end of the frame; s_Instance is cleared immediately
				// so a new instance can be created straight away.
				Destroy(s_Instance.gameObject);
			}
				
			s_Instance = null;
		}

		private bool DestroySelfIfDuplicate()
		{
			//Fallback check for if the singleton GameObject is duplicated somehow, which happens in some editor scenarios when domains aren't unloaded between playmode runs (Project Settings > Editor > Enter Play Mode Settings).
			//This code changes a lot on newer unity versions, where code can be generally executed during sub-states in Edit mode, and where SerializeFields behave differently on created GameObjects & Components
			AlreniaSingleton[] instances = Resources.FindObjectsOfTypeAll<AlreniaSingleton>();
			if (instances == null)
			{
				return false;
			}
			// Destroyed Unity objects compare equal to null, so they are filtered out before
			// counting.
			instances = instances.Where(s => s != null && s.gameObject != null).ToArray();
			if (instances.Length <= 1)
			{
				return false;
			}
			
			//We can't really distinct our own instance within our own function, so one needs to check <0> from outside in order to avoid self-destroy
			if (this == null)
			{
				return false;
			}
			
			Debug.LogError($"Found duplicate unhooked instance of Alrenia SDK Singleton GameObject, removing it.");
			// Any instance reaching here destroys itself whenever more than one exists, so when
			// Start runs on every copy, all copies may be removed.
			Destroy(gameObject);
			return true;
		}
		
		internal static bool DestroyOtherDuplicates()
		{
			var instances = Resources.FindObjectsOfTypeAll<AlreniaSingleton>();
			// Every instance found is destroyed, not only surplus ones, because this runs before
			// the new singleton exists.
			bool foundInstance = DestroyGameObjectsForComponent(instances);
			
			// In edit mode leftover instances are expected, so the error is reported only in play
			// mode.
			if (foundInstance && Application.isPlaying)
			{
				Debug.LogError("Found duplicate unhooked instance(s) of Alrenia SDK Singleton GameObject(s), duplicate(s) destroyed.");
			}

			return foundInstance;
		}
		
		private static bool DestroyGameObjectsForComponent(Component[] components)
		{
			bool foundInstance = false;
			if (components == null || components.Length == 0)
			{
				return false;
			}
			
			foreach (var component in components)
			{
				if (component != null && component.gameObject != null)
				{
					Destroy(component.gameObject);
					foundInstance = true;
				}
			}

			return foundInstance;
		}
		
		#endregion Setup


		/// <summary>
		/// Called by Alrenia Editor code when Alrenia Config is generated. Intention is that it should match what our README says all plugins should call in their own RuntimeInitializeOnLoad logic.
		/// </summary>
		[Preserve] //Needed to ensure method isn't stripped/AOT misses it in Standalone builds
		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
		private static void OnRuntimeInitializeBeforeSceneLoad()
		{
			// If there is already an instance, we do not need to create a new one, so cancel our own auto-start in that case.
			if (AlreniaUnity.Instance != null || s_Instance != null)
			{
				//Typically caused by multiplay nodes like clients and servers running in same process
				Debug.LogError($"Cannot explicitly initialize Alrenia SDK, it is already instantiated.");
				return;
			}
			
			AlreniaConfigurationDataAsset configDataAsset = AlreniaConfigurationDataAsset.Instance();
			if (configDataAsset == null)
			{
				Debug.LogWarning($"Failed to auto-configure Alrenia SDK, cannot locate configuration provider asset (AlreniaConfigurationDataAsset)");
				return;
			}

			//We only do this config provider check in playmode, as we handle this in editmode ourselves, to possibly execute stuff even when this function returns earlier
			if (!Application.isPlaying || configDataAsset.configurationData.m_AutoConfigure)
			{
				ExplicitInitialize(configDataAsset);
			}
		}
	}
}
