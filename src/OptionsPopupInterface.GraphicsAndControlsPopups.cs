public partial class OptionsPopupInterface {
    /// <summary>
    /// Fades each graphics-popup material from opaque to transparent, then sets each alpha to
    /// exactly 0, deactivates the matching GameObjects and clears isPopupCreated. As a C# iterator
    /// it runs nothing until it is iterated, so it has to be started with StartCoroutine (or
    /// stepped by hand) for the fade to happen. The fade loop, the alpha-0 pass and the SetActive
    /// list are three parallel lists of the same controls. A graphics control added to only some of
    /// them will stay visible, stay half faded or stay active after hiding.
    /// </summary>
    public System.Collections.IEnumerator HideGraphicsPopup() {
        // Scratch value reused for every material: UnityEngine.Color is a struct, so reading
        // material.color gives a copy whose changed alpha only takes effect once it is assigned
        // back through the color property.
        UnityEngine.Color alphaColor;
        
        // Fade out graphics gui popup
        for(float lerpValue = 0.0f; lerpValue < 1.0; lerpValue += (UnityEngine.Time.deltaTime * 2.5f)) {
            // lerpValue advances by Time.deltaTime * 2.5 per pass. At a steady 60 fps each pass
            // adds about 0.0167 * 2.5 ≈ 0.042, so the loop runs about 24 passes, roughly 0.4 s.
            // deltaTime is only one frame's length, so a pass whose 0.01 s wait spans several very
            // short frames still adds just one frame's worth. At high frame rates the fade
            // therefore lasts longer. Only alpha is replaced; the red, green and blue parts of
            // each material color are kept.
            alphaColor = graphicsTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsDisplayTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsDisplayTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsDisplayResolutionMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsDisplayResolutionMaterial.color = alphaColor;
            
            alphaColor = graphicsArrowLeftMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsArrowLeftMaterial.color = alphaColor;
            
            alphaColor = graphicsArrowRightMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsArrowRightMaterial.color = alphaColor;
            
            alphaColor = graphicsDisplayFullScreenMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsDisplayFullScreenMaterial.color = alphaColor;
            
            alphaColor = graphicsDisplayWindowedMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsDisplayWindowedMaterial.color = alphaColor;
            
            alphaColor = graphicsBloomTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsBloomTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsBloomOnMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsBloomOnMaterial.color = alphaColor;
            
            alphaColor = graphicsBloomOffMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsBloomOffMaterial.color = alphaColor;
            
            alphaColor = graphicsCreaseShadingTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsCreaseShadingTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsCreaseShadingOnMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsCreaseShadingOnMaterial.color = alphaColor;
            
            alphaColor = graphicsCreaseShadingOffMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsCreaseShadingOffMaterial.color = alphaColor;
            
            alphaColor = graphicsShadowResolutionTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsShadowResolutionTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsShadowResolutionHighMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsShadowResolutionHighMaterial.color = alphaColor;
            
            alphaColor = graphicsShadowResolutionMediumMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsShadowResolutionMediumMaterial.color = alphaColor;
            
            alphaColor = graphicsShadowResolutionLowMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsShadowResolutionLowMaterial.color = alphaColor;
            
            alphaColor = graphicsAmbientOcclusionTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsAmbientOcclusionTitleMaterial.color = alphaColor;
            
            alphaColor = graphicsAmbientOcclusionOnMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsAmbientOcclusionOnMaterial.color = alphaColor;
            
            alphaColor = graphicsAmbientOcclusionOffMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsAmbientOcclusionOffMaterial.color = alphaColor;
            
            alphaColor = graphicsDefaultMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsDefaultMaterial.color = alphaColor;
            
            alphaColor = graphicsApplyMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            graphicsApplyMaterial.color = alphaColor;
            
            // Suspends the coroutine for at least 0.01 s of scaled time before the next pass. With
            // Time.timeScale at 0, both this wait and Time.deltaTime stop, so the fade does not
            // advance until the time scale is nonzero again.
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        
        // The loop exits once lerpValue reaches or passes 1 without writing that value, so the
        // last alpha set inside it came from a lerpValue below 1 and need not be exactly 0. This
        // pass pins each material to fully transparent and leaves it at 0 for the next time these
        // objects are shown.
        alphaColor = graphicsTitleMaterial.color;
        alphaColor.a = 0;
        graphicsTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsDisplayTitleMaterial.color;
        alphaColor.a = 0;
        graphicsDisplayTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsDisplayResolutionMaterial.color;
        alphaColor.a = 0;
        graphicsDisplayResolutionMaterial.color = alphaColor;
        
        alphaColor = graphicsArrowLeftMaterial.color;
        alphaColor.a = 0;
        graphicsArrowLeftMaterial.color = alphaColor;
        
        alphaColor = graphicsArrowRightMaterial.color;
        alphaColor.a = 0;
        graphicsArrowRightMaterial.color = alphaColor;
        
        alphaColor = graphicsDisplayFullScreenMaterial.color;
        alphaColor.a = 0;
        graphicsDisplayFullScreenMaterial.color = alphaColor;
        
        alphaColor = graphicsDisplayWindowedMaterial.color;
        alphaColor.a = 0;
        graphicsDisplayWindowedMaterial.color = alphaColor;
        
        alphaColor = graphicsBloomTitleMaterial.color;
        alphaColor.a = 0;
        graphicsBloomTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsBloomOnMaterial.color;
        alphaColor.a = 0;
        graphicsBloomOnMaterial.color = alphaColor;
        
        alphaColor = graphicsBloomOffMaterial.color;
        alphaColor.a = 0;
        graphicsBloomOffMaterial.color = alphaColor;
        
        alphaColor = graphicsCreaseShadingTitleMaterial.color;
        alphaColor.a = 0;
        graphicsCreaseShadingTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsCreaseShadingOnMaterial.color;
        alphaColor.a = 0;
        graphicsCreaseShadingOnMaterial.color = alphaColor;
        
        alphaColor = graphicsCreaseShadingOffMaterial.color;
        alphaColor.a = 0;
        graphicsCreaseShadingOffMaterial.color = alphaColor;
        
        alphaColor = graphicsShadowResolutionTitleMaterial.color;
        alphaColor.a = 0;
        graphicsShadowResolutionTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsShadowResolutionHighMaterial.color;
        alphaColor.a = 0;
        graphicsShadowResolutionHighMaterial.color = alphaColor;
        
        alphaColor = graphicsShadowResolutionMediumMaterial.color;
        alphaColor.a = 0;
        graphicsShadowResolutionMediumMaterial.color = alphaColor;
        
        alphaColor = graphicsShadowResolutionLowMaterial.color;
        alphaColor.a = 0;
        graphicsShadowResolutionLowMaterial.color = alphaColor;
        
        alphaColor = graphicsAmbientOcclusionTitleMaterial.color;
        alphaColor.a = 0;
        graphicsAmbientOcclusionTitleMaterial.color = alphaColor;
        
        alphaColor = graphicsAmbientOcclusionOnMaterial.color;
        alphaColor.a = 0;
        graphicsAmbientOcclusionOnMaterial.color = alphaColor;
        
        alphaColor = graphicsAmbientOcclusionOffMaterial.color;
        alphaColor.a = 0;
        graphicsAmbientOcclusionOffMaterial.color = alphaColor;
        
        alphaColor = graphicsDefaultMaterial.color;
        alphaColor.a = 0;
        graphicsDefaultMaterial.color = alphaColor;
        
        alphaColor = graphicsApplyMaterial.color;
        alphaColor.a = 0;
        graphicsApplyMaterial.color = alphaColor;
        
        // Deactivation comes only after every alpha is 0, so the objects stay rendered for the
        // whole fade and disappear once already invisible. Turning them off before the loop would
        // cut the fade off entirely.
        graphicsTitle.SetActive(false);
        graphicsDisplayTitle.SetActive(false);
        graphicsDisplayResolution.SetActive(false);
        graphicsArrowLeft.SetActive(false);
        graphicsArrowRight.SetActive(false);
        graphicsDisplayFullScreen.SetActive(false);
        graphicsDisplayWindowed.SetActive(false);
        graphicsBloomTitle.SetActive(false);
        graphicsBloomOn.SetActive(false);
        graphicsBloomOff.SetActive(false);
        graphicsCreaseShadingTitle.SetActive(false);
        graphicsCreaseShadingOn.SetActive(false);
        graphicsCreaseShadingOff.SetActive(false);
        graphicsShadowResolutionTitle.SetActive(false);
        graphicsShadowResolutionHigh.SetActive(false);
        graphicsShadowResolutionMedium.SetActive(false);
        graphicsShadowResolutionLow.SetActive(false);
        graphicsAmbientOcclusionTitle.SetActive(false);
        graphicsAmbientOcclusionOn.SetActive(false);
        graphicsAmbientOcclusionOff.SetActive(false);
        graphicsDefault.SetActive(false);
        graphicsApply.SetActive(false);
        
        // The flag is cleared only after the fade and deactivation finish, so while this coroutine
        // is fading it keeps whatever value it had when the coroutine started.
        isPopupCreated = false;
    }
    
    /// <summary>
    /// Fills the three key slots of each control row from the current bindings, measures each slot
    /// and activates every controls-popup object. It then fades their materials from transparent to
    /// opaque and ends with alpha pinned to 1. It writes the same materials as HideControlsPopup,
    /// so running both at once makes their passes overwrite each other's alpha every frame. One
    /// should finish or be stopped before the other starts.
    /// </summary>
    public System.Collections.IEnumerator ShowControlsPopup() {
        // Same struct-copy pattern as in the hide methods: alphaColor changes nothing until it is
        // written back to the material.
        UnityEngine.Color alphaColor;
        
        // Set before any setup or waiting, so the flag reads true from the first frame of the
        // show. The hide methods, by contrast, clear it only at their very end.
        isPopupCreated = true;
        // Index i runs 0, 1 and 2 inclusive, so every per-slot array used here needs at least
        // three elements: text meshes, transforms, width and height arrays, and the key-code
        // arrays in ControlsState.Instance. A shorter one throws IndexOutOfRangeException partway
        // through. Earlier rows are then already filled, nothing has been activated, and
        // isPopupCreated is left true.
        for(int i = 0; i <= 2; i++) {
            // Set up variables for key
            controlsMoveUpTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.moveUpKeyCode[i]);
            // The slot label comes from ControlsManager.Instance.GetKeyCodeString applied to that
            // slot's bound key; the size is then taken from the renderer on the matching
            // transform. Renderer.bounds is the world-space axis-aligned box, so width and height
            // are in world units and include the object's scale and any rotation.
            UnityEngine.Bounds keyBounds = controlsMoveUpTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            // Width is the box extent along x: for example min.x = -1.2 and max.x = 0.8 give a
            // width of 2.0. It is stored per slot in a field, so the measurement outlives this
            // call.
            controlsMoveUpWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            // Height is measured the same way along y: min.y = 0.1 and max.y = 0.5 give 0.4.
            controlsMoveUpHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
            
            // The remaining six rows repeat the same set-text, read-bounds, store-size steps, each
            // against its own arrays and its own key-code array. keyBounds is overwritten each
            // time, so it only ever holds the row just measured.
            controlsMoveRightTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.moveRightKeyCode[i]);
            keyBounds = controlsMoveRightTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsMoveRightWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsMoveRightHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
            
            controlsMoveDownTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.moveDownKeyCode[i]);
            keyBounds = controlsMoveDownTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsMoveDownWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsMoveDownHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
            
            controlsMoveLeftTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.moveLeftKeyCode[i]);
            keyBounds = controlsMoveLeftTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsMoveLeftWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsMoveLeftHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
        
            controlsPlantsportationTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.plantsportationKeyCode[i]);
            keyBounds = controlsPlantsportationTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsPlantsportationWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsPlantsportationHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
            
            controlsPlantsportationCancelTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.plantsportationCancelKeyCode[i]);
            keyBounds = controlsPlantsportationCancelTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsPlantsportationCancelWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsPlantsportationCancelHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
            
            controlsPlantsportationUndoTextMesh[i].text = ControlsManager.Instance.GetKeyCodeString(ControlsState.Instance.plantsportationUndoKeyCode[i]);
            keyBounds = controlsPlantsportationUndoTransform[i].GetComponent<UnityEngine.Renderer>().bounds;
            controlsPlantsportationUndoWidth[i] = UnityEngine.Mathf.Abs(keyBounds.max.x - keyBounds.min.x);
            controlsPlantsportationUndoHeight[i] = UnityEngine.Mathf.Abs(keyBounds.max.y - keyBounds.min.y);
        }
        
        // Activation and the first fade pass happen in the same frame with no yield between them.
        // The objects are therefore never drawn with leftover alpha, which is 0 after a completed
        // HideControlsPopup. They are active before the loop so they render throughout the fade.
        controlsTitle.SetActive(true);
        singlePlayerTitle.SetActive(true);
        multiplayerTitle.SetActive(true);
        player1Title.SetActive(true);
        player2Title.SetActive(true);
        moveUpTitle.SetActive(true);
        moveRightTitle.SetActive(true);
        moveDownTitle.SetActive(true);
        moveLeftTitle.SetActive(true);
        plantsportationTitle.SetActive(true);
        plantsportationCancelTitle.SetActive(true);
        plantsportationUndoTitle.SetActive(true);
        
        // Same three-slot requirement as the setup loop: each row's GameObject array is read at
        // indices 0 to 2.
        for(int i = 0; i <= 2; i++) {
            controlsMoveUp[i].SetActive(true);
            controlsMoveRight[i].SetActive(true);
            controlsMoveDown[i].SetActive(true);
            controlsMoveLeft[i].SetActive(true);
            controlsPlantsportation[i].SetActive(true);
            controlsPlantsportationCancel[i].SetActive(true);
            controlsPlantsportationUndo[i].SetActive(true);
        }
        
        // The default and apply objects are activated with the rest, so they fade in together with
        // the labels and key slots.
        controlsDefault.SetActive(true);
        controlsApply.SetActive(true);
        
        // Fade in controls gui popup
        for(float lerpValue = 0.0f; lerpValue < 1.0; lerpValue += (UnityEngine.Time.deltaTime * 2.5f)) {
            // The fade-in uses the same timing as the hide methods: lerpValue grows by
            // Time.deltaTime * 2.5 per pass with a 0.01 s wait, about 24 passes at 60 fps. Alpha
            // comes from Mathfx.Linear(0, 1, lerpValue), which replaces whatever alpha the
            // material held, while the other color channels are kept.
            alphaColor = controlsTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            controlsTitleMaterial.color = alphaColor;
            
            alphaColor = singlePlayerTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            singlePlayerTitleMaterial.color = alphaColor;
            
            alphaColor = multiplayerTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            multiplayerTitleMaterial.color = alphaColor;
            
            alphaColor = player1TitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            player1TitleMaterial.color = alphaColor;
            
            alphaColor = player2TitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            player2TitleMaterial.color = alphaColor;
            
            alphaColor = moveUpTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            moveUpTitleMaterial.color = alphaColor;
            
            alphaColor = moveRightTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            moveRightTitleMaterial.color = alphaColor;
            
            alphaColor = moveDownTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            moveDownTitleMaterial.color = alphaColor;
            
            alphaColor = moveLeftTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            moveLeftTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            plantsportationTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationCancelTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            plantsportationCancelTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationUndoTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            plantsportationUndoTitleMaterial.color = alphaColor;
            
            // The inner slot loop writes the same alpha to all three slots of every row in each
            // pass, so the slots fade together with the titles.
            for(int i = 0; i <= 2; i++) {
                alphaColor = controlsMoveUpMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsMoveUpMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveRightMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsMoveRightMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveDownMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsMoveDownMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveLeftMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsMoveLeftMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsPlantsportationMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationCancelMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsPlantsportationCancelMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationUndoMaterial[i].color;
                alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
                controlsPlantsportationUndoMaterial[i].color = alphaColor;
            }
            
            alphaColor = controlsDefaultMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            controlsDefaultMaterial.color = alphaColor;
            
            alphaColor = controlsApplyMaterial.color;
            alphaColor.a = Mathfx.Linear(0, 1, lerpValue);
            controlsApplyMaterial.color = alphaColor;
            
            // Same wait as in the hide methods; with Time.timeScale at 0 neither the wait nor
            // lerpValue advances, so the popup stays partly faded until time resumes.
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        
        // The loop stops when lerpValue first reaches 1 or more without writing that value, so the
        // last in-loop alpha came from a lerpValue below 1. Pinning every material to 1 keeps the
        // popup from staying slightly transparent.
        alphaColor = controlsTitleMaterial.color;
        alphaColor.a = 1;
        controlsTitleMaterial.color = alphaColor;
        
        alphaColor = singlePlayerTitleMaterial.color;
        alphaColor.a = 1;
        singlePlayerTitleMaterial.color = alphaColor;
        
        alphaColor = multiplayerTitleMaterial.color;
        alphaColor.a = 1;
        multiplayerTitleMaterial.color = alphaColor;
        
        alphaColor = player1TitleMaterial.color;
        alphaColor.a = 1;
        player1TitleMaterial.color = alphaColor;
        
        alphaColor = player2TitleMaterial.color;
        alphaColor.a = 1;
        player2TitleMaterial.color = alphaColor;
        
        alphaColor = moveUpTitleMaterial.color;
        alphaColor.a = 1;
        moveUpTitleMaterial.color = alphaColor;
        
        alphaColor = moveRightTitleMaterial.color;
        alphaColor.a = 1;
        moveRightTitleMaterial.color = alphaColor;
        
        alphaColor = moveDownTitleMaterial.color;
        alphaColor.a = 1;
        moveDownTitleMaterial.color = alphaColor;
        
        alphaColor = moveLeftTitleMaterial.color;
        alphaColor.a = 1;
        moveLeftTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationTitleMaterial.color;
        alphaColor.a = 1;
        plantsportationTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationCancelTitleMaterial.color;
        alphaColor.a = 1;
        plantsportationCancelTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationUndoTitleMaterial.color;
        alphaColor.a = 1;
        plantsportationUndoTitleMaterial.color = alphaColor;
        
        // Same pinning to 1 for the three slot materials of each row.
        for(int i = 0; i <= 2; i++) {
            alphaColor = controlsMoveUpMaterial[i].color;
            alphaColor.a = 1;
            controlsMoveUpMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveRightMaterial[i].color;
            alphaColor.a = 1;
            controlsMoveRightMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveDownMaterial[i].color;
            alphaColor.a = 1;
            controlsMoveDownMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveLeftMaterial[i].color;
            alphaColor.a = 1;
            controlsMoveLeftMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationMaterial[i].color;
            alphaColor.a = 1;
            controlsPlantsportationMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationCancelMaterial[i].color;
            alphaColor.a = 1;
            controlsPlantsportationCancelMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationUndoMaterial[i].color;
            alphaColor.a = 1;
            controlsPlantsportationUndoMaterial[i].color = alphaColor;
        }
        
        alphaColor = controlsDefaultMaterial.color;
        alphaColor.a = 1;
        controlsDefaultMaterial.color = alphaColor;
        
        alphaColor = controlsApplyMaterial.color;
        alphaColor.a = 1;
        controlsApplyMaterial.color = alphaColor;
    }
    
    /// <summary>
    /// Mirrors ShowControlsPopup: fades each controls-popup material from opaque to transparent,
    /// pins each to 0, deactivates the objects and clears isPopupCreated. Its material and object
    /// lists must stay in step with ShowControlsPopup, or an entry added there would be left
    /// visible or active after hiding. The per-slot arrays are walked at indices 0 to 2, so they
    /// need at least three elements.
    /// </summary>
    public System.Collections.IEnumerator HideControlsPopup() {
        // Assigning alphaColor alone changes nothing; each modified copy is written back to its
        // material.
        UnityEngine.Color alphaColor;
    
        // Fade out controls gui popup
        for(float lerpValue = 0.0f; lerpValue < 1.0; lerpValue += (UnityEngine.Time.deltaTime * 2.5f)) {
            // The first pass replaces the current alpha with the value Mathfx.Linear gives for
            // lerpValue 0 rather than reading it. Hiding while a fade-in is still running
            // therefore jumps to the fade-out start instead of continuing from the partial alpha.
            alphaColor = controlsTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            controlsTitleMaterial.color = alphaColor;
            
            alphaColor = singlePlayerTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            singlePlayerTitleMaterial.color = alphaColor;
            
            alphaColor = multiplayerTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            multiplayerTitleMaterial.color = alphaColor;
            
            alphaColor = player1TitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            player1TitleMaterial.color = alphaColor;
            
            alphaColor = player2TitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            player2TitleMaterial.color = alphaColor;
            
            alphaColor = moveUpTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            moveUpTitleMaterial.color = alphaColor;
            
            alphaColor = moveRightTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            moveRightTitleMaterial.color = alphaColor;
            
            alphaColor = moveDownTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            moveDownTitleMaterial.color = alphaColor;
            
            alphaColor = moveLeftTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            moveLeftTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            plantsportationTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationCancelTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            plantsportationCancelTitleMaterial.color = alphaColor;
            
            alphaColor = plantsportationUndoTitleMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            plantsportationUndoTitleMaterial.color = alphaColor;
            
            // All three slots of each row receive the same alpha each pass, matching the titles.
            for(int i = 0; i <= 2; i++) {
                alphaColor = controlsMoveUpMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsMoveUpMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveRightMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsMoveRightMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveDownMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsMoveDownMaterial[i].color = alphaColor;
                
                alphaColor = controlsMoveLeftMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsMoveLeftMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsPlantsportationMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationCancelMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsPlantsportationCancelMaterial[i].color = alphaColor;
                
                alphaColor = controlsPlantsportationUndoMaterial[i].color;
                alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
                controlsPlantsportationUndoMaterial[i].color = alphaColor;
            }
            
            alphaColor = controlsDefaultMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            controlsDefaultMaterial.color = alphaColor;
            
            alphaColor = controlsApplyMaterial.color;
            alphaColor.a = Mathfx.Linear(1, 0, lerpValue);
            controlsApplyMaterial.color = alphaColor;
            
            // Each pass waits at least 0.01 s, but lerpValue advances by Time.deltaTime, so total
            // fade time follows frame time rather than the number of waits.
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        
        // Pins alpha to exactly 0, since the last in-loop write used a lerpValue below 1. This
        // also leaves the materials transparent for the next ShowControlsPopup.
        alphaColor = controlsTitleMaterial.color;
        alphaColor.a = 0;
        controlsTitleMaterial.color = alphaColor;
        
        alphaColor = singlePlayerTitleMaterial.color;
        alphaColor.a = 0;
        singlePlayerTitleMaterial.color = alphaColor;
        
        alphaColor = multiplayerTitleMaterial.color;
        alphaColor.a = 0;
        multiplayerTitleMaterial.color = alphaColor;
        
        alphaColor = player1TitleMaterial.color;
        alphaColor.a = 0;
        player1TitleMaterial.color = alphaColor;
        
        alphaColor = player2TitleMaterial.color;
        alphaColor.a = 0;
        player2TitleMaterial.color = alphaColor;
        
        alphaColor = moveUpTitleMaterial.color;
        alphaColor.a = 0;
        moveUpTitleMaterial.color = alphaColor;
        
        alphaColor = moveRightTitleMaterial.color;
        alphaColor.a = 0;
        moveRightTitleMaterial.color = alphaColor;
        
        alphaColor = moveDownTitleMaterial.color;
        alphaColor.a = 0;
        moveDownTitleMaterial.color = alphaColor;
        
        alphaColor = moveLeftTitleMaterial.color;
        alphaColor.a = 0;
        moveLeftTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationTitleMaterial.color;
        alphaColor.a = 0;
        plantsportationTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationCancelTitleMaterial.color;
        alphaColor.a = 0;
        plantsportationCancelTitleMaterial.color = alphaColor;
        
        alphaColor = plantsportationUndoTitleMaterial.color;
        alphaColor.a = 0;
        plantsportationUndoTitleMaterial.color = alphaColor;
        
        // Same alpha-0 pinning for the three slot materials of each row.
        for(int i = 0; i <= 2; i++) {
            alphaColor = controlsMoveUpMaterial[i].color;
            alphaColor.a = 0;
            controlsMoveUpMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveRightMaterial[i].color;
            alphaColor.a = 0;
            controlsMoveRightMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveDownMaterial[i].color;
            alphaColor.a = 0;
            controlsMoveDownMaterial[i].color = alphaColor;
            
            alphaColor = controlsMoveLeftMaterial[i].color;
            alphaColor.a = 0;
            controlsMoveLeftMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationMaterial[i].color;
            alphaColor.a = 0;
            controlsPlantsportationMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationCancelMaterial[i].color;
            alphaColor.a = 0;
            controlsPlantsportationCancelMaterial[i].color = alphaColor;
            
            alphaColor = controlsPlantsportationUndoMaterial[i].color;
            alphaColor.a = 0;
            controlsPlantsportationUndoMaterial[i].color = alphaColor;
        }
            
        alphaColor = controlsDefaultMaterial.color;
        alphaColor.a = 0;
        controlsDefaultMaterial.color = alphaColor;
        
        alphaColor = controlsApplyMaterial.color;
        alphaColor.a = 0;
        controlsApplyMaterial.color = alphaColor;
        
        // Deactivation waits until every material is at alpha 0, so objects vanish only once
        // invisible. The titles, all three slots of each row, and the default and apply objects
        // are turned off: the same set ShowControlsPopup activates.
        controlsTitle.SetActive(false);
        singlePlayerTitle.SetActive(false);
        multiplayerTitle.SetActive(false);
        player1Title.SetActive(false);
        player2Title.SetActive(false);
        moveUpTitle.SetActive(false);
        moveRightTitle.SetActive(false);
        moveDownTitle.SetActive(false);
        moveLeftTitle.SetActive(false);
        plantsportationTitle.SetActive(false);
        plantsportationCancelTitle.SetActive(false);
        plantsportationUndoTitle.SetActive(false);
        
        for(int i = 0; i <= 2; i++) {
            controlsMoveUp[i].SetActive(false);
            controlsMoveRight[i].SetActive(false);
            controlsMoveDown[i].SetActive(false);
            controlsMoveLeft[i].SetActive(false);
            controlsPlantsportation[i].SetActive(false);
            controlsPlantsportationCancel[i].SetActive(false);
            controlsPlantsportationUndo[i].SetActive(false);
        }
        
        controlsDefault.SetActive(false);
        controlsApply.SetActive(false);
        
        // Cleared last, after the objects are inactive; until this line the flag keeps whatever
        // value it had while the fade ran.
        isPopupCreated = false;
    }
}
