/*
 * Animates the options menu: a language popup fades in and out, and a set of coroutines plays a
 * short press pulse when an option is chosen. The fade steps the alpha of each entry's material
 * over about 1/2.5 s. Each pulse scales the pressed item from its resting scale to its pressed
 * scale and back, and between the two phases it colours the chosen option white and its
 * alternatives grey. Every method except IsPopupCreated returns an IEnumerator, so it does nothing
 * until run with StartCoroutine. The methods share the tempColor scratch value, the isPopupCreated
 * flag and the scale fields.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public partial class OptionsPopupInterface
{

    /// <summary>
    /// Coroutine that shows the popup. It first activates the objects and highlights the current
    /// language, then fades every material's alpha from 0 to 1, and at the end sets the alpha to
    /// exactly 1.
    /// </summary>
    public IEnumerator ShowLanguagePopup()
    {
        // Set before the fade starts, so IsPopupCreated already reports true while the popup is
        // still fading in.
        isPopupCreated = true;
        // Activation has to come before the fade loop; alpha changes on inactive objects would not
        // be drawn, so the fade could not be seen.
        languageTitle.SetActive(true);
        languageEnglish.SetActive(true);
        languageGerman.SetActive(true);
        languageDutch.SetActive(true);
        languageFrench.SetActive(true);
        languageItalian.SetActive(true);
        languageSpanish.SetActive(true);
        languageBrazilianPortuguese.SetActive(true);
        languageRussian.SetActive(true);
        languageJapanese.SetActive(true);
        languageKorean.SetActive(true);
        languageSimplifiedChinese.SetActive(true);
        languageTraditionalChinese.SetActive(true);
        // Only the entry that matches the stored language is set to white. This method leaves the
        // other entries' text colours as they are. If the language matches none of the twelve
        // branches, no entry is highlighted.
        if (PlayerState.Instance.language == Language.ENGLISH)
        {
            languageEnglishTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.GERMAN)
        {
            languageGermanTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.DUTCH)
        {
            languageDutchTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.FRENCH)
        {
            languageFrenchTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.ITALIAN)
        {
            languageItalianTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.SPANISH)
        {
            languageSpanishTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.BRAZILIAN_PORTUGUESE)
        {
            languageBrazilianPortugueseTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.RUSSIAN)
        {
            languageRussianTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.JAPANESE)
        {
            languageJapaneseTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.KOREAN)
        {
            languageKoreanTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.SIMPLIFIED_CHINESE)
        {
            languageSimplifiedChineseTextMesh.color = Color.white;
        }
        else if (PlayerState.Instance.language == Language.TRADITIONAL_CHINESE)
        {
            languageTraditionalChineseTextMesh.color = Color.white;
        }
        // i counts up from 0 by Time.deltaTime * 2.5 per step, so the fade takes about 0.4 s when
        // each wait lasts about one frame. At 60 fps a step adds about 0.042, which gives about 24
        // steps.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f)
        {
            // Material.color returns a Color struct by value, so the alpha is changed on the copy
            // in tempColor and then written back. Setting .a directly on the property would not
            // compile.
            tempColor = languageTitleMaterial.color;
            // With i at 0 the first step writes alpha 0, so the fade starts from transparent
            // whatever alpha the material held before. Each later step writes the interpolated
            // value for the current i.
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageTitleMaterial.color = tempColor;
            tempColor = languageEnglishMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageEnglishMaterial.color = tempColor;
            tempColor = languageGermanMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageGermanMaterial.color = tempColor;
            tempColor = languageDutchMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageDutchMaterial.color = tempColor;
            tempColor = languageFrenchMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageFrenchMaterial.color = tempColor;
            tempColor = languageItalianMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageItalianMaterial.color = tempColor;
            tempColor = languageSpanishMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageSpanishMaterial.color = tempColor;
            tempColor = languageBrazilianPortugueseMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageBrazilianPortugueseMaterial.color = tempColor;
            tempColor = languageRussianMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageRussianMaterial.color = tempColor;
            tempColor = languageJapaneseMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageJapaneseMaterial.color = tempColor;
            tempColor = languageKoreanMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageKoreanMaterial.color = tempColor;
            tempColor = languageSimplifiedChineseMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageSimplifiedChineseMaterial.color = tempColor;
            tempColor = languageTraditionalChineseMaterial.color;
            tempColor.a = Mathfx.Linear(0f, 1f, i);
            languageTraditionalChineseMaterial.color = tempColor;
            // Pauses at least 0.01 s before the next step. The increment on the next pass uses the
            // deltaTime of the most recent frame, not the time actually waited.
            yield return new WaitForSeconds(0.01f);
        }
        // The loop ends at its last i below 1, for example 0.96, so alpha would stop short of
        // full. These assignments set every material to exactly 1.
        tempColor = languageTitleMaterial.color;
        tempColor.a = 1f;
        languageTitleMaterial.color = tempColor;
        tempColor = languageEnglishMaterial.color;
        tempColor.a = 1f;
        languageEnglishMaterial.color = tempColor;
        tempColor = languageGermanMaterial.color;
        tempColor.a = 1f;
        languageGermanMaterial.color = tempColor;
        tempColor = languageDutchMaterial.color;
        tempColor.a = 1f;
        languageDutchMaterial.color = tempColor;
        tempColor = languageFrenchMaterial.color;
        tempColor.a = 1f;
        languageFrenchMaterial.color = tempColor;
        tempColor = languageItalianMaterial.color;
        tempColor.a = 1f;
        languageItalianMaterial.color = tempColor;
        tempColor = languageSpanishMaterial.color;
        tempColor.a = 1f;
        languageSpanishMaterial.color = tempColor;
        tempColor = languageBrazilianPortugueseMaterial.color;
        tempColor.a = 1f;
        languageBrazilianPortugueseMaterial.color = tempColor;
        tempColor = languageRussianMaterial.color;
        tempColor.a = 1f;
        languageRussianMaterial.color = tempColor;
        tempColor = languageJapaneseMaterial.color;
        tempColor.a = 1f;
        languageJapaneseMaterial.color = tempColor;
        tempColor = languageKoreanMaterial.color;
        tempColor.a = 1f;
        languageKoreanMaterial.color = tempColor;
        tempColor = languageSimplifiedChineseMaterial.color;
        tempColor.a = 1f;
        languageSimplifiedChineseMaterial.color = tempColor;
        tempColor = languageTraditionalChineseMaterial.color;
        tempColor.a = 1f;
        languageTraditionalChineseMaterial.color = tempColor;
    }

    /// <summary>
    /// Coroutine that hides the popup, the mirror of ShowLanguagePopup. It fades the alpha from 1
    /// to 0 at the same 2.5 rate, forces 0, then deactivates the objects and clears the flag.
    /// </summary>
    public IEnumerator HideLanguagePopup()
    {
        // The first step writes alpha 1 whatever the current alpha is. Starting this before a show
        // fade has finished can therefore make the entries jump to full opacity.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 2.5f)
        {
            tempColor = languageTitleMaterial.color;
            // The interpolation runs from 1 down to 0 as i grows, so at i = 0.5 the alpha is 0.5
            // and at i = 0.9 it is about 0.1.
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageTitleMaterial.color = tempColor;
            tempColor = languageEnglishMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageEnglishMaterial.color = tempColor;
            tempColor = languageGermanMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageGermanMaterial.color = tempColor;
            tempColor = languageDutchMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageDutchMaterial.color = tempColor;
            tempColor = languageFrenchMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageFrenchMaterial.color = tempColor;
            tempColor = languageItalianMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageItalianMaterial.color = tempColor;
            tempColor = languageSpanishMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageSpanishMaterial.color = tempColor;
            tempColor = languageBrazilianPortugueseMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageBrazilianPortugueseMaterial.color = tempColor;
            tempColor = languageRussianMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageRussianMaterial.color = tempColor;
            tempColor = languageJapaneseMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageJapaneseMaterial.color = tempColor;
            tempColor = languageKoreanMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageKoreanMaterial.color = tempColor;
            tempColor = languageSimplifiedChineseMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageSimplifiedChineseMaterial.color = tempColor;
            tempColor = languageTraditionalChineseMaterial.color;
            tempColor.a = Mathfx.Linear(1f, 0f, i);
            languageTraditionalChineseMaterial.color = tempColor;
            yield return new WaitForSeconds(0.01f);
        }
        // The last loop step leaves a small leftover alpha, since i stays below 1. This forces
        // every material to exactly 0 before the objects are turned off.
        tempColor = languageTitleMaterial.color;
        tempColor.a = 0f;
        languageTitleMaterial.color = tempColor;
        tempColor = languageEnglishMaterial.color;
        tempColor.a = 0f;
        languageEnglishMaterial.color = tempColor;
        tempColor = languageGermanMaterial.color;
        tempColor.a = 0f;
        languageGermanMaterial.color = tempColor;
        tempColor = languageDutchMaterial.color;
        tempColor.a = 0f;
        languageDutchMaterial.color = tempColor;
        tempColor = languageFrenchMaterial.color;
        tempColor.a = 0f;
        languageFrenchMaterial.color = tempColor;
        tempColor = languageItalianMaterial.color;
        tempColor.a = 0f;
        languageItalianMaterial.color = tempColor;
        tempColor = languageSpanishMaterial.color;
        tempColor.a = 0f;
        languageSpanishMaterial.color = tempColor;
        tempColor = languageBrazilianPortugueseMaterial.color;
        tempColor.a = 0f;
        languageBrazilianPortugueseMaterial.color = tempColor;
        tempColor = languageRussianMaterial.color;
        tempColor.a = 0f;
        languageRussianMaterial.color = tempColor;
        tempColor = languageJapaneseMaterial.color;
        tempColor.a = 0f;
        languageJapaneseMaterial.color = tempColor;
        tempColor = languageKoreanMaterial.color;
        tempColor.a = 0f;
        languageKoreanMaterial.color = tempColor;
        tempColor = languageSimplifiedChineseMaterial.color;
        tempColor.a = 0f;
        languageSimplifiedChineseMaterial.color = tempColor;
        tempColor = languageTraditionalChineseMaterial.color;
        tempColor.a = 0f;
        languageTraditionalChineseMaterial.color = tempColor;
        // Deactivation comes only after the alpha reaches 0. Doing it earlier would cut the
        // fade-out off.
        languageTitle.SetActive(false);
        languageEnglish.SetActive(false);
        languageGerman.SetActive(false);
        languageDutch.SetActive(false);
        languageFrench.SetActive(false);
        languageItalian.SetActive(false);
        languageSpanish.SetActive(false);
        languageBrazilianPortuguese.SetActive(false);
        languageRussian.SetActive(false);
        languageJapanese.SetActive(false);
        languageKorean.SetActive(false);
        languageSimplifiedChinese.SetActive(false);
        languageTraditionalChinese.SetActive(false);
        // Cleared only at the very end, so IsPopupCreated stays true for the whole fade-out.
        isPopupCreated = false;
    }
    
    /// <summary>
    /// Returns true from the start of ShowLanguagePopup until HideLanguagePopup has finished,
    /// including both fades. Use it to tell whether the popup is shown or animating.
    /// </summary>
    public bool IsPopupCreated()
    {
        return isPopupCreated;
    }
    
    //Sound Options
    public IEnumerator TwitchMusicSelect(bool isMusicOn)
    {
        // Press phase: only the transform of the chosen option grows, with an ease-out cubic, from
        // textButtonScale to textButtonPressedScale. At rate 12.5 this lasts about 1/12.5 = 0.08
        // s, which is about five steps at 60 fps.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isMusicOn)
            {
                musicOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else
            {
                musicOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // The colours change at the peak of the pulse, between press and release. The chosen
        // option becomes white and the other becomes mid grey.
        if (isMusicOn)
        {
            musicOnTextMesh.color = Color.white;
            // The three-argument Color constructor sets alpha to 1, so the unselected label stays
            // fully opaque at half brightness.
            musicOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            musicOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            musicOffTextMesh.color = Color.white;
        }
        // Release phase: an ease-in quad back from the pressed scale to the resting scale, at the
        // same 12.5 rate.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isMusicOn)
            {
                musicOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else
            {
                musicOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the exact resting scale, because the release loop stops with i just under 1 and
        // would leave a slightly enlarged button.
        if (isMusicOn)
        {
            musicOnTransform.localScale = Vector3.one * textButtonScale;
        }
        else
        {
            musicOffTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    /// <summary>
    /// Same pulse as TwitchMusicSelect, applied to the on and off labels for sound. The chosen
    /// label pulses, then it becomes white and the other becomes grey.
    /// </summary>
    public IEnumerator TwitchSoundSelect(bool isSoundOn)
    {
        // Only the transform that matches isSoundOn is scaled. The opposite label keeps whatever
        // scale it already has.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isSoundOn)
            {
                soundOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else
            {
                soundOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // The colours are swapped between the two scale phases, so the highlight moves at the
        // pressed peak.
        if (isSoundOn)
        {
            soundOnTextMesh.color = Color.white;
            soundOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            soundOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            soundOffTextMesh.color = Color.white;
        }
        // Returns the pulsed label from textButtonPressedScale to textButtonScale with an ease-in
        // quad.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isSoundOn)
            {
                soundOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else
            {
                soundOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Snaps the scale to exactly textButtonScale to remove what the final loop step leaves
        // over.
        if (isSoundOn)
        {
            soundOnTransform.localScale = Vector3.one * textButtonScale;
        }
        else
        {
            soundOffTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    //Gameplay Options
    public IEnumerator TwitchDifficultySelect(Difficulty difficulty)
    {
        // If the value matches none of EASY, NORMAL or HARD, the loops still run and yield for
        // their full time but change nothing.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (difficulty == Difficulty.EASY)
            {
                difficultyEasyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else if (difficulty == Difficulty.NORMAL)
            {
                difficultyNormalTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else if (difficulty == Difficulty.HARD)
            {
                difficultyHardTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Exactly one of the three labels becomes white in each branch, and the other two are set
        // to grey (0.5, 0.5, 0.5) with full alpha.
        if (difficulty == Difficulty.EASY)
        {
            difficultyEasyTextMesh.color = Color.white;
            difficultyNormalTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            difficultyHardTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (difficulty == Difficulty.NORMAL)
        {
            difficultyEasyTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            difficultyNormalTextMesh.color = Color.white;
            difficultyHardTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (difficulty == Difficulty.HARD)
        {
            difficultyEasyTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            difficultyNormalTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            difficultyHardTextMesh.color = Color.white;
        }
        // The release loop repeats the same branch test on each step, so only the label that was
        // pressed is scaled back.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (difficulty == Difficulty.EASY)
            {
                difficultyEasyTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else if (difficulty == Difficulty.NORMAL)
            {
                difficultyNormalTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else if (difficulty == Difficulty.HARD)
            {
                difficultyHardTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the pressed label to its exact resting scale after the release loop.
        if (difficulty == Difficulty.EASY)
        {
            difficultyEasyTransform.localScale = Vector3.one * textButtonScale;
        }
        else if (difficulty == Difficulty.NORMAL)
        {
            difficultyNormalTransform.localScale = Vector3.one * textButtonScale;
        }
        else if (difficulty == Difficulty.HARD)
        {
            difficultyHardTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    //Graphics Options
    public IEnumerator TwitchGraphicsDisplayResolutionSelect(bool isNext, int index)
    {
        // The label uses the text scales and the arrow uses its own arrowButtonScale and
        // arrowButtonPressedScale, but both share the same i, so they peak together.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            graphicsDisplayResolutionTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            // isNext picks the right arrow, otherwise the left arrow. The arrow that was not
            // pressed is not scaled.
            if (isNext)
            {
                graphicsArrowRightTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(arrowButtonScale, arrowButtonPressedScale, i);
            }
            else
            {
                graphicsArrowLeftTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(arrowButtonScale, arrowButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // index must be a valid position in supportedResolution or the indexer throws, since no
        // range check is made here. For example, an entry of 1920 by 1080 shows as "1920 x 1080".
        graphicsDisplayResolutionTextMesh.text = GraphicsState.Instance.supportedResolution[index].width + " x " + GraphicsState.Instance.supportedResolution[index].height;
        // The release phase brings the label and the pressed arrow back to their resting scales
        // together.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            graphicsDisplayResolutionTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            if (isNext)
            {
                graphicsArrowRightTransform.localScale = Vector3.one * Mathfx.EaseInQuad(arrowButtonPressedScale, arrowButtonScale, i);
            }
            else
            {
                graphicsArrowLeftTransform.localScale = Vector3.one * Mathfx.EaseInQuad(arrowButtonPressedScale, arrowButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the exact resting scales for the label and the chosen arrow before the label is
        // measured below.
        graphicsDisplayResolutionTransform.localScale = Vector3.one * textButtonScale;
        if (isNext)
        {
            graphicsArrowRightTransform.localScale = Vector3.one * arrowButtonScale;
        }
        else
        {
            graphicsArrowLeftTransform.localScale = Vector3.one * arrowButtonScale;
        }
        // The measurement comes after the scale reset on purpose: renderer bounds reflect the
        // current transform, so measuring earlier would include the leftover pulse scale.
        Bounds tempBounds = graphicsDisplayResolution.GetComponent<Renderer>().bounds;
        // The width is the span of the world-space bounding box on x. For example, min.x -1.2 and
        // max.x 1.3 give 2.5.
        targetHoverWidth = Mathf.Abs(tempBounds.max.x - tempBounds.min.x);
        targetHoverHeight = Mathf.Abs(tempBounds.max.y - tempBounds.min.y);
        // Only the width is padded, by HOVER_OFFSET_WIDTH. The height is used as measured, and the
        // z scale of the hover object is kept.
        hoverCenterTransform.localScale = new Vector3(targetHoverWidth + HOVER_OFFSET_WIDTH, targetHoverHeight, hoverCenterTransform.localScale.z);
    }

    /// <summary>
    /// Press pulse for the full-screen and windowed labels. The chosen one pulses and ends up
    /// white, and the other ends up grey.
    /// </summary>
    public IEnumerator TwitchGraphicsDisplayWindowSelect(bool isFullScreen)
    {
        // isFullScreen picks which transform pulses. The other label's scale is left alone
        // throughout.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isFullScreen)
            {
                graphicsDisplayFullScreenTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else
            {
                graphicsDisplayWindowedTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // The highlight switches between the two scale phases, while the pressed label is at its
        // largest.
        if (isFullScreen)
        {
            graphicsDisplayFullScreenTextMesh.color = Color.white;
            graphicsDisplayWindowedTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            graphicsDisplayFullScreenTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsDisplayWindowedTextMesh.color = Color.white;
        }
        // The release loop eases the same label back with an ease-in quad at rate 12.5.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isFullScreen)
            {
                graphicsDisplayFullScreenTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else
            {
                graphicsDisplayWindowedTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Forces the exact resting scale, since the loop exits with i below 1.
        if (isFullScreen)
        {
            graphicsDisplayFullScreenTransform.localScale = Vector3.one * textButtonScale;
        }
        else
        {
            graphicsDisplayWindowedTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    /// <summary>
    /// Bloom on/off press pulse. It has the same two phases as the other two-choice toggles, with
    /// the recolour in between.
    /// </summary>
    public IEnumerator TwitchGraphicsBloomSelect(bool isBloomOn)
    {
        // Only the label that matches isBloomOn grows, to textButtonPressedScale, over about 0.08
        // s.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isBloomOn)
            {
                graphicsBloomOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else
            {
                graphicsBloomOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Chosen label white, the other grey, applied once at the peak.
        if (isBloomOn)
        {
            graphicsBloomOnTextMesh.color = Color.white;
            graphicsBloomOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            graphicsBloomOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsBloomOffTextMesh.color = Color.white;
        }
        // The pulsed label shrinks back to its resting scale over about the same 0.08 s.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isBloomOn)
            {
                graphicsBloomOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else
            {
                graphicsBloomOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the exact resting scale that the release loop stops just short of.
        if (isBloomOn)
        {
            graphicsBloomOnTransform.localScale = Vector3.one * textButtonScale;
        }
        else
        {
            graphicsBloomOffTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    /// <summary>
    /// Crease shading on/off press pulse. It has the same structure as the bloom and sound toggles.
    /// </summary>
    public IEnumerator TwitchGraphicsCreaseShadingSelect(bool isCreaseShadingOn)
    {
        // The press phase scales only the label chosen by isCreaseShadingOn.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isCreaseShadingOn)
            {
                graphicsCreaseShadingOnTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else
            {
                graphicsCreaseShadingOffTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // The recolour sits between the phases, so the white highlight moves while the label is at
        // its pressed size.
        if (isCreaseShadingOn)
        {
            graphicsCreaseShadingOnTextMesh.color = Color.white;
            graphicsCreaseShadingOffTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            graphicsCreaseShadingOnTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsCreaseShadingOffTextMesh.color = Color.white;
        }
        // Release phase back to textButtonScale.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (isCreaseShadingOn)
            {
                graphicsCreaseShadingOnTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else
            {
                graphicsCreaseShadingOffTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the final scale so the label does not stay slightly enlarged.
        if (isCreaseShadingOn)
        {
            graphicsCreaseShadingOnTransform.localScale = Vector3.one * textButtonScale;
        }
        else
        {
            graphicsCreaseShadingOffTransform.localScale = Vector3.one * textButtonScale;
        }
    }
    
    /// <summary>
    /// Three-way press pulse for shadow resolution, ordered high, medium, low. One label pulses,
    /// and at the peak it becomes white and the other two become grey.
    /// </summary>
    public IEnumerator TwitchGraphicsShadowResolutionSelect(ShadowResolution shadowResolution)
    {
        // A value other than HIGH, MEDIUM or LOW leaves every label unchanged, although the
        // coroutine still runs for its full time.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (shadowResolution == ShadowResolution.HIGH)
            {
                graphicsShadowResolutionHighTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else if (shadowResolution == ShadowResolution.MEDIUM)
            {
                graphicsShadowResolutionMediumTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            else if (shadowResolution == ShadowResolution.LOW)
            {
                graphicsShadowResolutionLowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(textButtonScale, textButtonPressedScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Each branch sets all three colours, so the result does not depend on which label was
        // highlighted before.
        if (shadowResolution == ShadowResolution.HIGH)
        {
            graphicsShadowResolutionHighTextMesh.color = Color.white;
            graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (shadowResolution == ShadowResolution.MEDIUM)
        {
            graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsShadowResolutionMediumTextMesh.color = Color.white;
            graphicsShadowResolutionLowTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (shadowResolution == ShadowResolution.LOW)
        {
            graphicsShadowResolutionHighTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsShadowResolutionMediumTextMesh.color = new Color(0.5f, 0.5f, 0.5f);
            graphicsShadowResolutionLowTextMesh.color = Color.white;
        }
        // The branch is tested again on every release step, so only the pressed label is scaled
        // back.
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            if (shadowResolution == ShadowResolution.HIGH)
            {
                graphicsShadowResolutionHighTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else if (shadowResolution == ShadowResolution.MEDIUM)
            {
                graphicsShadowResolutionMediumTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            else if (shadowResolution == ShadowResolution.LOW)
            {
                graphicsShadowResolutionLowTransform.localScale = Vector3.one * Mathfx.EaseInQuad(textButtonPressedScale, textButtonScale, i);
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Sets the exact resting scale on the pressed label after the release loop.
        if (shadowResolution == ShadowResolution.HIGH)
        {
            graphicsShadowResolutionHighTransform.localScale = Vector3.one * textButtonScale;
        }
        else if (shadowResolution == ShadowResolution.MEDIUM)
        {
            graphicsShadowResolutionMediumTransform.localScale = Vector3.one * textButtonScale;
        }
        else if (shadowResolution == ShadowResolution.LOW)
        {
            graphicsShadowResolutionLowTransform.localScale = Vector3.one * textButtonScale;
        }
    }
}
