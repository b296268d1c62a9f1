/*
 * Supplies the game-settings singleton typed as SpillzGameSettings. When paused, it schedules
 * local push notifications taken from those settings; when unpaused, it cancels all of them.
 */
using UnityEngine;
using SpillzServerObjects;
using KangaObjects;
using Kanga;
using Core;
using Core.Utils;
using Core.Localisation;

public class SpillzGameSettingsManager : GameSettingsManager
{
	public static SpillzGameSettingsManager Instance 
	{ 
		get{ return GetTypedInstance<SpillzGameSettingsManager>(); } 
	}

	public SpillzGameSettingsManager() : base() {}

	protected override void Initialize()
	{
		// GetGameSettings casts to SpillzGameSettings, and that cast holds because the settings
		// object is created here as that type.
		m_gameSettings = new SpillzGameSettings();
	}

	new public SpillzGameSettings GetGameSettings()
	{
		return (SpillzGameSettings)base.GetGameSettings();
	}

	public void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			// Endless levels use the in-progress notification list, and every other level uses the
			// general list.
			bool isEndlessMode = LevelManager.Instance.IsCurrentLevelEndless();
		
			if (isEndlessMode)
			{
				if(m_gameSettings.inProgressPushNotificationInfos != null)
				{
					for(int i = 0; i < m_gameSettings.inProgressPushNotificationInfos.Length; ++i)
					{
						// Title and message are text keys resolved through TextManager, and each
						// notification is scheduled with its own timeInMilliSeconds value.
						LocalPushNotification.SendLocalPushNotification(m_gameSettings.inProgressPushNotificationInfos[i].timeInMilliSeconds
						                                                ,TextManager.Get(m_gameSettings.inProgressPushNotificationInfos[i].title)
						                                                ,TextManager.Get(m_gameSettings.inProgressPushNotificationInfos[i].message)
						                                                ,string.Empty);
					}
				}
			}
			else
			{
				if(m_gameSettings.pushNotificationInfos != null)
				{
					for(int i = 0; i < m_gameSettings.pushNotificationInfos.Length; ++i)
					{
						LocalPushNotification.SendLocalPushNotification(m_gameSettings.pushNotificationInfos[i].timeInMilliSeconds
						                                                ,TextManager.Get(m_gameSettings.pushNotificationInfos[i].title)
						                                                ,TextManager.Get(m_gameSettings.pushNotificationInfos[i].message)
						                                                ,string.Empty);
					}
				}
			}
		}
		else
		{
			// Resuming clears every scheduled local notification, so each pause schedules a fresh
			// set.
			LocalPushNotification.CancelAllLocalNotifications();
		}
	}
}
