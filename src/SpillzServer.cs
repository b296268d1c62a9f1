/*
 * Game-specific server subclass that exposes a typed singleton and maps server type names to
 * object classes. It keeps adventure progress in the cache, tags new auth players with the game id
 * and shows a forced-upgrade popup when an update is reported.
 */
using Kanga;
using UI.Popups;
using SpillzServerObjects;
using UnityEngine;
using KangaObjects;
using Core.Utils;

/// <summary>
/// Spillz server.
/// Handles object registering
/// </summary>
public class SpillzServer : Server
{
	public static SpillzServer Instance
	{
		get
		{
			return GetTypedInstance<SpillzServer>();
		}
	}

	#region Public Methods

	public bool HasAuthPlayer()
	{
		return (AuthDetails != null);
	}

	public void CancelRequestById(string requestId)
	{
		UnqueueRequest(requestId);
	}

	#endregion

	#region Private Methods
	protected override void AddObjectsTypesToKeepInCache()
	{
		base.AddObjectsTypesToKeepInCache();

		m_objectTypesToKeepInCache.Add("spillz_player_adventure_progress");
	}

	protected override void ProcessUpdateAvailable()
	{
		base.ProcessUpdateAvailable();
		
		PopupBase.ShowPopup<PopupForceUpgrade>("Prefabs/Popups/ForceUpgradePopup", null);
	}

	protected override void NewAuthPlayer()
	{
		// Set before base.NewAuthPlayer runs, so the base step already sees the game id.
		AuthDetails.authGameId = "spillz";
		base.NewAuthPlayer();
	}

	public override void RegisterServerObjects()
	{
		base.RegisterServerObjects ();

		// Each string is the server type name that the factory maps to the given class.
		ServerObjectFactory.RegisterType<SpillzGameSettings>("game");
		ServerObjectFactory.RegisterType<AdventureProgress>("spillz_player_adventure_progress");
		ServerObjectFactory.RegisterType<SpillzLevel>("spillz_level");
		ServerObjectFactory.RegisterType<SpillzWorld>("spillz_world");
		ServerObjectFactory.RegisterType<HighScoreObject>("high_score");
	}


	#endregion
}
