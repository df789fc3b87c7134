/*
 * Places a single highlight object, hoverCenter, over the buttons of the options popup, and hands
 * out the cached instance IDs that identify those buttons. A caller reads an ID through a getter
 * and passes it to the matching MoveHoverIn coroutine. That coroutine maps the ID back to the
 * button's transform, width and height, then tweens the highlight there over a few frames. Each
 * ShowHoverIn method opens a section: it snaps the highlight, with no animation, either to the
 * option PlayerState marks as current or to a fixed first item, and then activates it. All
 * coroutines write the same tempHover and targetHover fields and pad widths by HOVER_OFFSET_WIDTH,
 * so a Move tween always starts from the padded width a Show call or an earlier tween left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;

public partial class OptionsPopupInterface : MonoBehaviour {

	///
	// Public functions.
	///

	public int GetMusicOnInstanceID() {
		// MoveHoverInMusic compares its argument against this same field to choose the On branch,
		// so the value returned here is exactly one that selects that target.
		return musicOnInstanceID;
	}

	public int GetMusicOffInstanceID() {
		// MoveHoverInMusic never compares against this field: passing it reaches the Off target
		// through the else branch, which any other non-matching ID would reach as well.
		return musicOffInstanceID;
	}

	public int GetSoundOnInstanceID() {
		return soundOnInstanceID;
	}

	public int GetSoundOffInstanceID() {
		return soundOffInstanceID;
	}

	public int GetDifficultyEasyInstanceID () {
		// Unlike the music and sound pairs, each of the three difficulty IDs has its own explicit
		// comparison in MoveHoverInDifficulty.
		return difficultyEasyInstanceID;
	}

	public int GetDifficultyNormalInstanceID () {
		return difficultyNormalInstanceID;
	}

	public int GetDifficultyHardInstanceID () {
		return difficultyHardInstanceID;
	}

	public int GetDisplayResolutionInstanceID() {
		// Each of the fourteen graphics IDs returned by these getters is tested in
		// MoveHoverInGraphics, in the order the getters appear here, from display resolution down
		// to Apply.
		return graphicsDisplayResolutionInstanceID;
	}

	public int GetDisplayFullScreenInstanceID () {
		return graphicsDisplayFullScreenInstanceID;
	}

	public int GetDisplayWindowedInstanceID () {
		return graphicsDisplayWindowedInstanceID;
	}

	public int GetBloomOnInstanceID () {
		return graphicsBloomOnInstanceID;
	}

	public int GetBloomOffInstanceID () {
		return graphicsBloomOffInstanceID;
	}

	public int GetCreaseShadingOnInstanceID () {
		return graphicsCreaseShadingOnInstanceID;
	}

	public int GetCreaseShadingOffInstanceID () {
		return graphicsCreaseShadingOffInstanceID;
	}

	public int GetShadowResolutionHighInstanceID () {
		return graphicsShadowResolutionHighInstanceID;
	}

	public int GetShadowResolutionMediumInstanceID () {
		return graphicsShadowResolutionMediumInstanceID;
	}

	public int GetShadowResolutionLowInstanceID () {
		return graphicsShadowResolutionLowInstanceID;
	}

	public int GetAmbientOcclusionOnInstanceID () {
		return graphicsAmbientOcclusionOnInstanceID;
	}

	public int GetAmbientOcclusionOffInstanceID () {
		return graphicsAmbientOcclusionOffInstanceID;
	}

	public int GetGraphicsDefaultInstanceID () {
		return graphicsDefaultInstanceID;
	}

	public int GetGraphicsApplyInstanceID () {
		return graphicsApplyInstanceID;
	}

	public int GetControlsMoveUpInstanceID(int index) {
		// The per-action control IDs are held in indexable collections, one entry per slot. An
		// index outside a collection's bounds throws rather than returning a default.
		// MoveHoverInControls only compares slots 0 to 2.
		return controlsMoveUpInstanceID[index];
	}

	public int GetControlsMoveRightInstanceID(int index) {
		return controlsMoveRightInstanceID[index];
	}

	public int GetControlsMoveDownInstanceID(int index) {
		return controlsMoveDownInstanceID[index];
	}

	public int GetControlsMoveLeftInstanceID(int index) {
		return controlsMoveLeftInstanceID[index];
	}

	public int GetControlsPlantsportationInstanceID (int index) {
		return controlsPlantsportationInstanceID[index];
	}

	public int GetControlsPlantsportationCancelInstanceID (int index) {
		return controlsPlantsportationCancelInstanceID[index];
	}

	public int GetControlsPlantsportationUndoInstanceID (int index) {
		return controlsPlantsportationUndoInstanceID[index];
	}

	public int GetControlsDefaultInstanceID () {
		// Default and Apply are single values rather than per-slot collections, so their getters
		// take no index.
		return controlsDefaultInstanceID;
	}

	public int GetControlsApplyInstanceID () {
		return controlsApplyInstanceID;
	}

	public int GetLanguageEnglishInstanceID() {
		// None of the MoveHoverIn coroutines below compare against the twelve language IDs; these
		// getters only return the stored values.
		return languageEnglishInstanceID;
	}

	public int GetLanguageGermanInstanceID () {
		return languageGermanInstanceID;
	}

	public int GetLanguageDutchInstanceID () {
		return languageDutchInstanceID;
	}

	public int GetLanguageFrenchInstanceID () {
		return languageFrenchInstanceID;
	}

	public int GetLanguageItalianInstanceID () {
		return languageItalianInstanceID;
	}

	public int GetLanguageSpanishInstanceID () {
		return languageSpanishInstanceID;
	}

	public int GetLanguageBrazilianPortugueseInstanceID () {
		return languageBrazilianPortugueseInstanceID;
	}

	public int GetLanguageRussianInstanceID () {
		return languageRussianInstanceID;
	}

	public int GetLanguageJapaneseInstanceID () {
		return languageJapaneseInstanceID;
	}

	public int GetLanguageKoreanInstanceID () {
		return languageKoreanInstanceID;
	}

	public int GetLanguageSimplifiedChineseInstanceID () {
		return languageSimplifiedChineseInstanceID;
	}

	public int GetLanguageTraditionalChineseInstanceID () {
		return languageTraditionalChineseInstanceID;
	}

	/// <summary>
	/// Snaps the highlight onto whichever music option PlayerState reports as current, so the
	/// section opens on the active choice.
	/// </summary>
	public void ShowHoverInMusic () {
		if (PlayerState.Instance.isMusicOn) {
			hoverCenterTransform.localPosition = musicOnTransform.localPosition;
			hoverCenterTransform.localRotation = musicOnTransform.localRotation;
			// The width is padded by HOVER_OFFSET_WIDTH, the height is used as is, and z is reset
			// to 1. The Move coroutines then keep this z unchanged, since they copy the live z
			// each step.
			hoverCenterTransform.localScale = new Vector3(musicOnWidth + HOVER_OFFSET_WIDTH,
															musicOnHeight,
															1);
		}
		else {
			hoverCenterTransform.localPosition = musicOffTransform.localPosition;
			hoverCenterTransform.localRotation = musicOffTransform.localRotation;
			hoverCenterTransform.localScale = new Vector3(musicOffWidth + HOVER_OFFSET_WIDTH,
															musicOffHeight,
															1);
		}

		// Activation happens after the transform is set, so the highlight first appears already in
		// place. The Move coroutines never call SetActive, so they are only visible after a Show
		// call like this one.
		hoverCenter.SetActive(true);
	}

	/// <summary>
	/// This is an iterator, so it must be driven with StartCoroutine. Calling it directly only
	/// builds the enumerator and moves nothing.
	/// </summary>
	public IEnumerator MoveHoverInMusic (int instanceID) {
		// The start pose is captured before the loop because the loop overwrites the live
		// transform each step. Interpolating from the live values would shift the curve's starting
		// point every frame.
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;

		// Any ID other than the On ID falls through to the Off target, including IDs that belong
		// to other sections.
		if ( instanceID == musicOnInstanceID ) {
			targetHoverPosition = musicOnTransform.localPosition;
			targetHoverRotation = musicOnTransform.localRotation;
			targetHoverWidth = musicOnWidth;
			targetHoverHeight = musicOnHeight;
		}
		else {
			targetHoverPosition = musicOffTransform.localPosition;
			targetHoverRotation = musicOffTransform.localRotation;
			targetHoverWidth = musicOffWidth;
			targetHoverHeight = musicOffHeight;
		}

		// The padding is added once, after the branch, so the tween ends at the same padded width
		// that ShowHoverInMusic produces.
		targetHoverWidth += HOVER_OFFSET_WIDTH;

		float t = 0;

		while ( t < 1 ) {
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t),
															Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t),
															Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			// Quaternion.Slerp clamps t to the range 0 to 1, so rotation can never go past the
			// target.
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			// Only the width is eased, with EaseOutBack, a different curve from the cubic used for
			// position. The height jumps to the target on the first step, and z is copied from the
			// current scale.
			hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t),
															targetHoverHeight,
															hoverCenterTransform.localScale.z);

			// WaitForSeconds runs on scaled time. At 60 fps a 0.01 s wait resumes on the next
			// frame, so each pass normally lasts one frame.
			yield return new WaitForSeconds(.01f);
			// t grows by twenty times the last frame's duration, for a nominal run of about 0.05
			// s. At 60 fps deltaTime is about 0.0167, so t takes the values 0, 0.333 and 0.667
			// inside the loop, then reaches 1.0 and exits after three drawn steps.
			t += Time.deltaTime * 20;
		}

		// The loop last drew at some t below 1, such as 0.667, so these assignments set the exact
		// target pose. Without them the highlight would stop short of the option.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
															targetHoverHeight,
															hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// Mirrors ShowHoverInMusic, but keyed on isSoundOn and the sound option widths.
	/// </summary>
	public void ShowHoverInSound () {
		if (PlayerState.Instance.isSoundOn) {
			hoverCenterTransform.localPosition = soundOnTransform.localPosition;
			hoverCenterTransform.localRotation = soundOnTransform.localRotation;
			hoverCenterTransform.localScale = new Vector3(soundOnWidth + HOVER_OFFSET_WIDTH,
															soundOnHeight,
															1);
		}
		else {
			hoverCenterTransform.localPosition = soundOffTransform.localPosition;
			hoverCenterTransform.localRotation = soundOffTransform.localRotation;
			hoverCenterTransform.localScale = new Vector3(soundOffWidth + HOVER_OFFSET_WIDTH,
															soundOffHeight,
															1);
		}
		
		hoverCenter.SetActive(true);
	}

	/// <summary>
	/// Shares the tween with the music version. Because tempHover and targetHover are fields rather
	/// than locals, every MoveHoverIn call overwrites the same storage.
	/// </summary>
	public IEnumerator MoveHoverInSound (int instanceID) {
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		// After a Show call or an earlier tween, scale.x already includes HOVER_OFFSET_WIDTH, so
		// the EaseOutBack width curve runs from one padded width to another.
		tempHoverScale = hoverCenterTransform.localScale;
		
		// Only the On ID is tested; the Off target is the fallback for every other value.
		if ( instanceID == soundOnInstanceID ) {
			targetHoverPosition = soundOnTransform.localPosition;
			targetHoverRotation = soundOnTransform.localRotation;
			targetHoverWidth = soundOnWidth;
			targetHoverHeight = soundOnHeight;
		}
		else {
			targetHoverPosition = soundOffTransform.localPosition;
			targetHoverRotation = soundOffTransform.localRotation;
			targetHoverWidth = soundOffWidth;
			targetHoverHeight = soundOffHeight;
		}
		
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		
		float t = 0;
		
		while ( t < 1 ) {
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t),
			                                              targetHoverHeight,
			                                              hoverCenterTransform.localScale.z);
			
			// Because the wait uses scaled time and deltaTime scales too, setting Time.timeScale
			// to 0 stalls the loop until time runs again.
			yield return new WaitForSeconds(.01f);
			t += Time.deltaTime * 20;
		}
		
		// These assignments finish on the exact target, since the last interpolated step used a t
		// below 1.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
		                                              targetHoverHeight,
		                                              hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// Picks the highlight target from the stored difficulty. If the value matches none of the
	/// three branches, the transform keeps whatever it held before, and the highlight is still
	/// activated below.
	/// </summary>
	public void ShowHoverInDifficulty () {
		if (PlayerState.Instance.difficulty == Difficulty.EASY) {
			hoverCenterTransform.localPosition = difficultyEasyTransform.localPosition;
			hoverCenterTransform.localRotation = difficultyEasyTransform.localRotation;
			// The same layout as the music and sound snaps: padded width, raw height, and z reset
			// to 1.
			hoverCenterTransform.localScale = new Vector3(difficultyEasyWidth + HOVER_OFFSET_WIDTH,
			                                              difficultyEasyHeight,
			                                              1);
		}
		else if (PlayerState.Instance.difficulty == Difficulty.NORMAL) {
			hoverCenterTransform.localPosition = difficultyNormalTransform.localPosition;
			hoverCenterTransform.localRotation = difficultyNormalTransform.localRotation;
			hoverCenterTransform.localScale = new Vector3(difficultyNormalWidth + HOVER_OFFSET_WIDTH,
			                                              difficultyNormalHeight,
			                                              1);
		}
		else if (PlayerState.Instance.difficulty == Difficulty.HARD) {
			hoverCenterTransform.localPosition = difficultyHardTransform.localPosition;
			hoverCenterTransform.localRotation = difficultyHardTransform.localRotation;
			hoverCenterTransform.localScale = new Vector3(difficultyHardWidth + HOVER_OFFSET_WIDTH,
			                                              difficultyHardHeight,
			                                              1);
		}
		
		hoverCenter.SetActive(true);
	}
	
	/// <summary>
	/// Each difficulty button has its own explicit comparison here, unlike the two-way music and
	/// sound coroutines.
	/// </summary>
	public IEnumerator MoveHoverInDifficulty (int instanceID) {
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;
		
		// The comparisons run top to bottom, so the first matching field decides the target.
		if ( instanceID == difficultyEasyInstanceID ) {
			targetHoverPosition = difficultyEasyTransform.localPosition;
			targetHoverRotation = difficultyEasyTransform.localRotation;
			targetHoverWidth = difficultyEasyWidth;
			targetHoverHeight = difficultyEasyHeight;
		}
		else if (instanceID == difficultyNormalInstanceID) {
			targetHoverPosition = difficultyNormalTransform.localPosition;
			targetHoverRotation = difficultyNormalTransform.localRotation;
			targetHoverWidth = difficultyNormalWidth;
			targetHoverHeight = difficultyNormalHeight;
		}
		else if ( instanceID == difficultyHardInstanceID) {
			targetHoverPosition = difficultyHardTransform.localPosition;
			targetHoverRotation = difficultyHardTransform.localRotation;
			targetHoverWidth = difficultyHardWidth;
			targetHoverHeight = difficultyHardHeight;
		}
		
		// The padding is applied after selection, so it matches the width ShowHoverInDifficulty
		// uses for the same option.
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		
		float t = 0;
		
		while ( t < 1 ) {
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t),
			                                              targetHoverHeight,
			                                              hoverCenterTransform.localScale.z);
			
			yield return new WaitForSeconds(.01f);
			// With the factor of 20, a slow 30 fps frame (deltaTime about 0.033) advances t by
			// about 0.667, so the tween draws only two steps, at t of 0 and 0.667, before the
			// final snap.
			t += Time.deltaTime * 20;
		}
		
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
		                                              targetHoverHeight,
		                                              hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// The graphics section ignores the current settings and always opens on the display resolution
	/// row.
	/// </summary>
	public void ShowHoverInGraphics () {
		hoverCenterTransform.localPosition = graphicsDisplayResolutionTransform.localPosition;
		hoverCenterTransform.localRotation = graphicsDisplayResolutionTransform.localRotation;
		hoverCenterTransform.localScale = new Vector3(graphicsDisplayResolutionWidth + HOVER_OFFSET_WIDTH,
		                                              graphicsDisplayResolutionHeight,
		                                              1);
		
		hoverCenter.SetActive(true);
	}

	/// <summary>
	/// Covers all fourteen graphics buttons, from display mode through bloom, crease shading,
	/// shadow resolution and ambient occlusion, to Default and Apply.
	/// </summary>
	public IEnumerator MoveHoverInGraphics (int instanceID) {
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;
		
		// Display resolution is tested first, the same row ShowHoverInGraphics snaps to. Moving
		// there right after a Show therefore only replays the ease toward the pose the highlight
		// already has.
		if (instanceID == graphicsDisplayResolutionInstanceID) {
			targetHoverPosition = graphicsDisplayResolutionTransform.localPosition;
			targetHoverRotation = graphicsDisplayResolutionTransform.localRotation;
			targetHoverWidth = graphicsDisplayResolutionWidth;
			targetHoverHeight = graphicsDisplayResolutionHeight;
		}
		else if (instanceID == graphicsDisplayFullScreenInstanceID) {
			targetHoverPosition = graphicsDisplayFullScreenTransform.localPosition;
			targetHoverRotation = graphicsDisplayFullScreenTransform.localRotation;
			targetHoverWidth = graphicsDisplayFullScreenWidth;
			targetHoverHeight = graphicsDisplayFullScreenHeight;
		}
		else if (instanceID == graphicsDisplayWindowedInstanceID) {
			targetHoverPosition = graphicsDisplayWindowedTransform.localPosition;
			targetHoverRotation = graphicsDisplayWindowedTransform.localRotation;
			targetHoverWidth = graphicsDisplayWindowedWidth;
			targetHoverHeight = graphicsDisplayWindowedHeight;
		}
		else if (instanceID == graphicsBloomOnInstanceID) {
			targetHoverPosition = graphicsBloomOnTransform.localPosition;
			targetHoverRotation = graphicsBloomOnTransform.localRotation;
			targetHoverWidth = graphicsBloomOnWidth;
			targetHoverHeight = graphicsBloomOnHeight;
		}
		else if (instanceID == graphicsBloomOffInstanceID) {
			targetHoverPosition = graphicsBloomOffTransform.localPosition;
			targetHoverRotation = graphicsBloomOffTransform.localRotation;
			targetHoverWidth = graphicsBloomOffWidth;
			targetHoverHeight = graphicsBloomOffHeight;
		}
		else if (instanceID == graphicsCreaseShadingOnInstanceID) {
			targetHoverPosition = graphicsCreaseShadingOnTransform.localPosition;
			targetHoverRotation = graphicsCreaseShadingOnTransform.localRotation;
			targetHoverWidth = graphicsCreaseShadingOnWidth;
			targetHoverHeight = graphicsCreaseShadingOnHeight;
		}
		else if (instanceID == graphicsCreaseShadingOffInstanceID) {
			targetHoverPosition = graphicsCreaseShadingOffTransform.localPosition;
			targetHoverRotation = graphicsCreaseShadingOffTransform.localRotation;
			targetHoverWidth = graphicsCreaseShadingOffWidth;
			targetHoverHeight = graphicsCreaseShadingOffHeight;
		}
		else if (instanceID == graphicsShadowResolutionHighInstanceID) {
			targetHoverPosition = graphicsShadowResolutionHighTransform.localPosition;
			targetHoverRotation = graphicsShadowResolutionHighTransform.localRotation;
			targetHoverWidth = graphicsShadowResolutionHighWidth;
			targetHoverHeight = graphicsShadowResolutionHighHeight;
		}
		else if (instanceID == graphicsShadowResolutionMediumInstanceID) {
			targetHoverPosition = graphicsShadowResolutionMediumTransform.localPosition;
			targetHoverRotation = graphicsShadowResolutionMediumTransform.localRotation;
			targetHoverWidth = graphicsShadowResolutionMediumWidth;
			targetHoverHeight = graphicsShadowResolutionMediumHeight;
		}
		else if (instanceID == graphicsShadowResolutionLowInstanceID) {
			targetHoverPosition = graphicsShadowResolutionLowTransform.localPosition;
			targetHoverRotation = graphicsShadowResolutionLowTransform.localRotation;
			targetHoverWidth = graphicsShadowResolutionLowWidth;
			targetHoverHeight = graphicsShadowResolutionLowHeight;
		}
		else if (instanceID == graphicsAmbientOcclusionOnInstanceID) {
			targetHoverPosition = graphicsAmbientOcclusionOnTransform.localPosition;
			targetHoverRotation = graphicsAmbientOcclusionOnTransform.localRotation;
			targetHoverWidth = graphicsAmbientOcclusionOnWidth;
			targetHoverHeight = graphicsAmbientOcclusionOnHeight;
		}
		else if (instanceID == graphicsAmbientOcclusionOffInstanceID) {
			targetHoverPosition = graphicsAmbientOcclusionOffTransform.localPosition;
			targetHoverRotation = graphicsAmbientOcclusionOffTransform.localRotation;
			targetHoverWidth = graphicsAmbientOcclusionOffWidth;
			targetHoverHeight = graphicsAmbientOcclusionOffHeight;
		}
		else if (instanceID == graphicsDefaultInstanceID) {
			targetHoverPosition = graphicsDefaultTransform.localPosition;
			targetHoverRotation = graphicsDefaultTransform.localRotation;
			targetHoverWidth = graphicsDefaultWidth;
			targetHoverHeight = graphicsDefaultHeight;
		}
		else if (instanceID == graphicsApplyInstanceID) {
			targetHoverPosition = graphicsApplyTransform.localPosition;
			targetHoverRotation = graphicsApplyTransform.localRotation;
			targetHoverWidth = graphicsApplyWidth;
			targetHoverHeight = graphicsApplyHeight;
		}
		
		// Every graphics target is padded in this one place, not in each branch.
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		
		float t = 0;
		
		while ( t < 1 ) {
			// Each axis of the position is eased on its own with the same t, which is the same as
			// easing the whole vector along a straight line.
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t),
			                                              targetHoverHeight,
			                                              hoverCenterTransform.localScale.z);
			
			yield return new WaitForSeconds(.01f);
			t += Time.deltaTime * 20;
		}
		
		// These assignments land exactly on the chosen button once t has passed 1.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
		                                              targetHoverHeight,
		                                              hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// Tests seven per-slot actions, each at slots 0, 1 and 2, then the Default and Apply buttons,
	/// for twenty-three targets in all. Each action collection must hold at least three entries. If
	/// one is shorter, the comparison at the missing slot throws before any later branch is tried.
	/// </summary>
	public IEnumerator MoveHoverInControls (int instanceID) {
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;
		
		// Branches are ordered by action, then by slot. For an ID that belongs to move-left slot
		// 1, every move-up, move-right and move-down slot is compared first.
		if (instanceID == controlsMoveUpInstanceID[0]) {
			targetHoverPosition = controlsMoveUpTransform[0].localPosition;
			targetHoverRotation = controlsMoveUpTransform[0].localRotation;
			targetHoverWidth = controlsMoveUpWidth[0];
			targetHoverHeight = controlsMoveUpHeight[0];
		}
		else if (instanceID == controlsMoveUpInstanceID[1]) {
			targetHoverPosition = controlsMoveUpTransform[1].localPosition;
			targetHoverRotation = controlsMoveUpTransform[1].localRotation;
			targetHoverWidth = controlsMoveUpWidth[1];
			targetHoverHeight = controlsMoveUpHeight[1];
		}
		else if (instanceID == controlsMoveUpInstanceID[2]) {
			targetHoverPosition = controlsMoveUpTransform[2].localPosition;
			targetHoverRotation = controlsMoveUpTransform[2].localRotation;
			targetHoverWidth = controlsMoveUpWidth[2];
			targetHoverHeight = controlsMoveUpHeight[2];
		}
		else if (instanceID == controlsMoveRightInstanceID[0]) {
			targetHoverPosition = controlsMoveRightTransform[0].localPosition;
			targetHoverRotation = controlsMoveRightTransform[0].localRotation;
			targetHoverWidth = controlsMoveRightWidth[0];
			targetHoverHeight = controlsMoveRightHeight[0];
		}
		else if (instanceID == controlsMoveRightInstanceID[1]) {
			targetHoverPosition = controlsMoveRightTransform[1].localPosition;
			targetHoverRotation = controlsMoveRightTransform[1].localRotation;
			targetHoverWidth = controlsMoveRightWidth[1];
			targetHoverHeight = controlsMoveRightHeight[1];
		}
		else if (instanceID == controlsMoveRightInstanceID[2]) {
			targetHoverPosition = controlsMoveRightTransform[2].localPosition;
			targetHoverRotation = controlsMoveRightTransform[2].localRotation;
			targetHoverWidth = controlsMoveRightWidth[2];
			targetHoverHeight = controlsMoveRightHeight[2];
		}
		else if (instanceID == controlsMoveDownInstanceID[0]) {
			targetHoverPosition = controlsMoveDownTransform[0].localPosition;
			targetHoverRotation = controlsMoveDownTransform[0].localRotation;
			targetHoverWidth = controlsMoveDownWidth[0];
			targetHoverHeight = controlsMoveDownHeight[0];
		}
		else if (instanceID == controlsMoveDownInstanceID[1]) {
			targetHoverPosition = controlsMoveDownTransform[1].localPosition;
			targetHoverRotation = controlsMoveDownTransform[1].localRotation;
			targetHoverWidth = controlsMoveDownWidth[1];
			targetHoverHeight = controlsMoveDownHeight[1];
		}
		else if (instanceID == controlsMoveDownInstanceID[2]) {
			targetHoverPosition = controlsMoveDownTransform[2].localPosition;
			targetHoverRotation = controlsMoveDownTransform[2].localRotation;
			targetHoverWidth = controlsMoveDownWidth[2];
			targetHoverHeight = controlsMoveDownHeight[2];
		}
		else if (instanceID == controlsMoveLeftInstanceID[0]) {
			targetHoverPosition = controlsMoveLeftTransform[0].localPosition;
			targetHoverRotation = controlsMoveLeftTransform[0].localRotation;
			targetHoverWidth = controlsMoveLeftWidth[0];
			targetHoverHeight = controlsMoveLeftHeight[0];
		}
		else if (instanceID == controlsMoveLeftInstanceID[1]) {
			targetHoverPosition = controlsMoveLeftTransform[1].localPosition;
			targetHoverRotation = controlsMoveLeftTransform[1].localRotation;
			targetHoverWidth = controlsMoveLeftWidth[1];
			targetHoverHeight = controlsMoveLeftHeight[1];
		}
		else if (instanceID == controlsMoveLeftInstanceID[2]) {
			targetHoverPosition = controlsMoveLeftTransform[2].localPosition;
			targetHoverRotation = controlsMoveLeftTransform[2].localRotation;
			targetHoverWidth = controlsMoveLeftWidth[2];
			targetHoverHeight = controlsMoveLeftHeight[2];
		}
		else if (instanceID == controlsPlantsportationInstanceID[0]) {
			targetHoverPosition = controlsPlantsportationTransform[0].localPosition;
			targetHoverRotation = controlsPlantsportationTransform[0].localRotation;
			targetHoverWidth = controlsPlantsportationWidth[0];
			targetHoverHeight = controlsPlantsportationHeight[0];
		}
		else if (instanceID == controlsPlantsportationInstanceID[1]) {
			targetHoverPosition = controlsPlantsportationTransform[1].localPosition;
			targetHoverRotation = controlsPlantsportationTransform[1].localRotation;
			targetHoverWidth = controlsPlantsportationWidth[1];
			targetHoverHeight = controlsPlantsportationHeight[1];
		}
		else if (instanceID == controlsPlantsportationInstanceID[2]) {
			targetHoverPosition = controlsPlantsportationTransform[2].localPosition;
			targetHoverRotation = controlsPlantsportationTransform[2].localRotation;
			targetHoverWidth = controlsPlantsportationWidth[2];
			targetHoverHeight = controlsPlantsportationHeight[2];
		}
		else if (instanceID == controlsPlantsportationCancelInstanceID[0]) {
			targetHoverPosition = controlsPlantsportationCancelTransform[0].localPosition;
			targetHoverRotation = controlsPlantsportationCancelTransform[0].localRotation;
			targetHoverWidth = controlsPlantsportationCancelWidth[0];
			targetHoverHeight = controlsPlantsportationCancelHeight[0];
		}
		else if (instanceID == controlsPlantsportationCancelInstanceID[1]) {
			targetHoverPosition = controlsPlantsportationCancelTransform[1].localPosition;
			targetHoverRotation = controlsPlantsportationCancelTransform[1].localRotation;
			targetHoverWidth = controlsPlantsportationCancelWidth[1];
			targetHoverHeight = controlsPlantsportationCancelHeight[1];
		}
		else if (instanceID == controlsPlantsportationCancelInstanceID[2]) {
			targetHoverPosition = controlsPlantsportationCancelTransform[2].localPosition;
			targetHoverRotation = controlsPlantsportationCancelTransform[2].localRotation;
			targetHoverWidth = controlsPlantsportationCancelWidth[2];
			targetHoverHeight = controlsPlantsportationCancelHeight[2];
		}
		else if (instanceID == controlsPlantsportationUndoInstanceID[0]) {
			targetHoverPosition = controlsPlantsportationUndoTransform[0].localPosition;
			targetHoverRotation = controlsPlantsportationUndoTransform[0].localRotation;
			targetHoverWidth = controlsPlantsportationUndoWidth[0];
			targetHoverHeight = controlsPlantsportationUndoHeight[0];
		}
		else if (instanceID == controlsPlantsportationUndoInstanceID[1]) {
			targetHoverPosition = controlsPlantsportationUndoTransform[1].localPosition;
			targetHoverRotation = controlsPlantsportationUndoTransform[1].localRotation;
			targetHoverWidth = controlsPlantsportationUndoWidth[1];
			targetHoverHeight = controlsPlantsportationUndoHeight[1];
		}
		else if (instanceID == controlsPlantsportationUndoInstanceID[2]) {
			targetHoverPosition = controlsPlantsportationUndoTransform[2].localPosition;
			targetHoverRotation = controlsPlantsportationUndoTransform[2].localRotation;
			targetHoverWidth = controlsPlantsportationUndoWidth[2];
			targetHoverHeight = controlsPlantsportationUndoHeight[2];
		}
		else if (instanceID == controlsDefaultInstanceID) {
			targetHoverPosition = controlsDefaultTransform.localPosition;
			targetHoverRotation = controlsDefaultTransform.localRotation;
			targetHoverWidth = controlsDefaultWidth;
			targetHoverHeight = controlsDefaultHeight;
		}
		else if (instanceID == controlsApplyInstanceID) {
			targetHoverPosition = controlsApplyTransform.localPosition;
			targetHoverRotation = controlsApplyTransform.localRotation;
			targetHoverWidth = controlsApplyWidth;
			targetHoverHeight = controlsApplyHeight;
		}
		
		// The padding is added once here for every controls target, matching ShowHoverInControls.
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		
		float t = 0;
		
		while ( t < 1 ) {
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t),
			                                                 Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			// Height is not interpolated, so going from a short slot to a taller button changes
			// the height on the first step, while the width still eases.
			hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t),
			                                              targetHoverHeight,
			                                              hoverCenterTransform.localScale.z);
			
			yield return new WaitForSeconds(.01f);
			// Progress depends on frame time rather than the number of passes, so the tween takes
			// roughly the same time at different frame rates. Only the number of drawn steps
			// changes.
			t += Time.deltaTime * 20;
		}
		
		// These assignments finish exactly on the chosen control, since the loop exits as soon as
		// t reaches 1.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
		                                              targetHoverHeight,
		                                              hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// The controls section always opens on move-up slot 0, whatever the bindings are, so that
	/// slot's transform and size must exist before this is called.
	/// </summary>
	public void ShowHoverInControls () {
		hoverCenterTransform.localPosition = controlsMoveUpTransform[0].localPosition;
		hoverCenterTransform.localRotation = controlsMoveUpTransform[0].localRotation;
		// Padded width, raw height and z reset to 1, the same layout as the other Show methods.
		// This keeps later MoveHoverInControls tweens consistent with it.
		hoverCenterTransform.localScale = new Vector3(controlsMoveUpWidth[0] + HOVER_OFFSET_WIDTH,
		                                              controlsMoveUpHeight[0],
		                                              1);
		
		// Activation comes last here too, so the highlight appears at the move-up slot with no
		// visible jump.
		hoverCenter.SetActive(true);
	}
}
