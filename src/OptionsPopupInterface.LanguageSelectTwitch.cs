/*
 * Plays the press feedback for a language button in the options popup. It works in three phases on
 * the chosen language's transform and on all twelve language labels. First the button grows from
 * textButtonScale toward textButtonPressedScale with an ease-out cubic curve. Then every label is
 * recoloured so only the chosen one is white. Last, the button shrinks back with an ease-in quad
 * curve and is snapped to textButtonScale. The method is an iterator, so it only runs when a
 * MonoBehaviour starts it as a coroutine. Its Language argument picks which of the per-language
 * transform and text mesh fields it touches.
 */
using System.Collections;
using UnityEngine;

public partial class OptionsPopupInterface : MonoBehaviour 
{
	#region ANIMATIONS
	/// <summary>
	/// Coroutine for one press of a language button. Each phase uses the same else-if chain over
	/// the twelve Language values, so one call changes at most one transform. If the value matches
	/// none of the twelve, both loops still run their full length but change nothing. In that case
	/// no label colour or scale is written.
	/// </summary>
	public IEnumerator TwitchLanguageSelect(Language language)
	{
		// Grow phase. i is animation progress and runs from 0 up to, but not including, 1. The
		// body runs before i is advanced, so the first step always uses i = 0. The loop ends as
		// soon as i reaches 1, so no step is drawn at exactly 1. At 60 fps, i goes 0, 0.208,
		// 0.417, 0.625, 0.833 and then 1.04 ends the loop. The last grown scale is therefore the
		// eased value at i = 0.833, not textButtonPressedScale itself.
		for (float i = 0f; i < 1f;)
		{
			// Only the branch matching the chosen language runs. It sets a uniform scale, since
			// Vector3.one is multiplied by one eased float, so x, y and z always stay equal. The
			// arguments are (start, end, progress), going from the resting scale to the pressed
			// scale.
			if(language == Language.ENGLISH)
				languageEnglishTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.GERMAN)
				languageGermanTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.DUTCH)
				languageDutchTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.FRENCH)
				languageFrenchTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.ITALIAN)
				languageItalianTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.SPANISH)
				languageSpanishTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.BRAZILIAN_PORTUGUESE)
				languageBrazilianPortugueseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.RUSSIAN)
				languageRussianTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.JAPANESE)
				languageJapaneseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.KOREAN)
				languageKoreanTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.SIMPLIFIED_CHINESE)
				languageSimplifiedChineseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			else if(language == Language.TRADITIONAL_CHINESE)
				languageTraditionalChineseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
			
			// Waits at least 0.01 s of scaled game time, and never less than one frame. Both this
			// wait and Time.deltaTime below follow Time.timeScale. With a time scale of 0, the
			// coroutine stays in this loop and the button holds its current size.
			yield return new WaitForSeconds(0.01f);
			// Progress grows by 12.5 times the last frame's delta time, so 1 s of frame time would
			// cover the range 12.5 times. That makes the nominal length of each phase 1 / 12.5 =
			// 0.08 s. This holds only when each wait lasts exactly one frame, because deltaTime
			// counts just the frame the coroutine resumes on. At 200 fps a 0.01 s wait spans about
			// two 0.005 s frames. Each step then adds 0.0625, so the phase takes about 16 steps,
			// roughly 0.16 s.
			i += Time.deltaTime * 12.5f;
		}
		
		// Recolouring runs once, between the grow and shrink phases, so the highlight switches
		// while the button is at its largest. Each branch writes all twelve labels, not only the
		// chosen one and the previous one. The result therefore does not depend on which label was
		// white before.
		if(language == Language.ENGLISH)
		{
			// The chosen label is set to opaque white.
			languageEnglishTextMesh.color = Color.white;
			// The three-argument Color constructor sets alpha to 1, so unselected labels are a
			// fully opaque mid grey (0.5, 0.5, 0.5), not faded.
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.GERMAN)
		{
			// Same twelve writes as the English branch; only the white entry moves to German.
			// Adding a language means adding a label line to every branch as well as a new branch.
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = Color.white;
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.DUTCH)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Dutch is the white entry here; every other label, including English and German, is
			// greyed.
			languageDutchTextMesh.color = Color.white;
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.FRENCH)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = Color.white;
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.ITALIAN)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Italian selected; the order of the twelve writes is the same in every branch. Order
			// does not matter here because each label is written once.
			languageItalianTextMesh.color = Color.white;
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.SPANISH)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = Color.white;
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.BRAZILIAN_PORTUGUESE)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Brazilian Portuguese selected; this label is white and the other eleven are grey.
			languageBrazilianPortugueseTextMesh.color = Color.white;
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.RUSSIAN)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = Color.white;
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.JAPANESE)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Japanese selected; this label is white and the other eleven are grey.
			languageJapaneseTextMesh.color = Color.white;
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.KOREAN)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = Color.white;
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.SIMPLIFIED_CHINESE)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Simplified Chinese selected; it has its own label, separate from the Traditional
			// Chinese one.
			languageSimplifiedChineseTextMesh.color = Color.white;
			languageTraditionalChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
		}
		else if(language == Language.TRADITIONAL_CHINESE)
		{
			languageEnglishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageGermanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageDutchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageFrenchTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageItalianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSpanishTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageBrazilianPortugueseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageRussianTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageJapaneseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageKoreanTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			languageSimplifiedChineseTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
			// Last branch. If the language matches none of these twelve, no label colour is
			// touched and the previous highlight stays.
			languageTraditionalChineseTextMesh.color = Color.white;
		}
		
		// Shrink phase, a separate loop with its own i starting at 0. The arguments are swapped,
		// going from textButtonPressedScale back to textButtonScale. The curve switches to
		// EaseInQuad, so the shrink starts slowly, while the grow eased out.
		for (float i = 0f; i < 1f;)
		{
			// Uses the same chain as the grow phase, so it scales the same transform back. Its
			// first step, at i = 0, takes textButtonPressedScale as the start value. The grow
			// loop's final i below 1 is not carried over.
			if(language == Language.ENGLISH)
				languageEnglishTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.GERMAN)
				languageGermanTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.DUTCH)
				languageDutchTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.FRENCH)
				languageFrenchTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.ITALIAN)
				languageItalianTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.SPANISH)
				languageSpanishTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.BRAZILIAN_PORTUGUESE)
				languageBrazilianPortugueseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.RUSSIAN)
				languageRussianTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.JAPANESE)
				languageJapaneseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.KOREAN)
				languageKoreanTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.SIMPLIFIED_CHINESE)
				languageSimplifiedChineseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			else if(language == Language.TRADITIONAL_CHINESE)
				languageTraditionalChineseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
			
			// Same wait as the grow phase, so this phase also relies on unpaused scaled time to
			// finish.
			yield return new WaitForSeconds(0.01f);
			// Same 12.5 rate as the grow loop, so both phases take about the same time at a steady
			// frame rate.
			i += Time.deltaTime * 12.5f;
		}
		
		// The shrink loop also exits without drawing i = 1, leaving the last eased value short of
		// the resting size. This block sets the chosen transform to exactly Vector3.one times
		// textButtonScale. That way repeated presses always start from the same scale.
		if(language == Language.ENGLISH)
			languageEnglishTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.GERMAN)
			languageGermanTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.DUTCH)
			languageDutchTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.FRENCH)
			languageFrenchTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.ITALIAN)
			languageItalianTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.SPANISH)
			languageSpanishTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.BRAZILIAN_PORTUGUESE)
			languageBrazilianPortugueseTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.RUSSIAN)
			languageRussianTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.JAPANESE)
			languageJapaneseTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.KOREAN)
			languageKoreanTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.SIMPLIFIED_CHINESE)
			languageSimplifiedChineseTransform.localScale = Vector3.one * textButtonScale;
		else if(language == Language.TRADITIONAL_CHINESE)
			languageTraditionalChineseTransform.localScale = Vector3.one * textButtonScale;
	}
	#endregion
}
