/*
 * Shows, hides and pages the menu's gallery screen, and shows the credits screen, using Unity
 * coroutines and a per-drag handler. FadeInGallery and FadeOutGallery switch the gallery objects
 * on or off and tween their positions and alpha in a short loop, then snap to the end state. While
 * the gallery is open, SwipeGallery drags the gallery root with the finger. AlignGallery, run when
 * a drag ends or a one-page step is asked for, glides the root onto a page. The two share
 * isSwipeGoing, currentAlignIndex[2], previousAlignIndex[2] and the swipe start, current and time
 * fields. The page count comes from PlayerState.Instance.galleryCompleted and
 * GallerySetting.Instance.galleryCount.
 */
using UnityEngine;
using System.Collections;
using SmartLocalization;

public partial class MenuInterface
{
    /// <summary>
    /// Coroutine that opens the gallery. It enables the objects first, so they can be seen while
    /// their alpha rises from 0. Only the first galleryCompleted entries of galleryImage and
    /// galleryImageMaterial are touched, so both arrays need at least that many entries.
    /// </summary>
    public System.Collections.IEnumerator FadeInGallery ()
    {
        // The screen stays empty for HOLD_GALLERY_DURATION before anything is switched on.
        yield return new WaitForSeconds (HOLD_GALLERY_DURATION);

        blackLayer.SetActive (true);
        galleryLogo.SetActive (true);

        for (int i = 0; i < PlayerState.Instance.galleryCompleted; i ++)
        {
            galleryImage[i].SetActive (true);
        }

        // The moreGallery object is shown only while some gallery entries are still locked. Every
        // later block that touches moreGallery checks the same condition.
        if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
        {
            moreGallery.SetActive (true);
        }

        // Slot 1 of the swipe arrow arrays, and of their material arrays, is the one the gallery
        // code uses throughout.
        swipeArrowLeft[1].SetActive (true);
        swipeArrowRight[1].SetActive (true);

        backGallery.SetActive (true);

        // Progress i goes from 0 toward 1 by 2.5 times each frame's deltaTime, so the tween covers
        // about 0.4 s of frame time whatever the frame rate. The logo and back button slide in
        // with EaseOutCubic. The black layer, images and arrows fade in linearly, and the logo and
        // back button fade in with EaseInQuad.
        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f)
        {
            galleryLogoTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (galleryLogoOutPosition.x, galleryLogoInPosition.x, i), Mathfx.EaseOutCubic (galleryLogoOutPosition.y, galleryLogoInPosition.y, i), Mathfx.EaseOutCubic (galleryLogoOutPosition.z, galleryLogoInPosition.z, i));
            backGalleryTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (backGalleryOutPosition.x, backGalleryInPosition.x, i), Mathfx.EaseOutCubic (backGalleryOutPosition.y, backGalleryInPosition.y, i), Mathfx.EaseOutCubic (backGalleryOutPosition.z, backGalleryInPosition.z, i));

            // Material.color returns a Color struct by value. So the alpha is changed on the
            // tempColor copy and then written back; changing the copy alone would leave the
            // material untouched.
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear (0, 1, i);
            blackLayerMaterial.color = tempColor;

            tempColor = galleryLogoMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            galleryLogoMaterial.color = tempColor;

            for (int j = 0; j < PlayerState.Instance.galleryCompleted; j++)
            {
                tempColor = galleryImageMaterial[j].color;
                tempColor.a = Mathfx.Linear (0, 1, i);
                galleryImageMaterial[j].color = tempColor;
            }

            if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
            {
                tempColor = moreGalleryMaterial.color;
                tempColor.a = Mathfx.Linear (0, 1, i);
                moreGalleryMaterial.color = tempColor;
            }

            tempColor = swipeArrowLeftMaterial[1].color;
            // The left arrow fades in only when the current page is not the first one; on page 0
            // its alpha stays 0.
            tempColor.a = currentAlignIndex[2] > 0 ? Mathfx.Linear (0, 1, i) : 0;
            swipeArrowLeftMaterial[1].color = tempColor;

            tempColor = swipeArrowRightMaterial[1].color;
            // The highest page index is galleryCompleted while entries are still locked, because
            // the "more" page sits after the images. Otherwise it is galleryCompleted - 1.
            // Example: 3 of 5 done gives a highest page of 3; 5 of 5 gives 4. The right arrow
            // shows only below that page.
            tempColor.a = currentAlignIndex[2] < (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) ? Mathfx.Linear (0, 1, i) : 0;
            swipeArrowRightMaterial[1].color = tempColor;

            tempColor = backGalleryMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            backGalleryMaterial.color = tempColor;

            // Each step waits at least until a later frame.
            yield return new WaitForSeconds (0.01f);
        }

        // The loop stops while i is still below 1, so every value is snapped to its end state
        // here. Without this the tween would stop just short of its target.
        galleryLogoTransform.localPosition = galleryLogoInPosition;
        backGalleryTransform.localPosition = backGalleryInPosition;

        tempColor = blackLayerMaterial.color;
        tempColor.a = 1;
        blackLayerMaterial.color = tempColor;

        tempColor = galleryLogoMaterial.color;
        tempColor.a = 1;
        galleryLogoMaterial.color = tempColor;

        for (int j = 0; j < PlayerState.Instance.galleryCompleted; j++)
        {
            tempColor = galleryImageMaterial[j].color;
            tempColor.a = 1;
            galleryImageMaterial[j].color = tempColor;
        }

        if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
        {
            tempColor = moreGalleryMaterial.color;
            tempColor.a = 1;
            moreGalleryMaterial.color = tempColor;
        }

        tempColor = swipeArrowLeftMaterial[1].color;
        // After the fade, the arrows rest at full or zero alpha, depending on whether a page
        // exists on that side.
        tempColor.a = currentAlignIndex[2] > 0 ? 1 : 0;
        swipeArrowLeftMaterial[1].color = tempColor;

        tempColor = swipeArrowRightMaterial[1].color;
        tempColor.a = currentAlignIndex[2] < (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) ? 1 : 0;
        swipeArrowRightMaterial[1].color = tempColor;

        tempColor = backGalleryMaterial.color;
        tempColor.a = 1;
        backGalleryMaterial.color = tempColor;
    }

    /// <summary>
    /// Coroutine that closes the gallery by reversing FadeInGallery. The objects are disabled only
    /// after their alpha has reached 0.
    /// </summary>
    public System.Collections.IEnumerator FadeOutGallery ()
    {
        // Same timing as the fade-in, with the easing curves swapped. Positions use EaseInQuad
        // toward the out positions, and the logo and back alpha use EaseOutCubic from 1 to 0.
        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f)
        {
            galleryLogoTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (galleryLogoInPosition.x, galleryLogoOutPosition.x, i), Mathfx.EaseInQuad (galleryLogoInPosition.y, galleryLogoOutPosition.y, i), Mathfx.EaseInQuad (galleryLogoInPosition.z, galleryLogoOutPosition.z, i));
            backGalleryTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (backGalleryInPosition.x, backGalleryOutPosition.x, i), Mathfx.EaseInQuad (backGalleryInPosition.y, backGalleryOutPosition.y, i), Mathfx.EaseInQuad (backGalleryInPosition.z, backGalleryOutPosition.z, i));

            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear (1, 0, i);
            blackLayerMaterial.color = tempColor;

            tempColor = galleryLogoMaterial.color;
            tempColor.a = Mathfx.EaseOutCubic (1, 0, i);
            galleryLogoMaterial.color = tempColor;

            for (int j = 0; j < PlayerState.Instance.galleryCompleted; j++)
            {
                tempColor = galleryImageMaterial[j].color;
                tempColor.a = Mathfx.Linear (1, 0, i);
                galleryImageMaterial[j].color = tempColor;
            }

            if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
            {
                tempColor = moreGalleryMaterial.color;
                tempColor.a = Mathfx.Linear (1, 0, i);
                moreGalleryMaterial.color = tempColor;
            }

            tempColor = swipeArrowLeftMaterial[1].color;
            // Arrows that were hidden for the current page stay at 0 and do not flash during the
            // fade.
            tempColor.a = currentAlignIndex[2] > 0 ? Mathfx.Linear (1, 0, i) : 0;
            swipeArrowLeftMaterial[1].color = tempColor;

            tempColor = swipeArrowRightMaterial[1].color;
            tempColor.a = currentAlignIndex[2] < (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) ? Mathfx.Linear (1, 0, i) : 0;
            swipeArrowRightMaterial[1].color = tempColor;

            tempColor = backGalleryMaterial.color;
            tempColor.a = Mathfx.EaseOutCubic (1, 0, i);
            backGalleryMaterial.color = tempColor;

            yield return new WaitForSeconds (0.01f);
        }

        // The values are snapped here because the last loop step is sampled below 1.
        galleryLogoTransform.localPosition = galleryLogoOutPosition;
        backGalleryTransform.localPosition = backGalleryOutPosition;

        tempColor = blackLayerMaterial.color;
        tempColor.a = 0;
        blackLayerMaterial.color = tempColor;

        tempColor = galleryLogoMaterial.color;
        tempColor.a = 0;
        galleryLogoMaterial.color = tempColor;

        for (int i = 0; i < PlayerState.Instance.galleryCompleted; i++)
        {
            tempColor = galleryImageMaterial[i].color;
            tempColor.a = 0;
            galleryImageMaterial[i].color = tempColor;
        }

        if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
        {
            tempColor = moreGalleryMaterial.color;
            tempColor.a = 0;
            moreGalleryMaterial.color = tempColor;
        }

        // Both arrows are forced to alpha 0 whatever the page, so they start invisible the next
        // time they are enabled.
        tempColor = swipeArrowLeftMaterial[1].color;
        tempColor.a = 0;
        swipeArrowLeftMaterial[1].color = tempColor;

        tempColor = swipeArrowRightMaterial[1].color;
        tempColor.a = 0;
        swipeArrowRightMaterial[1].color = tempColor;

        tempColor = backGalleryMaterial.color;
        tempColor.a = 0;
        backGalleryMaterial.color = tempColor;

        // The objects are deactivated last, once every alpha is already 0.
        blackLayer.SetActive (false);
        galleryLogo.SetActive (false);

        for (int i = 0; i < PlayerState.Instance.galleryCompleted; i ++)
        {
            galleryImage[i].SetActive (false);
        }

        if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount)
        {
            moreGallery.SetActive (false);
        }

        swipeArrowLeft[1].SetActive (false);
        swipeArrowRight[1].SetActive (false);

        backGallery.SetActive (false);
    }

    /// <summary>
    /// Handles one drag update. The root moves by the change in touch x since the previous call, so
    /// currentSwipePosition must already hold the last touch point when this runs. Each call also
    /// sets isSwipeGoing, which makes a running AlignGallery stop its glide.
    /// </summary>
    public void SwipeGallery (Vector2 newSwipePosition)
    {
        // The finger's x movement is divided by SWIPE_HELP_GALLERY_DIVISOR before it is applied.
        // The root's y and z are forced to 0.
        galleryRootTransform.localPosition = new Vector3 (galleryRootTransform.localPosition.x + (newSwipePosition.x - currentSwipePosition.x) / SWIPE_HELP_GALLERY_DIVISOR, 0, 0);
        currentSwipePosition = newSwipePosition;

        isSwipeGoing = true;
        // The squared distance from the drag start is compared with 1600, which is 40 squared. A
        // drag that stays within 40 units of where it began still counts as aligned.
        isSwipeAligned = (newSwipePosition - startSwipePosition).sqrMagnitude > 1600f ? false : true;

        // Arrow alpha follows |cos| of the root x, with the angle set to x * 360 /
        // (HELP_GALLERY_DISTANCE * 2) degrees. This is 1 at x = 0 and drops toward 0 as the root
        // moves off a page boundary. Past either end of the page range (x >= 0, or beyond the last
        // page), alpha is simply 1.
        if (galleryRootTransform.localPosition.x < 0)
        {
            if (galleryRootTransform.localPosition.x > (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) * -HELP_GALLERY_DISTANCE)
            {
                currentAlpha = Mathf.Abs (Mathf.Cos (galleryRootTransform.localPosition.x * (360 / (HELP_GALLERY_DISTANCE * 2)) * Mathf.Deg2Rad));
            }
            else
            {
                currentAlpha = 1;
            }
        }
        else
        {
            currentAlpha = 1;
        }

        // Picks the nearest page. The drag offset is shifted by half a page, floored, and clamped
        // to 0..highest page. Example: x = -1.4 * HELP_GALLERY_DISTANCE gives floor(1.9) = 1, and
        // x = -1.6 * HELP_GALLERY_DISTANCE gives floor(2.1) = 2.
        currentAlignIndex[2] = Mathf.Clamp (Mathf.FloorToInt ((-galleryRootTransform.localPosition.x + HELP_GALLERY_DISTANCE * 0.5f) / HELP_GALLERY_DISTANCE), 0, PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1);
        
        // The arrows use the live alpha, but only on sides where another page exists.
        tempColor = swipeArrowLeftMaterial[1].color;
        tempColor.a = currentAlignIndex[2] > 0 ? currentAlpha : 0;
        swipeArrowLeftMaterial[1].color = tempColor;

        tempColor = swipeArrowRightMaterial[1].color;
        tempColor.a = currentAlignIndex[2] < (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) ? currentAlpha : 0;
        swipeArrowRightMaterial[1].color = tempColor;
    }

    /// <summary>
    /// Coroutine that settles the gallery on a page. An alignSign of 0 means a released drag, and
    /// the page is chosen from the swipe. Any other value steps that many pages from the current
    /// one, clamped to the valid range.
    /// </summary>
    public System.Collections.IEnumerator AlignGallery (Vector2 newSwipePosition, int alignSign)
    {
        finishSwipeTime = Time.time;
        isSwipeGoing = false;

        if (alignSign == 0)
        {
            // && binds tighter than ||. A swipe counts as a flick when it is both longer than
            // SWIPE_MIN_DISTANCE and faster than SWIPE_MAX_TIME, or when it is simply long.
            // SWIPE_MIN_DISTANCE is compared with a squared distance, and 128 * 125 = 16000
            // squared means about 126.5 units. A slower, shorter drag keeps the nearest page that
            // SwipeGallery already set.
            if ((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE && finishSwipeTime - startSwipeTime < SWIPE_MAX_TIME || (newSwipePosition - startSwipePosition).sqrMagnitude > 128f * 125f)
            {
                // A leftward drag (negative x) moves to the next page; a rightward drag moves to
                // the previous one.
                if ((newSwipePosition - startSwipePosition).x < 0)
                {
                    // The flick adds a page only if the drag has not already changed the nearest
                    // page. Example: previous page 1 and nearest still 1 gives 2, but if the drag
                    // already made the nearest 2, it stays 2 and no page is skipped.
                    currentAlignIndex[2] = Mathf.Abs (previousAlignIndex[2] - currentAlignIndex[2]) == 0 ? currentAlignIndex[2] + 1 : currentAlignIndex[2];
                }
                else if ((newSwipePosition - startSwipePosition).x > 0)
                {
                    currentAlignIndex[2] = Mathf.Abs (previousAlignIndex[2] - currentAlignIndex[2]) == 0 ? currentAlignIndex[2] - 1 : currentAlignIndex[2];
                }

                currentAlignIndex[2] = Mathf.Clamp (currentAlignIndex[2], 0, PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1);
            }
        }
        else
        {
            // isSwipeAligned stays false during a stepped move and is set back to true when the
            // glide ends.
            isSwipeAligned = false;
            currentAlignIndex[2] = Mathf.Clamp (currentAlignIndex[2] + alignSign, 0, PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1);
        }

        // The slide sound plays only when the target page differs from the page where the last
        // alignment ended.
        if (currentAlignIndex[2] != previousAlignIndex[2])
        {
            SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_SLIDE, Camera.main.transform.localPosition);
        }

        sourceAlignPosition = galleryRootTransform.localPosition.x;
        // Page n sits at root x = -n * HELP_GALLERY_DISTANCE. For example, page 2 lies two
        // distances to the left.
        targetAlignPosition = currentAlignIndex[2] * -HELP_GALLERY_DISTANCE;

        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f)
        {
            // A new drag (SwipeGallery sets isSwipeGoing) ends the glide at once, so the finger
            // takes over from wherever the root is. Only the loop is left; the assignments after
            // it still run.
            if (isSwipeGoing)
            {
                break;
            }

            galleryRootTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (sourceAlignPosition, targetAlignPosition, i), 0, 0);

            if (galleryRootTransform.localPosition.x < 0)
            {
                if (galleryRootTransform.localPosition.x > (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) * -HELP_GALLERY_DISTANCE)
                {
                    currentAlpha = Mathf.Abs (Mathf.Cos (galleryRootTransform.localPosition.x * (360 / (HELP_GALLERY_DISTANCE * 2)) * Mathf.Deg2Rad));
                }
                else
                {
                    currentAlpha = 1;
                }
            }
            else
            {
                currentAlpha = 1;
            }

            // The index is recomputed from the position on every step, so during the glide it
            // tracks the nearest page and the arrows update. It ends on the target page.
            currentAlignIndex[2] = Mathf.Clamp (Mathf.FloorToInt ((-galleryRootTransform.localPosition.x + HELP_GALLERY_DISTANCE * 0.5f) / HELP_GALLERY_DISTANCE), 0, PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1);

            tempColor = swipeArrowLeftMaterial[1].color;
            tempColor.a = currentAlignIndex[2] > 0 ? currentAlpha : 0;
            swipeArrowLeftMaterial[1].color = tempColor;

            tempColor = swipeArrowRightMaterial[1].color;
            tempColor.a = currentAlignIndex[2] < (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount ? PlayerState.Instance.galleryCompleted : PlayerState.Instance.galleryCompleted - 1) ? currentAlpha : 0;
            swipeArrowRightMaterial[1].color = tempColor;

            yield return new WaitForSeconds (0.01f);
        }

        // Records the page reached as the baseline for the next flick test and sound check, and
        // marks the gallery as settled.
        previousAlignIndex[2] = currentAlignIndex[2];
        isSwipeGoing = false;
        isSwipeAligned = true;
    }

    /// <summary>
    /// Coroutine that opens the credits screen. It waits HOLD_CREDITS_DURATION, enables every
    /// credits object and outline, then slides and fades them in on the same roughly 0.4 s timing
    /// as the gallery.
    /// </summary>
    public System.Collections.IEnumerator FadeInCredits ()
    {
        yield return new WaitForSeconds (HOLD_CREDITS_DURATION);

        creditsLogo.SetActive (true);
        creditsLogoOutline.SetActive (true);

        rateUs.SetActive (true);

        rateUsOutline.SetActive (true);

        watchUs.SetActive (true);

        watchUsOutline.SetActive (true);

        followUs.SetActive (true);

        followUsOutline.SetActive (true);

        likeUs.SetActive (true);

        likeUsOutline.SetActive (true);

        mailUs.SetActive (true);

        mailUsOutline.SetActive (true);

        ixnoRexMusic.SetActive (true);

        ixnoRexMusicOutline.SetActive (true);

        talsazoLogoSmall.SetActive (true);

        creator.SetActive (true);

        creatorOutline.SetActive (true);

        backCredits.SetActive (true);

        backCreditsOutline.SetActive (true);

        // Only the nine transforms below are moved. The creator object and the outline objects are
        // faded in but not moved by this loop.
        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f)
        {
            creditsLogoTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (creditsLogoOutPosition.x, creditsLogoInPosition.x, i), Mathfx.EaseOutCubic (creditsLogoOutPosition.y, creditsLogoInPosition.y, i), Mathfx.EaseOutCubic (creditsLogoOutPosition.z, creditsLogoInPosition.z, i));
            rateUsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (rateUsOutPosition.x, rateUsInPosition.x, i), Mathfx.EaseOutCubic (rateUsOutPosition.y, rateUsInPosition.y, i), Mathfx.EaseOutCubic (rateUsOutPosition.z, rateUsInPosition.z, i));
            watchUsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (watchUsOutPosition.x, watchUsInPosition.x, i), Mathfx.EaseOutCubic (watchUsOutPosition.y, watchUsInPosition.y, i), Mathfx.EaseOutCubic (watchUsOutPosition.z, watchUsInPosition.z, i));
            followUsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (followUsOutPosition.x, followUsInPosition.x, i), Mathfx.EaseOutCubic (followUsOutPosition.y, followUsInPosition.y, i), Mathfx.EaseOutCubic (followUsOutPosition.z, followUsInPosition.z, i));
            likeUsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (likeUsOutPosition.x, likeUsInPosition.x, i), Mathfx.EaseOutCubic (likeUsOutPosition.y, likeUsInPosition.y, i), Mathfx.EaseOutCubic (likeUsOutPosition.z, likeUsInPosition.z, i));
            mailUsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (mailUsOutPosition.x, mailUsInPosition.x, i), Mathfx.EaseOutCubic (mailUsOutPosition.y, mailUsInPosition.y, i), Mathfx.EaseOutCubic (mailUsOutPosition.z, mailUsInPosition.z, i));
            ixnoRexMusicTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (ixnoRexMusicOutPosition.x, ixnoRexMusicInPosition.x, i), Mathfx.EaseOutCubic (ixnoRexMusicOutPosition.y, ixnoRexMusicInPosition.y, i), Mathfx.EaseOutCubic (ixnoRexMusicOutPosition.z, ixnoRexMusicInPosition.z, i));
            talsazoLogoSmallTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (talsazoLogoSmallOutPosition.x, talsazoLogoSmallInPosition.x, i), Mathfx.EaseOutCubic (talsazoLogoSmallOutPosition.y, talsazoLogoSmallInPosition.y, i), Mathfx.EaseOutCubic (talsazoLogoSmallOutPosition.z, talsazoLogoSmallInPosition.z, i));
            backCreditsTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (backCreditsOutPosition.x, backCreditsInPosition.x, i), Mathfx.EaseOutCubic (backCreditsOutPosition.y, backCreditsInPosition.y, i), Mathfx.EaseOutCubic (backCreditsOutPosition.z, backCreditsInPosition.z, i));

            // Every credits material fades in with EaseInQuad, using the same read-modify-write of
            // tempColor as the gallery fades.
            tempColor = creditsLogoMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            creditsLogoMaterial.color = tempColor;

            tempColor = creditsLogoOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            creditsLogoOutlineMaterial.color = tempColor;

            tempColor = rateUsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            rateUsMaterial.color = tempColor;

            tempColor = rateUsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            rateUsOutlineMaterial.color = tempColor;

            tempColor = watchUsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            watchUsMaterial.color = tempColor;

            tempColor = watchUsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            watchUsOutlineMaterial.color = tempColor;

            tempColor = followUsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            followUsMaterial.color = tempColor;

            tempColor = followUsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            followUsOutlineMaterial.color = tempColor;

            tempColor = likeUsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            likeUsMaterial.color = tempColor;

            tempColor = likeUsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            likeUsOutlineMaterial.color = tempColor;

            tempColor = mailUsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            mailUsMaterial.color = tempColor;

            tempColor = mailUsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            mailUsOutlineMaterial.color = tempColor;

            tempColor = ixnoRexMusicMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            ixnoRexMusicMaterial.color = tempColor;

            tempColor = ixnoRexMusicOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            ixnoRexMusicOutlineMaterial.color = tempColor;

            tempColor = talsazoLogoSmallMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            talsazoLogoSmallMaterial.color = tempColor;

            tempColor = creatorMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            creatorMaterial.color = tempColor;

            tempColor = creatorOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            creatorOutlineMaterial.color = tempColor;

            tempColor = backCreditsMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            backCreditsMaterial.color = tempColor;

            tempColor = backCreditsOutlineMaterial.color;
            tempColor.a = Mathfx.EaseInQuad (0, 1, i);
            backCreditsOutlineMaterial.color = tempColor;

            yield return new WaitForSeconds (0.01f);
        }

        // Snaps positions and alpha to their final values, because the loop ends with i still
        // below 1.
        creditsLogoTransform.localPosition = creditsLogoInPosition;
        rateUsTransform.localPosition = rateUsInPosition;
        watchUsTransform.localPosition = watchUsInPosition;
        followUsTransform.localPosition = followUsInPosition;
        likeUsTransform.localPosition = likeUsInPosition;
        mailUsTransform.localPosition = mailUsInPosition;
        ixnoRexMusicTransform.localPosition = ixnoRexMusicInPosition;
        talsazoLogoSmallTransform.localPosition = talsazoLogoSmallInPosition;
        backCreditsTransform.localPosition = backCreditsInPosition;

        tempColor = creditsLogoMaterial.color;
        tempColor.a = 1;
        creditsLogoMaterial.color = tempColor;

        tempColor = creditsLogoOutlineMaterial.color;
        tempColor.a = 1;
        creditsLogoOutlineMaterial.color = tempColor;

        tempColor = rateUsMaterial.color;
        tempColor.a = 1;
        rateUsMaterial.color = tempColor;

        tempColor = rateUsOutlineMaterial.color;
        tempColor.a = 1;
        rateUsOutlineMaterial.color = tempColor;

        tempColor = watchUsMaterial.color;
        tempColor.a = 1;
        watchUsMaterial.color = tempColor;

        tempColor = watchUsOutlineMaterial.color;
        tempColor.a = 1;
        watchUsOutlineMaterial.color = tempColor;

        tempColor = followUsMaterial.color;
        tempColor.a = 1;
        followUsMaterial.color = tempColor;

        tempColor = followUsOutlineMaterial.color;
        tempColor.a = 1;
        followUsOutlineMaterial.color = tempColor;

        tempColor = likeUsMaterial.color;
        tempColor.a = 1;
        likeUsMaterial.color = tempColor;

        tempColor = likeUsOutlineMaterial.color;
        tempColor.a = 1;
        likeUsOutlineMaterial.color = tempColor;

        tempColor = mailUsMaterial.color;
        tempColor.a = 1;
        mailUsMaterial.color = tempColor;

        tempColor = mailUsOutlineMaterial.color;
        tempColor.a = 1;
        mailUsOutlineMaterial.color = tempColor;

        tempColor = ixnoRexMusicMaterial.color;
        tempColor.a = 1;
        ixnoRexMusicMaterial.color = tempColor;

        tempColor = ixnoRexMusicOutlineMaterial.color;
        tempColor.a = 1;
        ixnoRexMusicOutlineMaterial.color = tempColor;

        tempColor = talsazoLogoSmallMaterial.color;
        tempColor.a = 1;
        talsazoLogoSmallMaterial.color = tempColor;

        tempColor = creatorMaterial.color;
        tempColor.a = 1;
        creatorMaterial.color = tempColor;

        tempColor = creatorOutlineMaterial.color;
        tempColor.a = 1;
        creatorOutlineMaterial.color = tempColor;

        tempColor = backCreditsMaterial.color;
        tempColor.a = 1;
        backCreditsMaterial.color = tempColor;

        tempColor = backCreditsOutlineMaterial.color;
        tempColor.a = 1;
        backCreditsOutlineMaterial.color = tempColor;
    }
}
