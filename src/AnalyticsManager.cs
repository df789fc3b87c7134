/*
 * Builds analytics key/value pairs for stage events from PlayerState and AnalyticsState, one pair
 * at a time in a shared dictionary that is cleared after each entry. StartSession must run before
 * any Send method, because StartSession creates the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsManager {

	private static AnalyticsManager instance;
	private Dictionary <string, string> tempParameter;

	public AnalyticsManager () { }

	public static AnalyticsManager Instance {

		get {
			
			if (instance == null) {
				instance = new AnalyticsManager ();
			}

			return instance;
		}
	}

	public void StartSession() {
		tempParameter = new Dictionary <string, string> ();
	}

	public void SendStageCompletionAnalytics() {

		tempParameter.Add ("AllStage", AnalyticsState.Instance.firstSelectedDifficulty + "_" + (PlayerState.Instance.indexStage + 1));
		tempParameter.Clear ();
	}

	public void SendStartAttemptAnalytics() {

		// Clearing between the two Adds stops the repeated "Stage" key from throwing on Add. Stage
		// keys are 1-based, so an indexStage of 0 gives "Stage1".
		tempParameter.Add ("Stage" + (PlayerState.Instance.indexStage + 1), AnalyticsState.Instance.firstSelectedDifficulty + "_START_" + AnalyticsState.Instance.attemptCount);
		tempParameter.Clear ();

		tempParameter.Add ("Stage" + (PlayerState.Instance.indexStage + 1), "ALL_START_" + AnalyticsState.Instance.attemptCount);
		tempParameter.Clear ();
	}

	public void SendFailedAttemptAnalytics() {

		// Reports attemptCount minus one, so an attemptCount of 3 becomes FAILED_2.
		tempParameter.Add ("Stage" + (PlayerState.Instance.indexStage + 1), AnalyticsState.Instance.firstSelectedDifficulty + "_FAILED_" + (AnalyticsState.Instance.attemptCount - 1));
		tempParameter.Clear ();

		tempParameter.Add ("Stage" + (PlayerState.Instance.indexStage + 1), "ALL_FAILED_" + (AnalyticsState.Instance.attemptCount - 1));
		tempParameter.Clear ();
	}

	public void SendDeathShatteringPhaseAnalytics() {

		tempParameter.Add ("Stage" + (PlayerState.Instance.indexStage + 1), "PHASE_" + AnalyticsState.Instance.deathShatteringPhase);
		tempParameter.Clear ();
	}
}
