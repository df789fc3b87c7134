/*
 * These are coroutines that give options-menu buttons a short press "twitch". Each one scales a
 * transform from its rest scale toward its pressed scale with a cubic ease-out, then back with a
 * quadratic ease-in, and finally snaps it exactly to the rest scale. The ambient-occlusion,
 * graphics and controls Default/Apply variants pick their target with a bool. The key-binding
 * variants use an index into parallel per-action arrays, change the label text at the pressed
 * peak, then measure the label and resize the shared hover highlight. All key-binding variants
 * write the same targetHoverWidth and targetHoverHeight fields, so when two run at once, whichever
 * finishes last sets the hover size.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class OptionsPopupInterface {

	/// <summary>
	/// Runs as a coroutine that yields WaitForSeconds. True animates the "on" label; false animates
	/// the "off" label.
	/// </summary>
	public IEnumerator TwitchGraphicsAmbientOcclusionSelect(bool isAmbientOcclusionOn) {
		// Progress advances by deltaTime * 12.5 per step, so each phase lasts roughly 1/12.5 s. At
		// 60 fps, i grows about 0.208 per step: 0, 0.21, 0.42, 0.63, 0.83, which is five steps.
		// The loop exits before i reaches 1, so the peak stays just short of
		// textButtonPressedScale.
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isAmbientOcclusionOn){
				graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}else{
				graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}
			// The wait is what spreads the loop across frames. Without it, every step would run in
			// a single frame and show no animation.
			yield return new WaitForSeconds(0.01f);
		}
		
		// Colours are swapped only at the pressed peak, between the two phases, so the highlight
		// changes while the label is at its largest. The chosen label turns white and the other
		// turns mid-grey (0.5).
		if(isAmbientOcclusionOn) {
			graphicsAmbientOcclusionOnTextMesh.color = Color.white;
			graphicsAmbientOcclusionOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}else{
			graphicsAmbientOcclusionOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			graphicsAmbientOcclusionOffTextMesh.color = Color.white;
		}
		
		// The release phase mirrors the press phase, easing from the pressed scale back down to
		// the rest scale.
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isAmbientOcclusionOn){
				graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}else{
				graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}
			yield return new WaitForSeconds(0.01f);
		}

		// This snap is needed because the loop ends with i below 1, which leaves the last eased
		// scale slightly off the rest scale. It also ensures every press ends at the same size.
		if(isAmbientOcclusionOn){
			graphicsAmbientOcclusionOnTransform.localScale = Vector3.one * textButtonScale;
		}else{
			graphicsAmbientOcclusionOffTransform.localScale = Vector3.one * textButtonScale;
		}
	}

	/// <summary>
	/// This follows the same press and release pattern with no text or colour change. True twitches
	/// the graphics Default button; false twitches the graphics Apply button.
	/// </summary>
	public IEnumerator TwitchGraphicsSelect(bool isGraphicsDefault) {
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isGraphicsDefault){
				graphicsDefaultTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}else{
				graphicsApplyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isGraphicsDefault){
				graphicsDefaultTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}else{
				graphicsApplyTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}
			yield return new WaitForSeconds(0.01f);
		}

		if(isGraphicsDefault){
			graphicsDefaultTransform.localScale = Vector3.one * textButtonScale;
		}else{
			graphicsApplyTransform.localScale = Vector3.one * textButtonScale;
		}
	}
	
	/// <summary>
	/// index selects one binding row and must be valid for controlsMoveUpTransform,
	/// controlsMoveUpTextMesh, controlsMoveUpWidth and controlsMoveUpHeight. The default
	/// KeyCode.None makes the label show "???" instead of a key name.
	/// </summary>
	public IEnumerator TwitchControlsMoveUpSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveUpTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		
		// The text is replaced at the peak of the press, so the change is partly hidden by the
		// scale pop.
		if(keyCode == KeyCode.None)
		{
			controlsMoveUpTextMesh[index].text = "???";
		}
		else
		{
			// ControlsManager.Instance must exist at this point, because the key's display string
			// comes from it.
			controlsMoveUpTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveUpTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// The button is restored to the exact rest scale before its bounds are read. Otherwise the
		// measured size would include a leftover fraction of the pressed scale.
		controlsMoveUpTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		// The Renderer must be on the same object as the transform, or GetComponent returns null
		// and the bounds read fails. Renderer bounds are world-space and axis-aligned, so they
		// reflect the new text at rest scale.
		Bounds tempBounds = controlsMoveUpTransform[index].GetComponent<Renderer>().bounds;
		
		// The width and height are the extents of the bounding box along x and y. For example,
		// bounds from x = -0.6 to x = 0.6 give a width of 1.2.
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		// The hover highlight is widened to the label width plus HOVER_OFFSET_WIDTH and set to the
		// label height. Its existing z scale is kept. A 1.2-wide label gives an x scale of 1.2 +
		// HOVER_OFFSET_WIDTH.
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		// The measured size is stored in this row's slot, so each binding row keeps the size of
		// its own current label.
		controlsMoveUpWidth[index] = targetHoverWidth;
		controlsMoveUpHeight[index] = targetHoverHeight;
		
	}
	
	/// <summary>
	/// This is identical to the move-up routine but operates on the controlsMoveRight arrays. The
	/// same index bounds and KeyCode.None placeholder apply.
	/// </summary>
	public IEnumerator TwitchControlsMoveRightSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveRightTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		if(keyCode == KeyCode.None)
		{
			controlsMoveRightTextMesh[index].text = "???";
		}
		else
		{
			controlsMoveRightTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveRightTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsMoveRightTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		// The label is measured after the rest-scale snap, which gives the hover highlight below
		// the new label's true size.
		Bounds tempBounds = controlsMoveRightTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsMoveRightWidth[index] = targetHoverWidth;
		controlsMoveRightHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// This is the move-down counterpart. It uses the controlsMoveDown transform, text, width and
	/// height arrays at the given index.
	/// </summary>
	public IEnumerator TwitchControlsMoveDownSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveDownTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		
		if(keyCode == KeyCode.None)
		{
			controlsMoveDownTextMesh[index].text = "???";
		}
		else
		{
			controlsMoveDownTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveDownTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsMoveDownTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		// This measurement relies on a Renderer on the same object, as in the other binding rows.
		Bounds tempBounds = controlsMoveDownTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsMoveDownWidth[index] = targetHoverWidth;
		controlsMoveDownHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// This is the move-left counterpart. It changes the label at the press peak and records its
	/// measured size under this index.
	/// </summary>
	public IEnumerator TwitchControlsMoveLeftSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveLeftTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		if(keyCode == KeyCode.None)
		{
			controlsMoveLeftTextMesh[index].text = "???";
		}
		else
		{
			controlsMoveLeftTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsMoveLeftTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsMoveLeftTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		// Because the hover fields are shared, measuring here overwrites any size that another
		// binding row wrote just before.
		Bounds tempBounds = controlsMoveLeftTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsMoveLeftWidth[index] = targetHoverWidth;
		controlsMoveLeftHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// This is the plantsportation binding row. The steps are the same: press, change the label to
	/// the key name or "???", release, then measure and resize the hover.
	/// </summary>
	public IEnumerator TwitchControlsPlantsportationSelect(int index, KeyCode keyCode = KeyCode.None) {
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		if(keyCode == KeyCode.None)
		{
			controlsPlantsportationTextMesh[index].text = "???";
		}
		else
		{
			controlsPlantsportationTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsPlantsportationTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		Bounds tempBounds = controlsPlantsportationTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		// The hover is resized even when the new text has the same width, because the routine does
		// not compare against the previously stored size.
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsPlantsportationWidth[index] = targetHoverWidth;
		controlsPlantsportationHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// This is the plantsportation cancel binding row. It uses the controlsPlantsportationCancel
	/// arrays at the given index.
	/// </summary>
	public IEnumerator TwitchControlsPlantsportationCancelSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationCancelTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}

		if(keyCode == KeyCode.None)
		{
			controlsPlantsportationCancelTextMesh[index].text = "???";
		}
		else
		{
			controlsPlantsportationCancelTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationCancelTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsPlantsportationCancelTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		// The bounds are read only after the rest-scale snap, so the stored size does not include
		// the press scale.
		Bounds tempBounds = controlsPlantsportationCancelTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsPlantsportationCancelWidth[index] = targetHoverWidth;
		controlsPlantsportationCancelHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// This is the plantsportation undo binding row. It is the last of the per-action variants and
	/// uses the controlsPlantsportationUndo arrays.
	/// </summary>
	public IEnumerator TwitchControlsPlantsportationUndoSelect(int index, KeyCode keyCode = KeyCode.None) {
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationUndoTransform[index].localScale = Vector3.one * Mathfx.EaseOutCubic(controlsButtonScale, controlsButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		if(keyCode == KeyCode.None)
		{
			controlsPlantsportationUndoTextMesh[index].text = "???";
		}
		else
		{
			controlsPlantsportationUndoTextMesh[index].text = ControlsManager.Instance.GetKeyCodeString(keyCode);
		}
		
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			controlsPlantsportationUndoTransform[index].localScale = Vector3.one * Mathfx.EaseInQuad(controlsButtonPressedScale, controlsButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		controlsPlantsportationUndoTransform[index].localScale = Vector3.one * controlsButtonScale;
		
		Bounds tempBounds = controlsPlantsportationUndoTransform[index].GetComponent<Renderer>().bounds;
		
		targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
		targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
		
		// The z scale of the hover is copied from its current value, so only its x and y change.
		hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
		
		controlsPlantsportationUndoWidth[index] = targetHoverWidth;
		controlsPlantsportationUndoHeight[index] = targetHoverHeight;
	}
	
	/// <summary>
	/// These are the controls-page Default and Apply buttons. The routine uses the text-button
	/// scales rather than the controls-button scales, matching the graphics Default/Apply routine.
	/// True twitches Default; false twitches Apply.
	/// </summary>
	public IEnumerator TwitchControlsSelect(bool isControlsDefault) {
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isControlsDefault){
				controlsDefaultTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}else{
				controlsApplyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		for(float i = 0; i < 1f; i += Time.deltaTime * 12.5f) {
			if(isControlsDefault){
				controlsDefaultTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}else{
				controlsApplyTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			}
			yield return new WaitForSeconds(0.01f);
		}

		// A final snap to the rest scale is needed, as in the other routines, because the release
		// loop stops short of i = 1.
		if(isControlsDefault){
			controlsDefaultTransform.localScale = Vector3.one * textButtonScale;
		}else{
			controlsApplyTransform.localScale = Vector3.one * textButtonScale;
		}
	}
}
