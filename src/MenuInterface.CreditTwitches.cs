/*
 * Coroutines that give credits-screen buttons and logos a brief press pulse. Each routine eases
 * its transform's local scale from a rest value to a smaller pressed value, eases it back, then
 * sets the rest value exactly. Progress advances by Time.deltaTime * 12.5 per step, and each step
 * waits at least one frame. The three link buttons share creditsButtonScale and
 * creditsButtonPressedScale, while the logos and back button use fixed literal scales.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine.UI;
using SmartLocalization; 

public partial class MenuInterface {

    /// <summary>
    /// Shrink phase then restore phase, each one a separate pass of i over 0 to 1. At a steady 60
    /// fps each step adds about 0.208, so i runs 0, 0.21, 0.42, 0.62, 0.83, giving five steps or
    /// roughly 0.08 s per phase.
    /// </summary>
    public IEnumerator TwitchFollowUs()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            // EaseOutCubic moves quickly at first and slows near the pressed scale. Easing back
            // uses EaseInQuad, which starts slowly.
            followUsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(creditsButtonScale, creditsButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            followUsTransform.localScale = Vector3.one * Mathfx.EaseInQuad(creditsButtonPressedScale, creditsButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        // The loop exits before i reaches 1, so the last eased value falls short of rest scale.
        // This assignment snaps it back exactly.
        followUsTransform.localScale = Vector3.one * creditsButtonScale;
    }

    /// <summary>
    /// Same pulse as the follow-us routine, applied to likeUsTransform.
    /// </summary>
    public IEnumerator TwitchLikeUs()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            likeUsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(creditsButtonScale, creditsButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            likeUsTransform.localScale = Vector3.one * Mathfx.EaseInQuad(creditsButtonPressedScale, creditsButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        likeUsTransform.localScale = Vector3.one * creditsButtonScale;
    }

    /// <summary>
    /// Same pulse, applied to mailUsTransform.
    /// </summary>
    public IEnumerator TwitchMailUs()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            mailUsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(creditsButtonScale, creditsButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            mailUsTransform.localScale = Vector3.one * Mathfx.EaseInQuad(creditsButtonPressedScale, creditsButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        mailUsTransform.localScale = Vector3.one * creditsButtonScale;
    }

    /// <summary>
    /// Uses fixed rest and pressed scales of 0.0225 and 0.021 rather than the shared credits
    /// fields.
    /// </summary>
    public IEnumerator TwitchIxnoRexLogo()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            ixnoRexMusicTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.0225f, 0.021f, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            ixnoRexMusicTransform.localScale = Vector3.one * Mathfx.EaseInQuad(0.021f, 0.0225f, i);

            yield return new WaitForSeconds(0.01f);
        }

        ixnoRexMusicTransform.localScale = Vector3.one * 0.0225f;
    }

    public IEnumerator TwitchTalsazoLogoSmall()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            // Scales x and y independently, 0.35 to 0.335 and 1.4 to 1.34, both about 4.3% down,
            // so the logo keeps its aspect ratio. Z stays at 1.
            talsazoLogoSmallTransform.localScale = new Vector3(Mathfx.EaseOutCubic(0.35f, 0.335f, i), Mathfx.EaseOutCubic(1.4f, 1.34f, i), 1f);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            talsazoLogoSmallTransform.localScale = new Vector3(Mathfx.EaseInQuad(0.335f, 0.35f, i), Mathfx.EaseInQuad(1.34f, 1.4f, i), 1f);

            yield return new WaitForSeconds(0.01f);
        }

        // Restores the non-uniform rest scale.
        talsazoLogoSmallTransform.localScale = new Vector3(0.35f, 1.4f, 1f);
    }

    /// <summary>
    /// Pulses the back button between fixed scales of 0.02 and 0.0175.
    /// </summary>
    public IEnumerator TwitchBackCredits()
    {
        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            backCreditsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.02f, 0.0175f, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0f; i < 1f; i += Time.deltaTime * 12.5f)
        {
            backCreditsTransform.localScale = Vector3.one * Mathfx.EaseInQuad(0.0175f, 0.02f, i);

            yield return new WaitForSeconds(0.01f);
        }

        backCreditsTransform.localScale = Vector3.one * 0.02f;
    }

}
