/*
 * Fetches level and world (gate) data through SpillzRequests and hands the results to the
 * IDelegate given at construction. Level requests filter the cache by category, and every level
 * callback checks the first hit's categoryID to choose between GotARLevels and GotLevels. A fresh
 * server response is passed on in response order and the cache is then written out. A cache hit
 * first fetches a level-order object and reorders the cached levels by its ID list. Gate requests
 * collect worlds in the response's order, sort them and report them through GotGates.
 */
using UnityEngine;
using System;
using Core.Utils;
using System.Collections;
using System.Collections.Generic;
using Kanga;
using KangaObjects;
using KangaRequests;
using SpillzServerObjects;

/// <summary>
/// Level Server Handler class
/// </summary>
public class LevelServer : BaseServer
{
	// Command handler events //
	public interface IDelegate
	{
		// General Level Commands
		void GotLevels(SpillzLevel[] levels);
		void GotARLevels(SpillzLevel[] levels);
		void GotGates(SpillzWorld[] worlds);

	}

	// delegate methods
	private IDelegate m_delegate;

	/// <summary>
	/// Setup delegate
	/// </summary>
	public LevelServer(IDelegate myDelegate) : base(myDelegate as RequestBaseBehaviour)
	{
		// The base constructor receives the delegate cast with "as", which yields null when the
		// delegate is not a RequestBaseBehaviour.
		m_delegate = myDelegate;
	}

	/// <summary>
	/// Requests the levels.
	/// </summary>
	public void RequestLevels( bool arLevels )
	{
		CacheSearchCriteria criteria = new CacheSearchCriteria();
		criteria.type = typeof(SpillzLevel);
		criteria.includeInServerResponse = false;

		SpillzRequests.SpillzLevel.LevelBaseOptions options = new SpillzRequests.SpillzLevel.LevelBaseOptions(arLevels);

		// AR and default requests differ only in the category filter and the fail handler. The
		// success handlers are shared and tell the two apart from the returned data.
		if (arLevels)
		{
			criteria.fieldData.Add("category_id", "augmented_reality");
			SpillzRequests.SpillzLevel.RequestLevelSettings( options, criteria, HandleARRequestFail, HandleRequestSuccess, HandleCacheSuccess );
		}
		else
		{
			criteria.fieldData.Add("category_id", "default");
			SpillzRequests.SpillzLevel.RequestLevelSettings( options, criteria, HandleRequestFail, HandleRequestSuccess, HandleCacheSuccess );
		}
	}

	private void HandleCacheSuccess( ResponseObjectHandler levelsObjHandler )
	{
		bool arLevels = levelsObjHandler.GetHitFromIndex<SpillzLevel>(0).categoryID == "augmented_reality";

		// The order object's name depends on the category, and the lambda carries the cached
		// levels along to HandleGotLevelOrder.
		SpillzRequests.SpillzLevel.RequestLevelOrder( arLevels ? "spillz_augmented_reality_level_order" : "spillz_default_level_order", HandleRequestFail, (obj) => { HandleGotLevelOrder(obj, levelsObjHandler); });
	}

	private void HandleGotLevelOrder(ResponseObjectHandler objHandler, ResponseObjectHandler levelsObjHandler)
	{
		bool arLevels = levelsObjHandler.GetHitFromIndex<SpillzLevel>(0).categoryID == "augmented_reality";

		LevelOrder orderObject = objHandler.GetHitFromIndex<LevelOrder>( 0 );
		List<SpillzLevel> retVal = new List<SpillzLevel>();
		// Builds the list in the order object's sequence. For example, IDs [a, b, c] with b absent
		// from the levels yield [a, c] and one logged error.
		for ( int i = 0; i < orderObject.orderedLevelIDs.Length; i++ )
		{
			SpillzLevel hitObject = (SpillzLevel)levelsObjHandler.GetHit(orderObject.orderedLevelIDs[i]);
			if (hitObject != null)
			{
				retVal.Add(hitObject);
			}
			else
			{
				Debug.LogError("could not find level object: " + orderObject.orderedLevelIDs[i]);
			}
		}

		if (arLevels)
		{
			m_delegate.GotARLevels( retVal.ToArray() );
		}
		else
		{
			m_delegate.GotLevels( retVal.ToArray() );
		}
	}

	// Private //
	/// <summary>
	/// Request levels success.
	/// </summary>
	/// <param name="objHandler">Response object handler.</param>
	void HandleRequestSuccess (ResponseObjectHandler objHandler)
	{
		HandleSuccess (objHandler);
		// The cache write-out runs only after the delegate has been given the levels.
		SpillzServer.Instance.WriteOutCache(false);
	}
	/// <summary>
	/// Handle success of a request
	/// </summary>
	/// <param name="objHandler"></param>
	void HandleSuccess (ResponseObjectHandler objHandler)
	{
		bool arLevels = objHandler.GetHitFromIndex<SpillzLevel>(0).categoryID == "augmented_reality";
		if ( arLevels )
		{
			m_delegate.GotARLevels ( GetLevelsFromResponse ( objHandler ) );
		}
		else
		{
			m_delegate.GotLevels ( GetLevelsFromResponse ( objHandler ) );
		}
	}

	private SpillzLevel[] GetLevelsFromResponse ( ResponseObjectHandler objHandler )
	{
		List<SpillzLevel> levels = new List<SpillzLevel>();
		
		// Keeps the response's hit order and applies no filtering.
		for ( int i = 0; i < objHandler.GetNumHits(); i++ )
		{
			SpillzLevel newLevelObject = objHandler.GetHitFromIndex<SpillzLevel>( i );
			levels.Add( newLevelObject );
		}

		return levels.ToArray();
	}

	private void HandleARRequestFail(Hashtable errorTable)
	{
	}

	public void RequestGates()
	{
		BaseOptions options = new BaseOptions();
		CacheSearchCriteria criteria = new CacheSearchCriteria();
		criteria.type = typeof(SpillzWorld);
		criteria.includeInServerResponse = false;

		// Server and cache responses go to the same success handler, so gates are built the same
		// way either way.
		SpillzRequests.SpillzLevel.RequestWorldSettings( options, criteria, HandleGatesRequestFail, HandleGatesRequestSuccess, HandleGatesRequestSuccess );
	}

	private void HandleGatesRequestFail(Hashtable errorTable)
	{
	}

	private void HandleGatesRequestSuccess(ResponseObjectHandler objHandler)
	{
		string[] hitIDs = objHandler.GetOrder();
		
		List<SpillzWorld> retVal = new List<SpillzWorld>();
		for ( int i = 0; i < hitIDs.Length; i++ )
		{
			SpillzWorld hitObject = objHandler.GetHit<SpillzWorld>(hitIDs[i]);
			retVal.Add(hitObject);
		}

		// List.Sort uses SpillzWorld's default comparison, so the final order comes from that
		// comparison rather than from the response order.
		retVal.Sort();

		m_delegate.GotGates( retVal.ToArray() );
	}

	private void HandleRequestFail (Hashtable errorTable)
	{
		
	}
}
