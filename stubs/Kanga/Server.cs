// Stand-in for the Kanga server client and its game server: the server is one JSON file, its answers
// are computed from that file's documents and the cache.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using KangaObjects;
using KangaRequests;
using UnityEngine;

namespace KangaRequests
{
	public class BaseOptions
	{
		public Dictionary<string, string> fieldData = new Dictionary<string, string>();
	}
}

namespace Kanga
{
	public class RequestBaseBehaviour : MonoBehaviour
	{
	}

	public class BaseServer
	{
		public BaseServer(RequestBaseBehaviour requester)
		{
		}
	}

	public class AuthDetails
	{
		public string authGameId;
		public string playerId;
	}

	public class CacheSearchCriteria
	{
		public Type type;
		public bool includeInServerResponse;
		public Dictionary<string, string> fieldData = new Dictionary<string, string>();
	}

	public class Server : MonoBehaviour
	{
		public static string ServerFile = "stubs/server.json";
		internal static Server s_instance;

		protected List<string> m_objectTypesToKeepInCache = new List<string>();
		private List<JsonObject> m_documents;
		private List<JsonObject> m_cache;
		private List<KeyValuePair<string, Action>> m_queue = new List<KeyValuePair<string, Action>>();
		private int m_lastRequestId;

		public AuthDetails AuthDetails { get; private set; }

		public Server()
		{
			s_instance = this;
		}

		protected static T GetTypedInstance<T>() where T : Server
		{
			return (T)s_instance;
		}

		public void Start()
		{
			RegisterServerObjects();
			AddObjectsTypesToKeepInCache();
			JsonNode server = JsonNode.Parse(File.ReadAllText(ServerFile));
			m_documents = server["documents"].Deserialize<List<JsonObject>>();
			m_cache = Load<List<JsonObject>>("cache.json") ?? new List<JsonObject>();
			AuthDetails = Load<AuthDetails>("player.json");
			if (AuthDetails == null)
			{
				AuthDetails = new AuthDetails();
				NewAuthPlayer();
			}
			// The stub's Application.version is always "1.0", unlike Unity, where it is the built
			// app's version, so here this branch runs only when minimum_version is above 1.0.
			if (new Version((string)server["minimum_version"]) > new Version(Application.version))
			{
				ProcessUpdateAvailable();
			}
		}

		/// <summary>
		/// Sends the next queued request; false when none was queued.
		/// </summary>
		public bool Update()
		{
			if (m_queue.Count == 0)
			{
				return false;
			}
			Action send = m_queue[0].Value;
			m_queue.RemoveAt(0);
			send();
			return true;
		}

		public string Search(BaseOptions options, CacheSearchCriteria criteria, Action<Hashtable> fail, Action<ResponseObjectHandler> success, Action<ResponseObjectHandler> cacheSuccess)
		{
			string type = ServerObjectFactory.GetTypeName(criteria.type);
			List<JsonObject> cached = m_cache.FindAll(d => IsMatch(d, type, criteria.fieldData));
			if (cached.Count > 0)
			{
				cacheSuccess(new ResponseObjectHandler(cached));
				return null;
			}
			return QueueRequest(() => m_documents.FindAll(d => IsMatch(d, type, options.fieldData)), fail, success);
		}

		public string Get(string id, Action<Hashtable> fail, Action<ResponseObjectHandler> success)
		{
			return QueueRequest(() => m_documents.FindAll(d => (string)d["id"] == id), fail, success);
		}

		public void WriteOutCache(bool removeTypesNotKept)
		{
			if (removeTypesNotKept)
			{
				m_cache.RemoveAll(d => !m_objectTypesToKeepInCache.Contains((string)d["type"]));
			}
			File.WriteAllText(DataPath("cache.json"), JsonSerializer.Serialize(m_cache));
		}

		protected void UnqueueRequest(string requestId)
		{
			m_queue.RemoveAll(r => r.Key == requestId);
		}

		protected virtual void AddObjectsTypesToKeepInCache()
		{
		}

		protected virtual void ProcessUpdateAvailable()
		{
			WriteOutCache(true);
		}

		protected virtual void NewAuthPlayer()
		{
			AuthDetails.playerId = Guid.NewGuid().ToString("N");
			File.WriteAllText(DataPath("player.json"), JsonSerializer.Serialize(AuthDetails, ServerObjectFactory.Options));
		}

		public virtual void RegisterServerObjects()
		{
		}

		private string QueueRequest(Func<List<JsonObject>> answer, Action<Hashtable> fail, Action<ResponseObjectHandler> success)
		{
			string requestId = (++m_lastRequestId).ToString();
			m_queue.Add(new KeyValuePair<string, Action>(requestId, () =>
			{
				List<JsonObject> documents = answer();
				if (documents.Count == 0)
				{
					fail(new Hashtable { { "error", "no document found" } });
					return;
				}
				m_cache.RemoveAll(c => documents.Exists(d => (string)d["id"] == (string)c["id"]));
				m_cache.AddRange(documents);
				success(new ResponseObjectHandler(documents));
			}));
			return requestId;
		}

		private static bool IsMatch(JsonObject document, string type, Dictionary<string, string> fieldData)
		{
			foreach (KeyValuePair<string, string> field in fieldData)
			{
				if (document[field.Key]?.ToString() != field.Value)
				{
					return false;
				}
			}
			return (string)document["type"] == type;
		}

		private static string DataPath(string fileName)
		{
			// persistentDataPath is the current directory in this stub, unlike Unity's per-app
			// data folder, so cache.json and player.json land wherever the process is running.
			return Path.Combine(Application.persistentDataPath, fileName);
		}

		private static T Load<T>(string fileName) where T : class
		{
			string path = DataPath(fileName);
			return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), ServerObjectFactory.Options) : null;
		}
	}

	public class GameSettingsManager : MonoBehaviour
	{
		private static GameSettingsManager s_instance;

		protected GameSettings m_gameSettings;

		public GameSettingsManager()
		{
			s_instance = this;
			Initialize();
		}

		protected static T GetTypedInstance<T>() where T : GameSettingsManager
		{
			return (T)s_instance;
		}

		protected virtual void Initialize()
		{
		}

		public GameSettings GetGameSettings()
		{
			return m_gameSettings;
		}

		public void Start()
		{
			Server.s_instance.Get("game", (error) => { }, (response) => { m_gameSettings = response.GetHit<GameSettings>("game"); });
		}
	}
}
