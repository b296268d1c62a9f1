// Plays the Unity player's part: makes the scene's behaviours, starts them, runs the server's updates,
// then sends the app to the background and back.
using System;
using System.Collections.Generic;
using System.Linq;
using Kanga;
using KangaObjects;

Server.ServerFile = args.Length > 0 ? args[0] : "stubs/server.json";
SpillzServer server = new SpillzServer();
SpillzGameSettingsManager settingsManager = new SpillzGameSettingsManager();
LevelManager levelManager = new LevelManager();
server.Start();
settingsManager.Start();
levelManager.Start();
while (server.Update())
{
}

string Ids(IEnumerable<ServerObject> objects)
{
	return objects == null ? "" : string.Join(", ", objects.Select(o => o.id));
}

Console.WriteLine("player: " + server.AuthDetails.playerId + " (" + server.AuthDetails.authGameId + ")");
Console.WriteLine("levels: " + Ids(levelManager.levels));
Console.WriteLine("AR levels: " + Ids(levelManager.arLevels));
Console.WriteLine("gates: " + Ids(levelManager.gates));
if (args.Length > 1)
{
	levelManager.currentLevel = (levelManager.levels ?? []).Concat(levelManager.arLevels ?? []).FirstOrDefault(l => l.id == args[1]);
}
settingsManager.OnApplicationPause(true);
settingsManager.OnApplicationPause(false);
