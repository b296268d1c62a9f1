/*
 * Static helpers that hand their arguments unchanged to SpillzServer.Instance and return its
 * result, so that server must exist first. Level and world settings go through Search, which can
 * answer from the cache, and a level order is fetched by its document id through Get.
 */
using System;
using System.Collections;
using Kanga;
using KangaRequests;

namespace SpillzRequests
{
	public static class SpillzLevel
	{
		public class LevelBaseOptions : BaseOptions
		{
			public LevelBaseOptions(bool arLevels)
			{
				// AR levels are searched under "augmented_reality", all others under "default".
				fieldData.Add("category_id", arLevels ? "augmented_reality" : "default");
			}
		}

		public static string RequestLevelSettings(BaseOptions options, CacheSearchCriteria criteria, Action<Hashtable> fail, Action<ResponseObjectHandler> success, Action<ResponseObjectHandler> cacheSuccess)
		{
			return SpillzServer.Instance.Search(options, criteria, fail, success, cacheSuccess);
		}

		public static string RequestLevelOrder(string orderID, Action<Hashtable> fail, Action<ResponseObjectHandler> success)
		{
			return SpillzServer.Instance.Get(orderID, fail, success);
		}

		public static string RequestWorldSettings(BaseOptions options, CacheSearchCriteria criteria, Action<Hashtable> fail, Action<ResponseObjectHandler> success, Action<ResponseObjectHandler> cacheSuccess)
		{
			return SpillzServer.Instance.Search(options, criteria, fail, success, cacheSuccess);
		}
	}
}
