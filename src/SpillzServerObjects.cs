/*
 * Game types for server documents. SpillzWorld compares by its order field, so sorting worlds puts
 * smaller orders first, and equal orders compare as equal.
 */
using System;
using KangaObjects;

namespace SpillzServerObjects
{
	public class SpillzLevel : ServerObject
	{
		public string categoryID;
		public bool isEndless;
	}

	public class SpillzWorld : ServerObject, IComparable<SpillzWorld>
	{
		public int order;

		public int CompareTo(SpillzWorld other)
		{
			return order.CompareTo(other.order);
		}
	}

	public class LevelOrder : ServerObject
	{
		public string[] orderedLevelIDs;
	}

	public class SpillzGameSettings : GameSettings
	{
	}

	public class AdventureProgress : ServerObject
	{
	}

	public class HighScoreObject : ServerObject
	{
	}
}
