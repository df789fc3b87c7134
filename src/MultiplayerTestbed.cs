/*
 * Drives the hero tagged Hero along a fixed route of three steps west then two north. Start looks
 * up the hero's HeroAction, and each Update moves the route on by at most one step, only once the
 * hero is aligned and auto start is off.
 */
using UnityEngine;

public class MultiplayerTestbed : MonoBehaviour
{
	protected static readonly Direction[] DIRECTIONS = { Direction.WEST, Direction.WEST, Direction.WEST, Direction.NORTH, Direction.NORTH };

	protected GameObject mHero;
	protected HeroAction mActionManager;

	protected bool mTurning;
	protected int mIndex;

	// Use this for initialization
	void Start ()
	{
		mIndex = 0;
		mTurning = false;
		mActionManager = null;
		mHero = GameObject.FindGameObjectWithTag ("Hero");
		if (mHero != null)
		{
			mActionManager = mHero.GetComponent <HeroAction> ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (!GameplayState.Instance.isAutoStartAction && mActionManager != null && mActionManager.IsHeroAligned ())
		{
			if (mIndex < DIRECTIONS.Length) 
			{
				// If the hero already faces this step's direction, it runs one step, goes idle and
				// moves to the next entry. Otherwise it issues a single turn, and mTurning stops
				// that turn being repeated until the facing matches.
				if (mActionManager.GetCurrentDirection () == DIRECTIONS [mIndex]) 
				{
					mTurning = false;
					if (mIndex == 4) 
					{
						GameplayState.Instance.currentClimbDropDurationDelay[0] = 0.2f;
					}
					mActionManager.HandleRun (DIRECTIONS [mIndex], DIRECTIONS [mIndex]);
					mActionManager.HandleIdle ();
					mIndex++;

					Debug.Log ("INdex " + mIndex);
				} 
				else if(!mTurning)
				{
					mTurning = true;
					mActionManager.HandleRun (DIRECTIONS [mIndex], DIRECTIONS [mIndex]);
				}
			}
		}
	}
}
