/*
 * Keeps hero counters (elapsed time, sunspheres collected, Plantsportations done and injuries)
 * plus a countdown for docking a sunsphere, and reports them by challenge type. The time and
 * countdown methods step by Time.deltaTime, so callers must invoke them once per frame for the
 * values to track real time.
 */
using UnityEngine;

#region HeroStatus
public class HeroStatus
{
	#region Const Private Variables
	private const float MAX_SUNSPHERE_DOCK_IN_TIME = 1.5f;
	#endregion Const Private Variables

	#region Private Variables
	private float timeElapsed;
	private int sunsphereCollected;
	private int plantsportationDone;
	private int injuryTime;
	private float sunsphereDockInTime;
	#endregion Private Variables
	#region HeroStatus
	public void AddTimeElapsed ()
	{
		timeElapsed += Time.deltaTime;
	}
	public void AddSunsphereCollected ()
	{
		++sunsphereCollected;
	}
	public int GetSunsphereCollected ()
	{
		return sunsphereCollected;
	}
	public void AddPlantsportationDone ()
	{
		++plantsportationDone;
	}
	#region AddInjuryTime
	public void AddInjuryTime ()
	{
		++injuryTime;
		
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Receives the running total, not the increment, and only in single player mode.
			AchievementReportManager.Instance.CheckPlantOfSteel (injuryTime);
		}
	}
	#endregion AddInjuryTime
	#region ResetSunsphereDockInTime
	public void ResetSunsphereDockInTime ()
	{
		// The countdown is not clamped, so repeated updates carry it below zero; callers compare
		// the returned value themselves.
		sunsphereDockInTime = MAX_SUNSPHERE_DOCK_IN_TIME;
	}
	#endregion ResetSunsphereDockInTime
	#region UpdateSunsphereDockInTime
	public void UpdateSunsphereDockInTime ()
	{
		sunsphereDockInTime -= Time.deltaTime;
	}
	#endregion UpdateSunsphereDockInTime
	#region GetSunsphereDockInTime
	public float GetSunsphereDockInTime ()
	{
		return sunsphereDockInTime;
	}
	#endregion GetSunsphereDockInTime
	#region GetChallengeCurrentValue
	public int GetChallengeCurrentValue (ChallengeType challengeType)
	{
		switch (challengeType)
		{
		// Elapsed time rounds up, so 12.1 seconds counts as 13; challenge types not listed here
		// return 0.
		case ChallengeType.TIME:					return Mathf.CeilToInt (timeElapsed);
		case ChallengeType.SUNSPHERE:				return sunsphereCollected;
		case ChallengeType.PLANTSPORTATION:			return plantsportationDone;
		case ChallengeType.INJURY:					return injuryTime;
		default:									return 0;
		}
	}
	#endregion GetChallengeCurrentValue
	#endregion HeroStatus
}
#endregion HeroStatus
