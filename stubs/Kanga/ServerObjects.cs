// Stand-in for the Kanga client's server objects: documents are built as the classes registered for
// their server type names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using KangaObjects;

namespace KangaObjects
{
	public class ServerObject
	{
		public string id;
	}

	public class PushNotificationInfo
	{
		public long timeInMilliSeconds;
		public string title;
		public string message;
	}

	public class GameSettings : ServerObject
	{
		public PushNotificationInfo[] pushNotificationInfos;
		public PushNotificationInfo[] inProgressPushNotificationInfos;
	}
}

namespace Kanga
{
	public static class ServerObjectFactory
	{
		/// <summary>
		/// Fields are written in snake_case, as the server names them.
		/// </summary>
		public static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, PropertyNamingPolicy = new SnakeCaseNaming() };
		private static Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		public static void RegisterType<T>(string typeName) where T : ServerObject
		{
			s_types[typeName] = typeof(T);
		}

		public static string GetTypeName(Type type)
		{
			return s_types.First(t => t.Value == type).Key;
		}

		public static ServerObject Create(JsonObject document)
		{
			return (ServerObject)document.Deserialize(s_types[(string)document["type"]], Options);
		}

		private class SnakeCaseNaming : JsonNamingPolicy
		{
			public override string ConvertName(string name)
			{
				return Regex.Replace(name, "(?<=[a-z])[A-Z]", "_$0").ToLower();
			}
		}
	}

	public class ResponseObjectHandler
	{
		private List<JsonObject> m_documents;

		public ResponseObjectHandler(List<JsonObject> documents)
		{
			m_documents = documents;
		}

		public int GetNumHits()
		{
			return m_documents.Count;
		}

		public string[] GetOrder()
		{
			return m_documents.Select(d => (string)d["id"]).ToArray();
		}

		public T GetHitFromIndex<T>(int index) where T : ServerObject
		{
			return m_documents[index].Deserialize<T>(ServerObjectFactory.Options);
		}

		/// <summary>
		/// Built as the class registered for the document's type; null when no hit has the id.
		/// </summary>
		public ServerObject GetHit(string id)
		{
			JsonObject document = m_documents.Find(d => (string)d["id"] == id);
			return document == null ? null : ServerObjectFactory.Create(document);
		}

		public T GetHit<T>(string id) where T : ServerObject
		{
			return (T)GetHit(id);
		}
	}
}
