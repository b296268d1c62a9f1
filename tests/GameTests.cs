/*
 * xUnit tests that run the whole example program against a copy of the sample server and check
 * what the managers and files hold afterwards. Each test moves into its own new temporary folder,
 * so cache and player files from one start are seen only by later starts within the same test.
 * EditServer rewrites the copy before a start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Core.Ads;
using KangaObjects;
using SpillzServerObjects;
using UI.Popups;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	private static readonly string s_sampleServer = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/server.json"));

	public GameTests()
	{
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		File.WriteAllText("server.json", s_sampleServer);
	}

	private static void Start(params string[] args)
	{
		// The copy is always args[0]. A further argument such as "endless_1" picks currentLevel by
		// id among the levels and AR levels.
		typeof(LevelManager).Assembly.EntryPoint.Invoke(null, new object[] { args.Prepend("server.json").ToArray() });
	}

	private static void EditServer(Action<JsonNode> edit)
	{
		JsonNode server = JsonNode.Parse(File.ReadAllText("server.json"));
		edit(server);
		File.WriteAllText("server.json", server.ToJsonString());
	}

	private static string[] Ids(ServerObject[] objects)
	{
		return objects.Select(o => o.id).ToArray();
	}

	[Fact]
	public void AdPlacementJoinsPlacementRewardAndAmount()
	{
		Assert.Equal("level_end : coins : 50", new AdPlacement("level_end", "coins", 50).ToString());
	}

	[Fact]
	public void LevelListsComeInServerOrderThenFromTheCacheInTheirOwnOrder()
	{
		Start();
		Assert.Equal(new[] { "level_2", "endless_1", "level_1" }, Ids(LevelManager.Instance.levels));
		Assert.Equal(new[] { "ar_2", "ar_1" }, Ids(LevelManager.Instance.arLevels));
		Assert.True(File.Exists("cache.json"));

		// Adds an id that no document has to the default order. The second start finds the levels
		// in cache.json, and the test expects the cache's order and an error naming the unknown
		// id.
		EditServer(s => s["documents"].AsArray().First(d => (string)d["id"] == "spillz_default_level_order")["ordered_level_ids"].AsArray().Add("level_gone"));
		StringWriter errors = new StringWriter();
		// The stub's Debug.LogError writes to Console.Error, so the error lands here.
		Console.SetError(errors);
		Start();
		Assert.Equal(new[] { "level_1", "level_2", "endless_1" }, Ids(LevelManager.Instance.levels));
		Assert.Equal(new[] { "ar_1", "ar_2" }, Ids(LevelManager.Instance.arLevels));
		Assert.Contains("could not find level object: level_gone", errors.ToString());
	}

	[Fact]
	public void NoARLevelOnTheServerHandsOnNoARList()
	{
		EditServer(s => s["documents"].AsArray().RemoveAll(d => (string)d["category_id"] == "augmented_reality"));
		Start();
		Assert.Null(LevelManager.Instance.arLevels);
		Assert.Equal(3, LevelManager.Instance.levels.Length);
	}

	[Fact]
	public void GatesAreSortedByTheirOrder()
	{
		Start();
		Assert.Equal(new[] { "world_1", "world_2", "world_3" }, Ids(LevelManager.Instance.gates));
	}

	[Fact]
	public void NewPlayerIsSavedUnderSpillzAndTakenOnTheNextStart()
	{
		Start();
		string playerId = SpillzServer.Instance.AuthDetails.playerId;
		Assert.True(SpillzServer.Instance.HasAuthPlayer());
		Assert.NotEmpty(playerId);
		Start();
		Assert.Equal(playerId, SpillzServer.Instance.AuthDetails.playerId);
		Assert.Equal("spillz", SpillzServer.Instance.AuthDetails.authGameId);
	}

	[Fact]
	public void CancelledRequestIsNeverSent()
	{
		new SpillzServer().Start();
		List<string> handled = new List<string>();
		string cancelled = SpillzRequests.SpillzLevel.RequestLevelOrder("spillz_default_level_order", e => handled.Add("fail"), r => handled.Add("cancelled"));
		SpillzRequests.SpillzLevel.RequestLevelOrder("spillz_augmented_reality_level_order", e => handled.Add("fail"), r => handled.Add(r.GetOrder()[0]));
		// The cancelled request's callbacks must never run. The second request's success adds
		// GetOrder()[0], which is its own id because Get matches documents by id.
		SpillzServer.Instance.CancelRequestById(cancelled);
		while (SpillzServer.Instance.Update())
		{
		}
		Assert.Equal(new[] { "spillz_augmented_reality_level_order" }, handled);
	}

	[Fact]
	public void UpdateAvailableKeepsOnlyAdventureProgressAndShowsForceUpgrade()
	{
		// 1.1 is above the stub's version 1.0, so the test expects only the
		// spillz_player_adventure_progress document to stay in cache.json and a force-upgrade
		// popup to show.
		EditServer(s => s["minimum_version"] = "1.1");
		File.WriteAllText("cache.json", "[{\"id\":\"progress\",\"type\":\"spillz_player_adventure_progress\"},{\"id\":\"level_1\",\"type\":\"spillz_level\"}]");
		new SpillzServer().Start();
		Assert.Equal("[{\"id\":\"progress\",\"type\":\"spillz_player_adventure_progress\"}]", File.ReadAllText("cache.json"));
		Assert.IsType<PopupForceUpgrade>(PopupBase.Shown);
	}

	[Fact]
	public void PauseSchedulesTheServerSettingsRemindersAndResumeCancelsThem()
	{
		// currentLevel is endless_1, so pausing is expected to schedule the in-progress reminder;
		// 3600000 ms is one hour.
		Start("endless_1");
		SpillzGameSettingsManager settingsManager = SpillzGameSettingsManager.Instance;
		settingsManager.OnApplicationPause(true);
		Assert.Equal(new[] { "3600000 ms: Your endless run is waiting - Come back and beat your best score." }, LocalPushNotification.Scheduled);
		settingsManager.OnApplicationPause(false);
		Assert.Empty(LocalPushNotification.Scheduled);

		settingsManager.GetGameSettings().inProgressPushNotificationInfos = null;
		settingsManager.OnApplicationPause(true);
		Assert.Empty(LocalPushNotification.Scheduled);

		// With no current level the general reminder is expected; 86400000 ms is one day. A
		// message key with no text should appear as the key itself.
		LevelManager.Instance.currentLevel = null;
		settingsManager.GetGameSettings().pushNotificationInfos[0].message = "no_such_key";
		settingsManager.OnApplicationPause(true);
		Assert.Equal(new[] { "86400000 ms: Spillz misses you - no_such_key" }, LocalPushNotification.Scheduled);
	}
}
