/*
 * Animates two parts of the menu as Unity coroutines: the horizontally swiped help gallery, and
 * the slide-and-fade of the options screen with its hover highlight. Each loop advances a progress
 * value from 0 toward 1 by Time.deltaTime times a rate and waits 0.01 s between steps. AlignHelp
 * settles the help root on a page index and fades the text and arrows according to the root's x
 * position. FadeInOptions and FadeOutOptions move the options items between stored out and in
 * positions and switch their objects on or off. ShowHoverInOptions places the hover highlight at
 * once, and MoveHoverInOptions tweens it from its current transform. State is shared through class
 * fields: swipe flags and times, slot 1 of currentAlignIndex and previousAlignIndex, tempColor and
 * the target hover fields.
 */
using UnityEngine;
using System.Collections;

public partial class MenuInterface
{
    // Align to closest page method
    public IEnumerator AlignHelp(Vector2 newSwipePosition, int alignSign)
	{
		// The finish time pairs with startSwipeTime to measure the gesture. Clearing isSwipeGoing
		// lets the loop below run. If isSwipeGoing becomes true while the coroutine is suspended,
		// the loop stops at its next step.
		finishSwipeTime = Time.time;
		isSwipeGoing    = false;
		
		// If no custom sign are passed when calling AlignPanel
		if(alignSign == 0)
		{
			// A gesture changes page in two cases: its squared length beats SWIPE_MIN_DISTANCE and
			// it lasted under SWIPE_MAX_TIME, or its squared length beats twice that threshold at
			// any speed. The threshold is therefore in squared units. With a threshold of 1, a
			// slow 1.2-unit drag (1.44) does nothing. A slow 1.5-unit drag (2.25 > 2) still turns
			// the page.
			if((((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE) && ((finishSwipeTime - startSwipeTime) < SWIPE_MAX_TIME)) || ((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE * 2.0f))
			{
				// A leftward drag (negative x change) steps forward one page and a rightward drag
				// steps back; a drag with zero x change keeps the index. The step happens only
				// when the current and previous indices are equal. If the index has already moved
				// away from the settled page, it is kept rather than moved again. The result is
				// then clamped to the reachable page range.
				if(newSwipePosition.x - startSwipePosition.x < 0)
					currentAlignIndex[1] = Mathf.Abs(previousAlignIndex[1] - currentAlignIndex[1]) == 0 ? currentAlignIndex[1] + 1 : currentAlignIndex[1];
				else if(newSwipePosition.x - startSwipePosition.x > 0)
					currentAlignIndex[1] = Mathf.Abs(previousAlignIndex[1] - currentAlignIndex[1]) == 0 ? currentAlignIndex[1] - 1 : currentAlignIndex[1];
				
				// Range index for align
				currentAlignIndex[1] = Mathf.Clamp(currentAlignIndex[1], 0, PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1);
			}
		}
		else
		{
			// An explicit sign skips the gesture test. isSwipeAligned stays false until the snap
			// below finishes.
			isSwipeAligned = false;
			// The sign is added directly, so +1 moves one page forward. The top of the range is
			// helpCompleted while it is below helpPartCount, otherwise helpCompleted - 1. With
			// helpPartCount 5, helpCompleted 3 allows pages 0..3 and helpCompleted 5 allows pages
			// 0..4.
			currentAlignIndex[1] = Mathf.Clamp(currentAlignIndex[1] + alignSign, 0, PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1);
		}
		
		// This compares against the settled page, so the slide sound plays only when the snap will
		// land on a different page.
		if(currentAlignIndex[1] != previousAlignIndex[1])
		{
			// Play sfx interface swipe when (previous != current)
			SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_SLIDE, Camera.main.transform.localPosition, 0.0f, 0);
		}
		
		// The snap starts from the root's current x, not from the old page's x, so it continues
		// from wherever the drag left the gallery. Page n sits at x = -n * HELP_GALLERY_DISTANCE,
		// so later pages lie further left.
		sourceAlignPosition = helpRootTransform.localPosition.x;
		targetAlignPosition = currentAlignIndex[1] * -HELP_GALLERY_DISTANCE;
		
		// Using for loop to make cool swipe, while height decrease
		for(float i = 0.0f; i < 1.0f;)
		{
			// Breaking still runs the statements after the loop, so previousAlignIndex takes
			// whatever index the position last gave.
			if(isSwipeGoing)
				break;
			
			// Only x is eased; y and z are forced to zero on every step.
			helpRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(sourceAlignPosition, targetAlignPosition, i), 0.0f, 0.0f);
			
			// At x >= 0 (first page or dragged past it to the right) the text stays fully opaque.
			if(helpRootTransform.localPosition.x < 0.0f)
			{
				// Between the first and last reachable pages, alpha is |cos(x * 180 / D degrees)|
				// with D = HELP_GALLERY_DISTANCE. This gives 1 on each page centre and 0 halfway
				// between. With D = 10, x = -10 gives |cos(-180°)| = 1 and x = -5 gives
				// |cos(-90°)| = 0. Past the last page, alpha stays 1.
				if(helpRootTransform.localPosition.x > (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) * -HELP_GALLERY_DISTANCE)
					currentAlpha = Mathf.Abs(Mathf.Cos(helpRootTransform.localPosition.x * (360.0f / (HELP_GALLERY_DISTANCE * 2.0f)) * Mathf.Deg2Rad));
				else
					currentAlpha = 1.0f;
			}
			else
			{
				// The x >= 0 side keeps full alpha, matching the past-the-last-page case above.
				currentAlpha = 1.0f;
			}
			// The index is recomputed from the position, rounding to the nearest page: floor((-x +
			// D/2) / D). With D = 10, x = -14 gives floor(1.9) = 1 and x = -16 gives floor(2.1) =
			// 2. The switch happens halfway between pages, where alpha is 0, so the text swap
			// below is hidden.
			currentAlignIndex[1] = Mathf.Clamp(Mathf.FloorToInt((-helpRootTransform.localPosition.x + (HELP_GALLERY_DISTANCE * 0.5f)) / HELP_GALLERY_DISTANCE), 0, PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1);
			
			// A material's color is a struct value. Alpha must be changed on a copy and assigned
			// back, and the shared tempColor field serves as that copy.
			tempColor         = helpTitleMaterial.color;
			tempColor.a       = currentAlpha;
			helpTitleMaterial.color = tempColor;
			
			tempColor         = helpInfoMaterial.color;
			tempColor.a       = currentAlpha;
			helpInfoMaterial.color = tempColor;
			
			// The left arrow shows only when an earlier page exists, and it fades together with
			// the text.
			tempColor         = swipeArrowLeftMaterial[1].color;
			tempColor.a       =  currentAlignIndex[1] > 0 ? currentAlpha : 0.0f;
			swipeArrowLeftMaterial[1].color = tempColor;
			
			tempColor         = swipeArrowRightMaterial[1].color;
			// The right arrow uses the same last-page bound as the clamps, so it vanishes on the
			// last reachable page.
			tempColor.a       =  currentAlignIndex[1] < (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) ? currentAlpha : 0.0f;
			swipeArrowRightMaterial[1].color = tempColor;
			
			// Both string arrays are indexed by page, so each needs at least as many entries as
			// the highest reachable page plus one.
			helpTitleTextMesh.text = helpTitleString[currentAlignIndex[1]];
			helpInfoTextMesh.text  = helpInfoString[currentAlignIndex[1]];
			
			// The wait lasts at least 0.01 s, but only one frame's deltaTime is added per step. At
			// a rate of 2.5 the snap takes about 0.4 s when each wait spans a single frame.
			yield return new WaitForSeconds(0.01f);
			
			// No final position is assigned after the loop. The root rests at the eased value of
			// the last step, computed with i still below 1.
			i += Time.deltaTime * 2.5f;
		}
		
		// Storing the settled index feeds the next call's equality check in the gesture branch and
		// its sound check.
		previousAlignIndex[1] = currentAlignIndex[1];
		
		// isSwipeAligned becomes true only here, after the snap ends or is broken off.
		isSwipeGoing   = false;
		isSwipeAligned = true;
    }
	
	/// <summary>
	/// Waits HOLD_OPTIONS_DURATION, activates the eight options items and their outlines (sixteen
	/// objects), then slides and fades them in together.
	/// </summary>
	public IEnumerator FadeInOptions()
	{
		// Nothing is activated until this delay has passed.
		yield return new WaitForSeconds(HOLD_OPTIONS_DURATION);
		
		// The objects are switched on before the loop. From its first step, each object's position
		// and alpha come from the eased values, not from whatever they held before.
		optionsLogo.SetActive(true);
		optionsLogoOutline.SetActive(true);
		music.SetActive(true);
		musicOutline.SetActive(true);
		sound.SetActive(true);
		soundOutline.SetActive(true);
		difficulty.SetActive(true);
		difficultyOutline.SetActive(true);
		graphics.SetActive(true);
		graphicsOutline.SetActive(true);
		controls.SetActive(true);
		controlsOutline.SetActive(true);
		language.SetActive(true);
		languageOutline.SetActive(true);
		backOptions.SetActive(true);
		backOptionsOutline.SetActive(true);
		
		// Using for loop to make cool fade, while height decrease
		for(float i = 0.0f; i < 1.0f;)
		{
			// Every item uses the same progress i. Each axis eases separately from its out
			// position to its in position with EaseOutCubic.
			optionsLogoTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(optionsLogoOutPosition.x, optionsLogoInPosition.x, i), Mathfx.EaseOutCubic(optionsLogoOutPosition.y, optionsLogoInPosition.y, i), Mathfx.EaseOutCubic(optionsLogoOutPosition.z, optionsLogoInPosition.z, i));
			musicTransform.localPosition         = new Vector3(Mathfx.EaseOutCubic(musicOutPosition.x, musicInPosition.x, i), Mathfx.EaseOutCubic(musicOutPosition.y, musicInPosition.y, i), Mathfx.EaseOutCubic(musicOutPosition.z, musicInPosition.z, i));
			soundTransform.localPosition         = new Vector3(Mathfx.EaseOutCubic(soundOutPosition.x, soundInPosition.x, i), Mathfx.EaseOutCubic(soundOutPosition.y, soundInPosition.y, i), Mathfx.EaseOutCubic(soundOutPosition.z, soundInPosition.z, i));
			difficultyTransform.localPosition    = new Vector3(Mathfx.EaseOutCubic(difficultyOutPosition.x, difficultyInPosition.x, i), Mathfx.EaseOutCubic(difficultyOutPosition.y, difficultyInPosition.y, i), Mathfx.EaseOutCubic(difficultyOutPosition.z, difficultyInPosition.z, i));
			graphicsTransform.localPosition      = new Vector3(Mathfx.EaseOutCubic(graphicsOutPosition.x, graphicsInPosition.x, i), Mathfx.EaseOutCubic(graphicsOutPosition.y, graphicsInPosition.y, i), Mathfx.EaseOutCubic(graphicsOutPosition.z, graphicsInPosition.z, i));
			controlsTransform.localPosition      = new Vector3(Mathfx.EaseOutCubic(controlsOutPosition.x, controlsInPosition.x, i), Mathfx.EaseOutCubic(controlsOutPosition.y, controlsInPosition.y, i), Mathfx.EaseOutCubic(controlsOutPosition.z, controlsInPosition.z, i));
			languageTransform.localPosition      = new Vector3(Mathfx.EaseOutCubic(languageOutPosition.x, languageInPosition.x, i), Mathfx.EaseOutCubic(languageOutPosition.y, languageInPosition.y, i), Mathfx.EaseOutCubic(languageOutPosition.z, languageInPosition.z, i));
			backOptionsTransform.localPosition   = new Vector3(Mathfx.EaseOutCubic(backOptionsOutPosition.x, backOptionsInPosition.x, i), Mathfx.EaseOutCubic(backOptionsOutPosition.y, backOptionsInPosition.y, i), Mathfx.EaseOutCubic(backOptionsOutPosition.z, backOptionsInPosition.z, i));
			
			// Alpha for every item and outline eases from 0 to 1 with EaseInQuad. Each one follows
			// the read, change, write-back pattern through tempColor.
			tempColor                       = optionsLogoMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			optionsLogoMaterial.color       = tempColor;
			
			tempColor                       = optionsLogoOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			optionsLogoOutlineMaterial.color = tempColor;
			
			tempColor                       = musicMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			musicMaterial.color             = tempColor;
			
			tempColor                       = musicOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			musicOutlineMaterial.color      = tempColor;
			
			tempColor                       = soundMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			soundMaterial.color             = tempColor;
			
			tempColor                       = soundOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			soundOutlineMaterial.color      = tempColor;
			
			tempColor                       = difficultyMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			difficultyMaterial.color        = tempColor;
			
			tempColor                       = difficultyOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			difficultyOutlineMaterial.color = tempColor;
			
			tempColor                       = graphicsMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			graphicsMaterial.color          = tempColor;
			
			tempColor                       = graphicsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			graphicsOutlineMaterial.color   = tempColor;
			
			tempColor                       = controlsMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			controlsMaterial.color          = tempColor;
			
			tempColor                       = controlsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			controlsOutlineMaterial.color   = tempColor;
			
			tempColor                       = languageMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			languageMaterial.color          = tempColor;
			
			tempColor                       = languageOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			languageOutlineMaterial.color   = tempColor;
			
			tempColor                       = backOptionsMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			backOptionsMaterial.color       = tempColor;
			
			tempColor                       = backOptionsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			backOptionsOutlineMaterial.color = tempColor;
			
			// The pacing matches AlignHelp: a 0.01 s wait and a rate of 2.5 per second of frame
			// time.
			yield return new WaitForSeconds(0.01f);
			
			// The loop ends once i reaches 1, but the last drawn step used an i below 1.
			i += Time.deltaTime * 2.5f;
		}
		
		// Because the last drawn step had i below 1, each item is set exactly to its in position
		// here.
		optionsLogoTransform.localPosition = optionsLogoInPosition;
		musicTransform.localPosition       = musicInPosition;
		soundTransform.localPosition       = soundInPosition;
		difficultyTransform.localPosition  = difficultyInPosition;
		graphicsTransform.localPosition    = graphicsInPosition;
		controlsTransform.localPosition    = controlsInPosition;
		languageTransform.localPosition    = languageInPosition;
		backOptionsTransform.localPosition = backOptionsInPosition;
		
		// The alpha of all sixteen materials is likewise forced to exactly 1.
		tempColor                       = optionsLogoMaterial.color;
		tempColor.a                     = 1.0f;
		optionsLogoMaterial.color       = tempColor;
			
		tempColor                       = optionsLogoOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		optionsLogoOutlineMaterial.color = tempColor;
		
		tempColor                       = musicMaterial.color;
		tempColor.a                     = 1.0f;
		musicMaterial.color             = tempColor;
		
		tempColor                       = musicOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		musicOutlineMaterial.color      = tempColor;
		
		tempColor                       = soundMaterial.color;
		tempColor.a                     = 1.0f;
		soundMaterial.color             = tempColor;
		
		tempColor                       = soundOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		soundOutlineMaterial.color      = tempColor;
		
		tempColor                       = difficultyMaterial.color;
		tempColor.a                     = 1.0f;
		difficultyMaterial.color        = tempColor;
		
		tempColor                       = difficultyOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		difficultyOutlineMaterial.color = tempColor;
		
		tempColor                       = graphicsMaterial.color;
		tempColor.a                     = 1.0f;
		graphicsMaterial.color          = tempColor;
		
		tempColor                       = graphicsOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		graphicsOutlineMaterial.color   = tempColor;
		
		tempColor                       = controlsMaterial.color;
		tempColor.a                     = 1.0f;
		controlsMaterial.color          = tempColor;
		
		tempColor                       = controlsOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		controlsOutlineMaterial.color   = tempColor;
		
		tempColor                       = languageMaterial.color;
		tempColor.a                     = 1.0f;
		languageMaterial.color          = tempColor;
		
		tempColor                       = languageOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		languageOutlineMaterial.color   = tempColor;
		
		tempColor                       = backOptionsMaterial.color;
		tempColor.a                     = 1.0f;
		backOptionsMaterial.color       = tempColor;
		
		tempColor                       = backOptionsOutlineMaterial.color;
		tempColor.a                     = 1.0f;
		backOptionsOutlineMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Runs the reverse of FadeInOptions with no initial delay. Positions ease in to out with
	/// EaseInQuad and alpha eases 1 to 0 with EaseOutCubic. The objects are switched off only at
	/// the end.
	/// </summary>
	public IEnumerator FadeOutOptions()
	{
		// Using for loop to make cool fade, while height decrease
		for(float i = 0.0f; i < 1.0f;)
		{
			// The in and out positions swap roles compared with FadeInOptions, and the easing
			// functions for position and alpha swap as well.
			optionsLogoTransform.localPosition = new Vector3(Mathfx.EaseInQuad(optionsLogoInPosition.x, optionsLogoOutPosition.x, i), Mathfx.EaseInQuad(optionsLogoInPosition.y, optionsLogoOutPosition.y, i), Mathfx.EaseInQuad(optionsLogoInPosition.z, optionsLogoOutPosition.z, i));
			musicTransform.localPosition       = new Vector3(Mathfx.EaseInQuad(musicInPosition.x, musicOutPosition.x, i), Mathfx.EaseInQuad(musicInPosition.y, musicOutPosition.y, i), Mathfx.EaseInQuad(musicInPosition.z, musicOutPosition.z, i));
			soundTransform.localPosition       = new Vector3(Mathfx.EaseInQuad(soundInPosition.x, soundOutPosition.x, i), Mathfx.EaseInQuad(soundInPosition.y, soundOutPosition.y, i), Mathfx.EaseInQuad(soundInPosition.z, soundOutPosition.z, i));
			difficultyTransform.localPosition  = new Vector3(Mathfx.EaseInQuad(difficultyInPosition.x, difficultyOutPosition.x, i), Mathfx.EaseInQuad(difficultyInPosition.y, difficultyOutPosition.y, i), Mathfx.EaseInQuad(difficultyInPosition.z, difficultyOutPosition.z, i));
			graphicsTransform.localPosition    = new Vector3(Mathfx.EaseInQuad(graphicsInPosition.x, graphicsOutPosition.x, i), Mathfx.EaseInQuad(graphicsInPosition.y, graphicsOutPosition.y, i), Mathfx.EaseInQuad(graphicsInPosition.z, graphicsOutPosition.z, i));
			controlsTransform.localPosition    = new Vector3(Mathfx.EaseInQuad(controlsInPosition.x, controlsOutPosition.x, i), Mathfx.EaseInQuad(controlsInPosition.y, controlsOutPosition.y, i), Mathfx.EaseInQuad(controlsInPosition.z, controlsOutPosition.z, i));
			languageTransform.localPosition    = new Vector3(Mathfx.EaseInQuad(languageInPosition.x, languageOutPosition.x, i), Mathfx.EaseInQuad(languageInPosition.y, languageOutPosition.y, i), Mathfx.EaseInQuad(languageInPosition.z, languageOutPosition.z, i));
			backOptionsTransform.localPosition = new Vector3(Mathfx.EaseInQuad(backOptionsInPosition.x, backOptionsOutPosition.x, i), Mathfx.EaseInQuad(backOptionsInPosition.y, backOptionsOutPosition.y, i), Mathfx.EaseInQuad(backOptionsInPosition.z, backOptionsOutPosition.z, i));
			
			// Alpha falls from 1 toward 0 through the same tempColor copy pattern.
			tempColor                       = optionsLogoMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			optionsLogoMaterial.color       = tempColor;
			
			tempColor                       = optionsLogoOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			optionsLogoOutlineMaterial.color = tempColor;
			
			tempColor                       = musicMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			musicMaterial.color             = tempColor;
			
			tempColor                       = musicOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			musicOutlineMaterial.color      = tempColor;
			
			tempColor                       = soundMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			soundMaterial.color             = tempColor;
			
			tempColor                       = soundOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			soundOutlineMaterial.color      = tempColor;
			
			tempColor                       = difficultyMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			difficultyMaterial.color        = tempColor;
			
			tempColor                       = difficultyOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			difficultyOutlineMaterial.color = tempColor;
			
			tempColor                       = graphicsMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			graphicsMaterial.color          = tempColor;
			
			tempColor                       = graphicsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			graphicsOutlineMaterial.color   = tempColor;
			
			tempColor                       = controlsMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			controlsMaterial.color          = tempColor;
			
			tempColor                       = controlsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			controlsOutlineMaterial.color   = tempColor;
			
			tempColor                       = languageMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			languageMaterial.color          = tempColor;
			
			tempColor                       = languageOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			languageOutlineMaterial.color   = tempColor;
			
			tempColor                       = backOptionsMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			backOptionsMaterial.color       = tempColor;
			
			tempColor                       = backOptionsOutlineMaterial.color;
			tempColor.a                     = Mathfx.EaseOutCubic(1.0f, 0.0f, i);
			backOptionsOutlineMaterial.color = tempColor;
			
			// The step timing is the same as in FadeInOptions.
			yield return new WaitForSeconds(0.01f);
			
			i += Time.deltaTime * 2.5f;
		}
		
		// Exact out positions are set here because the loop stops short of i = 1.
		optionsLogoTransform.localPosition = optionsLogoOutPosition;
		musicTransform.localPosition       = musicOutPosition;
		soundTransform.localPosition       = soundOutPosition;
		difficultyTransform.localPosition  = difficultyOutPosition;
		graphicsTransform.localPosition    = graphicsOutPosition;
		controlsTransform.localPosition    = controlsOutPosition;
		languageTransform.localPosition    = languageOutPosition;
		backOptionsTransform.localPosition = backOptionsOutPosition;
		
		// Alpha is forced to 0 before deactivation, so a later FadeInOptions shows no leftover
		// opacity on its first frame.
		tempColor                       = optionsLogoMaterial.color;
		tempColor.a                     = 0.0f;
		optionsLogoMaterial.color       = tempColor;
			
		tempColor                       = optionsLogoOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		optionsLogoOutlineMaterial.color = tempColor;
		
		tempColor                       = musicMaterial.color;
		tempColor.a                     = 0.0f;
		musicMaterial.color             = tempColor;
		
		tempColor                       = musicOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		musicOutlineMaterial.color      = tempColor;
		
		tempColor                       = soundMaterial.color;
		tempColor.a                     = 0.0f;
		soundMaterial.color             = tempColor;
		
		tempColor                       = soundOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		soundOutlineMaterial.color      = tempColor;
		
		tempColor                       = difficultyMaterial.color;
		tempColor.a                     = 0.0f;
		difficultyMaterial.color        = tempColor;
		
		tempColor                       = difficultyOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		difficultyOutlineMaterial.color = tempColor;
		
		tempColor                       = graphicsMaterial.color;
		tempColor.a                     = 0.0f;
		graphicsMaterial.color          = tempColor;
		
		tempColor                       = graphicsOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		graphicsOutlineMaterial.color   = tempColor;
		
		tempColor                       = controlsMaterial.color;
		tempColor.a                     = 0.0f;
		controlsMaterial.color          = tempColor;
		
		tempColor                       = controlsOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		controlsOutlineMaterial.color   = tempColor;
		
		tempColor                       = languageMaterial.color;
		tempColor.a                     = 0.0f;
		languageMaterial.color          = tempColor;
		
		tempColor                       = languageOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		languageOutlineMaterial.color   = tempColor;
		
		tempColor                       = backOptionsMaterial.color;
		tempColor.a                     = 0.0f;
		backOptionsMaterial.color       = tempColor;
		
		tempColor                       = backOptionsOutlineMaterial.color;
		tempColor.a                     = 0.0f;
		backOptionsOutlineMaterial.color = tempColor;
		
		// Deactivation waits until every item is fully transparent and at its out position.
		optionsLogo.SetActive(false);
		optionsLogoOutline.SetActive(false);
		music.SetActive(false);
		musicOutline.SetActive(false);
		sound.SetActive(false);
		soundOutline.SetActive(false);
		difficulty.SetActive(false);
		difficultyOutline.SetActive(false);
		graphics.SetActive(false);
		graphicsOutline.SetActive(false);
		controls.SetActive(false);
		controlsOutline.SetActive(false);
		language.SetActive(false);
		languageOutline.SetActive(false);
		backOptions.SetActive(false);
		backOptionsOutline.SetActive(false);
	}
	
	// Hover method
    // Show hover
    public void ShowHoverInOptions(int instanceID)
	{
		// Change hover transform acording to parameter when passing instance ID
		if(instanceID == musicInstanceID)
		{
			// Only the six setting items have branches. An ID matching none of them, such as the
			// back item's, leaves the target hover fields from the previous call, and the hover is
			// placed there.
			targetHoverPosition = musicTransform.localPosition;
			targetHoverRotation = musicTransform.localRotation;
			targetHoverWidth    = musicWidth;
			targetHoverHeight   = musicHeight;
		}
		else if(instanceID == soundInstanceID)
		{
			targetHoverPosition = soundTransform.localPosition;
			targetHoverRotation = soundTransform.localRotation;
			targetHoverWidth    = soundWidth;
			targetHoverHeight   = soundHeight;
		}
		else if(instanceID == difficultyInstanceID)
		{
			targetHoverPosition = difficultyTransform.localPosition;
			targetHoverRotation = difficultyTransform.localRotation;
			targetHoverWidth    = difficultyWidth;
			targetHoverHeight   = difficultyHeight;
		}
		else if(instanceID == graphicsInstanceID)
		{
			targetHoverPosition = graphicsTransform.localPosition;
			targetHoverRotation = graphicsTransform.localRotation;
			targetHoverWidth    = graphicsWidth;
			targetHoverHeight   = graphicsHeight;
		}
		else if(instanceID == controlsInstanceID)
		{
			targetHoverPosition = controlsTransform.localPosition;
			targetHoverRotation = controlsTransform.localRotation;
			targetHoverWidth    = controlsWidth;
			targetHoverHeight   = controlsHeight;
		}
		else if(instanceID == languageInstanceID)
		{
			targetHoverPosition = languageTransform.localPosition;
			targetHoverRotation = languageTransform.localRotation;
			targetHoverWidth    = languageWidth;
			targetHoverHeight   = languageHeight;
		}
		
		// The fixed x offset here and the added HOVER_OFFSET_WIDTH below match what
		// MoveHoverInOptions applies, so a hover placed here and one tweened there line up.
		hoverRightTransform.localPosition = targetHoverPosition + new Vector3(-0.0725f, 0.0f, 0.0f);
		hoverRightTransform.localRotation = targetHoverRotation;
		// Scale x is the item's width plus the offset, y is the item's height, and z is reset to
		// 1.
		hoverRightTransform.localScale    = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, 1.0f);
		
		// Active hover
        hoverRight.SetActive(true);
    }
    
    // Move hover
    public IEnumerator MoveHoverInOptions(int instanceID)
	{
        // The start transform is captured once, so the tween begins from wherever the hover is
        // now, even partway through an earlier move.
        tempHoverPosition = hoverRightTransform.localPosition;
		tempHoverRotation = hoverRightTransform.localRotation;
		tempHoverScale    = hoverRightTransform.localScale;

		// Change hover transform acording to parameter when passing instance ID
		if(instanceID == musicInstanceID)
		{
			targetHoverPosition = musicTransform.localPosition;
			targetHoverRotation = musicTransform.localRotation;
			targetHoverWidth    = musicWidth;
			targetHoverHeight   = musicHeight;
		}
		else if(instanceID == soundInstanceID)
		{
			targetHoverPosition = soundTransform.localPosition;
			targetHoverRotation = soundTransform.localRotation;
			targetHoverWidth    = soundWidth;
			targetHoverHeight   = soundHeight;
		}
		else if(instanceID == difficultyInstanceID)
		{
			targetHoverPosition = difficultyTransform.localPosition;
			targetHoverRotation = difficultyTransform.localRotation;
			targetHoverWidth    = difficultyWidth;
			targetHoverHeight   = difficultyHeight;
		}
		else if(instanceID == graphicsInstanceID)
		{
			targetHoverPosition = graphicsTransform.localPosition;
			targetHoverRotation = graphicsTransform.localRotation;
			targetHoverWidth    = graphicsWidth;
			targetHoverHeight   = graphicsHeight;
		}
		else if(instanceID == controlsInstanceID)
		{
			targetHoverPosition = controlsTransform.localPosition;
			targetHoverRotation = controlsTransform.localRotation;
			targetHoverWidth    = controlsWidth;
			targetHoverHeight   = controlsHeight;
		}
		else if(instanceID == languageInstanceID)
		{
			targetHoverPosition = languageTransform.localPosition;
			targetHoverRotation = languageTransform.localRotation;
			targetHoverWidth    = languageWidth;
			targetHoverHeight   = languageHeight;
		}
		
		// The offset and widening are applied after the branch. The loop and the final assignment
		// then both aim at the same padded target.
		targetHoverPosition = targetHoverPosition + new Vector3(-0.0725f, 0.0f, 0.0f);
		targetHoverWidth    = targetHoverWidth + HOVER_OFFSET_WIDTH;
		
		// Using for loop to make cool move, while height decrease
		for(float i = 0.0f; i < 1.0f;)
		{
			// Position eases with EaseOutCubic, rotation uses Quaternion.Slerp linear in i, and
			// width uses EaseOutBack. Height jumps straight to the target height.
			hoverRightTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, i), Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, i), Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, i));
			hoverRightTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, i);
			hoverRightTransform.localScale    = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, i), targetHoverHeight, hoverRightTransform.localScale.z);
			
			yield return new WaitForSeconds(0.01f);
			
			// At a rate of 20 the move lasts about 0.05 s when each wait spans one frame, far
			// quicker than the fades.
			i += Time.deltaTime * 20.0f;
		}
		
		// The final transform is set exactly because the loop's last step used an i below 1. The z
		// scale is taken from the starting scale, not reset to 1.
		hoverRightTransform.localPosition = targetHoverPosition;
		hoverRightTransform.localRotation = targetHoverRotation;
		hoverRightTransform.localScale    = new Vector3(targetHoverWidth, targetHoverHeight, tempHoverScale.z);
	}
}
