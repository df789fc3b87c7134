/*
 * Runs the timed animations of the gameplay interface's end screens and menus: the online minimap
 * and opponent panel, the victory score sequence, the win title, the hover highlight over menu
 * buttons, and the red warning flashes on the minimap and on falling mini blocks. Most methods are
 * coroutines that step a progress value i from 0 toward 1 by Time.deltaTime times a rate, yield
 * 0.01 s per step, and then snap to the end state. They share fields of the partial class: the in
 * and out positions, the tempColor scratch value, the hover target fields and miniBlockCount,
 * which ToggleRedFallMiniBlock lowers and the score methods read. The score steps check
 * GameplayState.Instance.isInputVictoryScreen to skip ahead, and HoldHideDifficultyBonus clears
 * it. The ShowHoverIn methods place hoverRight on a button and return that button's instance id,
 * which MoveHoverInScreen takes to glide the highlight to another button.
 */
using System.Collections;
using UnityEngine;

public partial class GameplayInterface {

    /// <summary>
    /// Enlarges the minimap, its hero and opponent markers and its block root by mapScale, moves
    /// them to their out positions, then slides the map and block root in while both markers fade
    /// from transparent to opaque.
    /// </summary>
    public IEnumerator ShowOnlineMap() {
        map.SetActive(true);

        // The scales are multiplied rather than set, so each call compounds them: one call gives
        // 1.2 times the starting size, a second gives 1.44.
        mapScale = 1.2f;
        miniMapTransform.localScale *= mapScale;
        miniHeroTransform[0].localScale *= mapScale;
        miniOpponent.transform.localScale *= mapScale;
        miniBlockRootTransform.localScale *= mapScale;

        mapTransform.localPosition = mapVictoryPosition;
        miniMapTransform.localPosition = miniMapVictoryOutPosition;
        miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;
        // Adding y * (mapScale - 1) to y scales the marker's height with the map, so a y of 0.5
        // becomes 0.6; the out position's z is added to the current z rather than replacing it.
        miniHeroTransform[0].localPosition += new Vector3(0, miniHeroTransform[0].localPosition.y * (mapScale - 1), miniHeroVictoryOutPosition.z);
        miniOpponent.transform.localPosition += new Vector3(0, miniOpponent.transform.localPosition.y * (mapScale - 1), miniHeroVictoryOutPosition.z);

        // With a rate of 2.5 and one step per frame, the slide takes about 0.4 s; positions follow
        // EaseOutCubic while alpha grows linearly with i.
        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f) {
            miniMapTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniMapVictoryOutPosition.x, miniMapVictoryInPosition.x, i),
                                                         Mathfx.EaseOutCubic(miniMapVictoryOutPosition.y, miniMapVictoryInPosition.y, i),
                                                         Mathfx.EaseOutCubic(miniMapVictoryOutPosition.z, miniMapVictoryInPosition.z, i));
            miniBlockRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.x, miniBlockRootVictoryInPosition.x, i),
                                                               Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.y, miniBlockRootVictoryInPosition.y, i),
                                                               Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.z, miniBlockRootVictoryInPosition.z, i));
            // Color is a struct, so the material colour is read into the shared tempColor, its
            // alpha changed, and the whole value written back.
            tempColor = miniHero[0].GetComponent<Renderer>().material.color;
            tempColor.a = Mathfx.Linear(0, 1, i);
            miniHero[0].GetComponent<Renderer>().material.color = tempColor;

            tempColor = miniOpponent.GetComponent<Renderer>().material.color;
            tempColor.a = Mathfx.Linear(0, 1, i);
            miniOpponent.GetComponent<Renderer>().material.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }
        // The loop exits with i just below 1, so the final positions and full alpha are set
        // explicitly here.
        miniMapTransform.localPosition = miniMapVictoryInPosition;
        miniBlockRootTransform.localPosition = miniBlockRootVictoryInPosition;
        tempColor = miniHero[0].GetComponent<Renderer>().material.color;
        tempColor.a = 1;
        miniHero[0].GetComponent<Renderer>().material.color = tempColor;

        tempColor = miniOpponent.GetComponent<Renderer>().material.color;
        tempColor.a = 1;
        miniOpponent.GetComponent<Renderer>().material.color = tempColor;
    }

    /// <summary>
    /// Shifts the opponent's name, status and avatar by a resolution-dependent offset from the
    /// camera tagged CameraInterface, then shows them; without that camera the offset stays zero
    /// and only z changes.
    /// </summary>
    public IEnumerator ShowOnlineOpponent() {
        yield return new WaitForSeconds(0.01f);

        Vector3 offset = Vector3.zero;
        GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");
        if(cameraInterfaceObject != null) {
            offset = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.51f, -0.18f), cameraInterfaceObject.GetComponent<Camera>());
        }

        // Each element keeps its own x and y plus the offset, but all three take the same z from
        // miniHeroVictoryInPosition.
        Vector3 position = onlineOpponentName.transform.localPosition;
        onlineOpponentName.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
        onlineOpponentName.SetActive(true);

        position = onlineOpponentStatus.transform.localPosition;
        onlineOpponentStatus.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
        onlineOpponentStatus.SetActive(true);

        position = onlineOpponentAvatar.transform.localPosition;
        onlineOpponentAvatar.transform.localPosition = new Vector3(position.x + offset.x, position.y + offset.y, miniHeroVictoryInPosition.z);
        onlineOpponentAvatar.SetActive(true);
    }

    /// <summary>
    /// Undoes ShowOnlineOpponent by subtracting a freshly computed offset and hiding the elements;
    /// x and y return to where they were only if the camera gives the same offset as before.
    /// </summary>
    public IEnumerator HideOnlineOpponent() {
        yield return new WaitForSeconds(0.01f);

        Vector3 offset = Vector3.zero;
        GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");
        if(cameraInterfaceObject != null) {
            offset = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.51f, -0.18f), cameraInterfaceObject.GetComponent<Camera>());
        }

        Vector3 position = onlineOpponentName.transform.localPosition;
        onlineOpponentName.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, miniHeroVictoryInPosition.z);
        onlineOpponentName.SetActive(false);

        position = onlineOpponentStatus.transform.localPosition;
        // Unlike the name, status and avatar take their z from offset.z here.
        onlineOpponentStatus.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, offset.z);
        onlineOpponentStatus.SetActive(false);

        position = onlineOpponentAvatar.transform.localPosition;
        onlineOpponentAvatar.transform.localPosition = new Vector3(position.x - offset.x, position.y - offset.y, offset.z);
        onlineOpponentAvatar.SetActive(false);
    }

    /// <summary>
    /// Shows the headline object and writes the text into both the headline and its outline
    /// TextMesh, after one 0.01 s wait.
    /// </summary>
    public IEnumerator ShowOnlineHeadline(string headline) {
        yield return new WaitForSeconds(0.01f);

        onlineHeadline.SetActive(true);

        TextMesh mesh = onlineHeadline.GetComponent<TextMesh>();
        if(mesh != null) {
            mesh.text = headline;
            // The outline is only updated when the headline itself has a TextMesh, so an outline
            // with text and a bare headline leaves the outline unchanged.
            mesh = onlineHeadlineOutline.GetComponent<TextMesh>();
            if(mesh != null) {
                mesh.text = headline;
            }
        }
    }

    /// <summary>
    /// Hides the headline only when IsHeadlineValid accepts the given string; otherwise it stays
    /// visible.
    /// </summary>
    public IEnumerator HideOnlineHeadline(string headline) {
        yield return new WaitForSeconds(0.01f);

        if(IsHeadlineValid(headline)) {
            onlineHeadline.SetActive(false);
        }
    }

    /// <summary>
    /// Slides the score and the difficulty bonus title in from their out positions while fading
    /// them in over about 0.5 s.
    /// </summary>
    public IEnumerator ShowDifficultyBonusScore() {
        score.SetActive(true);
        difficultyBonusTitle.SetActive(true);

        for (float i = 0; i < 1; i += Time.deltaTime * 2) {
            // A victory-screen input ends the slide at once; the flag is left set here, so a
            // HoldHideDifficultyBonus run right after also ends immediately and is what clears it.
            if (GameplayState.Instance.isInputVictoryScreen) {
                break;
            }

            scoreTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreOutPosition.x, scoreInPosition.x, i),
                                                       Mathfx.EaseOutCubic(scoreOutPosition.y, scoreInPosition.y, i),
                                                       Mathfx.EaseOutCubic(scoreOutPosition.z, scoreInPosition.z, i));

            difficultyBonusTitleTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.x, difficultyBonusTitleInPosition.x, i),
                                                                      Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.y, difficultyBonusTitleInPosition.y, i),
                                                                      Mathfx.EaseOutCubic(difficultyBonusTitleOutPosition.z, difficultyBonusTitleInPosition.z, i));

            tempColor = scoreMaterial.color;
            tempColor.a = Mathfx.Linear(0, 1, i);
            scoreMaterial.color = tempColor;

            tempColor = difficultyBonusTitleMaterial.color;
            tempColor.a = Mathfx.Linear(0, 1, i);
            difficultyBonusTitleMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }
        // Snapping to the in positions after the loop also gives a skipped slide its final layout.
        scoreTransform.localPosition = scoreInPosition;
        difficultyBonusTitleTransform.localPosition = difficultyBonusTitleInPosition;
        tempColor = scoreMaterial.color;
        tempColor.a = 1;
        scoreMaterial.color = tempColor;
        tempColor = difficultyBonusTitleMaterial.color;
        tempColor.a = 1;
        difficultyBonusTitleMaterial.color = tempColor;
    }

    /// <summary>
    /// Shows the difficulty bonus as the score, holds it for about 2 s unless skipped, then hides
    /// the bonus title and clears the skip flag.
    /// </summary>
    public IEnumerator HoldHideDifficultyBonus() {
        // The bonus table is indexed by the current difficulty cast to int; adding string.Empty
        // turns the number into text.
        scoreTextMesh.text = DIFFICULTY_BONUS[(int) PlayerState.Instance.difficulty] + string.Empty;
        for (float i = 0; i < 1; i += Time.deltaTime * 0.5f) {
            if (GameplayState.Instance.isInputVictoryScreen) {
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
        tempColor = difficultyBonusTitleMaterial.color;
        tempColor.a = 0;
        difficultyBonusTitleMaterial.color = tempColor;
        difficultyBonusTitle.SetActive(false);

        // Clearing the flag here means a later skippable step, such as CountingScore, needs a new
        // input to be skipped.
        GameplayState.Instance.isInputVictoryScreen = false;
    }

    /// <summary>
    /// Counts the displayed score up from the difficulty bonus by the block points, spreading the
    /// points over 0.25 s per remaining mini block.
    /// </summary>
    public IEnumerator CountingScore() {
        int currentScore = DIFFICULTY_BONUS[(int) PlayerState.Instance.difficulty];
        int totalScore = miniBlockCount * MINI_BLOCK_SCORE[(int) PlayerState.Instance.difficulty];
        int totalScoreTemp = totalScore;
        // For example, 8 remaining blocks give a 2 s count.
        float countingDuration = miniBlockCount * 0.25f;
        float countingDurationTemp = countingDuration;

        for (float i = 0; i < 1; i += Time.deltaTime * (1 / countingDuration)) {
            if (GameplayState.Instance.isInputVictoryScreen) {
                break;
            }

            // Each step adds the points still owed divided by the time still left, times this
            // frame's time, rounded. With 80 points over 2 s and 0.02 s frames that is 0.8,
            // rounded to 1; with 2 points over 0.5 s it is 0.08, rounded to 0, so the text stays
            // at the bonus until the final line.
            int deltaScore = Mathf.RoundToInt((totalScoreTemp / countingDurationTemp) * Time.deltaTime);
            currentScore += deltaScore;
            scoreTextMesh.text = currentScore + string.Empty;

            totalScoreTemp = totalScoreTemp - deltaScore;
            countingDurationTemp = countingDurationTemp - Time.deltaTime;

            yield return new WaitForSeconds(0.01f);
        }
        // Rounding drift and skipping both leave the counter off the real total, so the exact
        // bonus plus block points is written at the end.
        scoreTextMesh.text = (DIFFICULTY_BONUS[(int) PlayerState.Instance.difficulty] + miniBlockCount * MINI_BLOCK_SCORE[(int) PlayerState.Instance.difficulty]) + string.Empty;
    }

    /// <summary>
    /// Moves the score from its in position to its last position over about 0.5 s; unlike the
    /// earlier steps it cannot be skipped.
    /// </summary>
    public IEnumerator ShowScoreFinal() {
        for (float i = 0; i < 1; i += Time.deltaTime * 2) {
            scoreTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreInPosition.x, scoreLastPosition.x, i),
                                                       Mathfx.EaseOutCubic(scoreInPosition.y, scoreLastPosition.y, i),
                                                       Mathfx.EaseOutCubic(scoreInPosition.z, scoreLastPosition.z, i));
            yield return new WaitForSeconds(0.01f);
        }
        scoreTransform.localPosition = scoreLastPosition;
    }

    /// <summary>
    /// Computes the stage total the same way CountingScore ends, stores it as the stage's best when
    /// higher, and slides the score title in while fading it up.
    /// </summary>
    public IEnumerator ShowScoreTitle() {
        int totalScore = DIFFICULTY_BONUS[(int) PlayerState.Instance.difficulty] + miniBlockCount * MINI_BLOCK_SCORE[(int) PlayerState.Instance.difficulty];

        // Only a strictly higher score replaces the best; a tie keeps the stored score and
        // difficulty. The difficulty is recorded alongside the new best.
        if(totalScore > PlayerState.Instance.stageScore[PlayerState.Instance.indexStage]) {
            PlayerState.Instance.stageScore[PlayerState.Instance.indexStage] = totalScore;
            PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] = PlayerState.Instance.difficulty;
            scoreTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayNewBestScore");
            // Achievements are checked only in single player mode, after the new best has been stored, so
            // the checks see the updated scores.
            if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
                AchievementReportManager.Instance.CheckAgileDreamer();
                AchievementReportManager.Instance.CheckRunningSage();
            }
        }

        // The title text is only set on a new best, so otherwise the object shows whatever text it
        // already holds.
        scoreTitle.SetActive(true);

        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f) {
            scoreTitleTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(scoreTitleOutPosition.x, scoreTitleInPosition.x, i),
                                                            Mathfx.EaseOutCubic(scoreTitleOutPosition.y, scoreTitleInPosition.y, i),
                                                            Mathfx.EaseOutCubic(scoreTitleOutPosition.z, scoreTitleInPosition.z, i));

            tempColor = scoreTitleMaterial.color;
            tempColor.a = Mathfx.Linear(0, 1, i);
            scoreTitleMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }
        scoreTitleTransform.localPosition = scoreTitleInPosition;
        tempColor = scoreTitleMaterial.color;
        tempColor.a = 1;
        scoreTitleMaterial.color = tempColor;
    }

    /// <summary>
    /// Sets the victory texts for the local and online speed-race modes, then slides in the trophy
    /// and both text lines; the two lines fade in while the trophy only moves.
    /// </summary>
    public IEnumerator ShowWinTitle(bool isOnlineWin, int playerIndex = 0) {
        if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            victoryStageNumberTextMesh.text = LocalizationManager.Instance.GetText("GameplayWinner");
            // playerIndex counts from 0, so index 0 is shown as player 1.
            victoryStageNameTextMesh.text = LocalizationManager.Instance.GetText("GameplayPlayer") + (playerIndex + 1);
        }
        else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            victoryStageNumberTextMesh.text = MultiplayerManager.Instance.GetUserName();
            victoryStageNameTextMesh.text = isOnlineWin ? LocalizationManager.Instance.GetText("GameplayWin") : LocalizationManager.Instance.GetText("GameplayLose");
        }

        trophy.SetActive(true);
        victoryStageNumber.SetActive(true);
        victoryStageName.SetActive(true);

        // Positions follow EaseOutCubic but alpha uses EaseInCubic, so the text becomes visible
        // mostly near the end of the roughly 0.4 s slide.
        for (float i = 0; i < 1; i += Time.deltaTime * 2.5f) {
            trophyTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(trophyOutPosition.x, trophyInPosition.x, i),
                                                        Mathfx.EaseOutCubic(trophyOutPosition.y, trophyInPosition.y, i),
                                                        Mathfx.EaseOutCubic(trophyOutPosition.z, trophyInPosition.z, i));

            victoryStageNumberTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(victoryStageNumberOutPosition.x, victoryStageNumberInPosition.x, i),
                                                                    Mathfx.EaseOutCubic(victoryStageNumberOutPosition.y, victoryStageNumberInPosition.y, i),
                                                                    Mathfx.EaseOutCubic(victoryStageNumberOutPosition.z, victoryStageNumberInPosition.z, i));

            victoryStageNameTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(victoryStageNameOutPosition.x, victoryStageNameInPosition.x, i),
                                                                  Mathfx.EaseOutCubic(victoryStageNameOutPosition.y, victoryStageNameInPosition.y, i),
                                                                  Mathfx.EaseOutCubic(victoryStageNameOutPosition.z, victoryStageNameInPosition.z, i));

            tempColor = victoryStageNumberMaterial.color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, i);
            victoryStageNumberMaterial.color = tempColor;

            tempColor = victoryStageNameMaterial.color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, i);
            victoryStageNameMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }
        trophyTransform.localPosition = trophyInPosition;
        victoryStageNumberTransform.localPosition = victoryStageNumberInPosition;
        victoryStageNameTransform.localPosition = victoryStageNameInPosition;
        tempColor = victoryStageNumberMaterial.color;
        tempColor.a = 1;
        victoryStageNumberMaterial.color = tempColor;
        tempColor = victoryStageNameMaterial.color;
        tempColor.a = 1;
        victoryStageNameMaterial.color = tempColor;
    }

    /// <summary>
    /// Puts the hover highlight on the resume button and returns that button's instance id, so the
    /// caller can later pass it to MoveHoverInScreen.
    /// </summary>
    public int ShowHoverInPause() {
        hoverRightTransform.localPosition = resumeTransform.localPosition + new Vector3(4.5f, 0, 0);
        hoverRightTransform.localRotation = resumeTransform.localRotation;
        // The highlight is wider than the button by HOVER_OFFSET_WIDTH and sits 4.5 units to its
        // right, the same layout MoveHoverInScreen uses.
        hoverRightTransform.localScale = new Vector3(resumeWidth + HOVER_OFFSET_WIDTH, resumeHeight, 1);
        hoverRight.SetActive(true);

        return resumeInstanceID;
    }

    /// <summary>
    /// Picks the starting button on the death screen: restart by default, next stage in local speed
    /// race, and with opponent data either next stage or, when that is disabled, exit to menu.
    /// </summary>
    public int ShowHoverInDeath() {
        float width = restartStageWidth;
        float height = restartStageHeight;
        Transform transform = restartStageTransform;
        int instanceID = restartStageInstanceID;

        if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            width = nextStageWidth;
            height = nextStageHeight;
            transform = nextStageTransform;
            instanceID = nextStageInstanceID;
        }

        // This check comes last, so whenever opponent data exists it overrides both earlier
        // choices.
        if(MultiplayerManager.Instance.HasOpponentData()) {
            if(!IsNextStageDisabled()) {
                width = nextStageWidth;
                height = nextStageHeight;
                transform = nextStageTransform;
                instanceID = nextStageInstanceID;
            }
            else {
                width = exitToMenuWidth;
                height = exitToMenuHeight;
                transform = exitToMenuTransform;
                instanceID = exitToMenuInstanceID;
            }
        }

        hoverRightTransform.localPosition = transform.localPosition + new Vector3(4.5f, 0, 0);
        hoverRightTransform.localRotation = transform.localRotation;
        hoverRightTransform.localScale = new Vector3(width + HOVER_OFFSET_WIDTH, height, 1);
        hoverRight.SetActive(true);

        return instanceID;
    }

    /// <summary>
    /// Starts the victory-screen highlight on next stage, or on exit to menu when next stage is
    /// disabled, and returns that button's id.
    /// </summary>
    public int ShowHoverInVictory() {
        float width = nextStageWidth;
        float height = nextStageHeight;
        Transform transform = nextStageTransform;
        int instanceID = nextStageInstanceID;

        if(IsNextStageDisabled()) {
            width = exitToMenuWidth;
            height = exitToMenuHeight;
            transform = exitToMenuTransform;
            instanceID = exitToMenuInstanceID;
        }

        hoverRightTransform.localPosition = transform.localPosition + new Vector3(4.5f, 0, 0);
        hoverRightTransform.localRotation = transform.localRotation;
        hoverRightTransform.localScale = new Vector3(width + HOVER_OFFSET_WIDTH, height, 1);
        hoverRight.SetActive(true);

        return instanceID;
    }

    public void HideHoverRight() {
        hoverRight.SetActive(false);
    }

    /// <summary>
    /// Glides the highlight from where it is now to the button whose instance id matches, easing x,
    /// y and width over about 0.05 s at one step per frame.
    /// </summary>
    public IEnumerator MoveHoverInScreen(int instanceID) {
        tempHoverPosition = hoverRightTransform.localPosition;
        tempHoverScale = hoverRightTransform.localScale;

        if (instanceID == resumeInstanceID) {
            targetHoverPosition = resumeTransform.localPosition;
            targetHoverWidth = resumeWidth;
            targetHoverHeight = resumeHeight;
        }
        else if (instanceID == restartStageInstanceID) {
            targetHoverPosition = restartStageTransform.localPosition;
            targetHoverWidth = restartStageWidth;
            targetHoverHeight = restartStageHeight;
        }
        else if (instanceID == exitToMenuInstanceID) {
            targetHoverPosition = exitToMenuTransform.localPosition;
            targetHoverWidth = exitToMenuWidth;
            targetHoverHeight = exitToMenuHeight;
        }
        else if (instanceID == nextStageInstanceID) {
            targetHoverPosition = nextStageTransform.localPosition;
            targetHoverWidth = nextStageWidth;
            targetHoverHeight = nextStageHeight;
        }

        // The same 4.5 offset and extra width as the ShowHoverIn methods keep the glided highlight
        // aligned with one placed directly.
        targetHoverPosition = targetHoverPosition + new Vector3(4.5f, 0, 0);
        targetHoverWidth = targetHoverWidth + HOVER_OFFSET_WIDTH;

        // Height is set to the target at once on each step; only position and width are eased, and
        // scale z is kept.
        for (float i = 0; i < 1; i += Time.deltaTime * 20) {
            hoverRightTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, i),
                                                            Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, i),
                                                            targetHoverPosition.z);

            hoverRightTransform.localScale = new Vector3(Mathfx.EaseOutCubic(tempHoverScale.x, targetHoverWidth, i), targetHoverHeight, hoverRightTransform.localScale.z);
            yield return new WaitForSeconds(0.01f);
        }
        hoverRightTransform.localPosition = targetHoverPosition;
        hoverRightTransform.localScale = new Vector3(targetHoverWidth, targetHoverHeight, hoverRightTransform.localScale.z);
    }

    /// <summary>
    /// Flashes the minimap between red and white for shakeDuration seconds, then keeps flashing
    /// until the colour is near white so it does not stop on red.
    /// </summary>
    public IEnumerator ToggleRedMiniMap(float shakeDuration) {
        float currentColorValue = 0, previousColorValue = 0;
        bool isColorDown = false;

        for (float i = 0; i < 1; i += Time.deltaTime * (1 / shakeDuration)) {
            // While paused the coroutine waits without leaving the iteration, so paused time does
            // not add to i; a victory stops the flashing.
            while(GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            if(GameplayState.Instance.isGameVictory) {
                break;
            }

            previousColorValue = currentColorValue;
            // PingPong on Time.time moves back and forth between 0 and 1 every second; the
            // previous value shows whether it is falling.
            currentColorValue = Mathf.PingPong(Time.time, 1);
            isColorDown = currentColorValue < previousColorValue;

            // Color(1, v, v) is pure red at v = 0 and white at v = 1.
            miniMapMaterial.SetColor("_Color", new Color(1, currentColorValue, currentColorValue));

            yield return new WaitForSeconds(0.01f);
        }

        // Continues until the value reaches 0.9, but also stops when it turns downward again after
        // rising, so a peak just under 0.9 still ends the loop.
        while(currentColorValue < 0.9f) {
            while(GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            if(GameplayState.Instance.isGameVictory) {
                break;
            }

            // A falling value first has to turn upward; once rising, any drop means the peak has
            // passed.
            if (isColorDown) {
                if (currentColorValue >= previousColorValue) {
                    isColorDown = false;
                }
            }
            else {
                if (currentColorValue < previousColorValue) {
                    break;
                }
            }
            previousColorValue = currentColorValue;
            currentColorValue = Mathf.PingPong(Time.time, 1);
            miniMapMaterial.SetColor("_Color", new Color(1, currentColorValue, currentColorValue));

            yield return new WaitForSeconds(0.01f);
        }
        // The minimap is reset to white whichever way the loops ended.
        miniMapMaterial.SetColor("_Color", Color.white);
    }

    /// <summary>
    /// Shakes and flashes one mini block red for shakeDuration seconds, then drops it with its four
    /// small pieces while they shrink away, and finally hides all five.
    /// </summary>
    public IEnumerator ToggleRedFallMiniBlock(int row, int column, float shakeDuration) {
        Material miniBlockMaterial = miniBlock[row, column].GetComponent<Renderer>().material;
        float colorValue = 0;

        Vector3 miniBlockPosition = miniBlockTransform[row, column].localPosition;

        // The small-block grid has twice the resolution, so block (row, column) owns four cells;
        // block (1, 3) owns rows 2 and 3, columns 6 and 7.
        Vector3 miniBlockSmallPosition1 = miniBlockSmallTransform[row * 2, column * 2].localPosition;
        Vector3 miniBlockSmallPosition2 = miniBlockSmallTransform[(row * 2) + 1, column * 2].localPosition;
        Vector3 miniBlockSmallPosition3 = miniBlockSmallTransform[row * 2, (column * 2) + 1].localPosition;
        Vector3 miniBlockSmallPosition4 = miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localPosition;

        for (float i = 0; i < 1; i += Time.deltaTime * (1 / shakeDuration)) {
            while(GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            if(GameplayState.Instance.isGameVictory) {
                break;
            }

            // Jitter stays within 0.0015 of the stored position on x and y; z is kept.
            miniBlockTransform[row, column].localPosition = new Vector3(Random.Range(miniBlockPosition.x - 0.0015f, miniBlockPosition.x + 0.0015f),
                                                                        Random.Range(miniBlockPosition.y - 0.0015f, miniBlockPosition.y + 0.0015f),
                                                                        miniBlockPosition.z);
            colorValue = Mathf.PingPong(Time.time, 1);
            miniBlockMaterial.SetColor("_Color", new Color(1, colorValue, colorValue));
            yield return new WaitForSeconds(0.01f);
        }
        // The count drops even when victory broke the shake, and the score methods multiply it by
        // the block points, so each fallen block removes one block's worth from the total.
        miniBlockCount--;
        miniBlockMaterial.SetColor("_Color", Color.white);

        miniBlockSmall[row * 2, column * 2].SetActive(true);
        miniBlockSmall[(row * 2) + 1, column * 2].SetActive(true);
        miniBlockSmall[row * 2, (column * 2) + 1].SetActive(true);
        miniBlockSmall[(row * 2) + 1, (column * 2) + 1].SetActive(true);

        // The fall runs along local x, starting from the last jittered x, while y and z return to
        // the stored pre-shake values.
        float sourceHeightMiniBlock = miniBlockTransform[row, column].localPosition.x;
        float sourceHeightMiniBlockSmall1 = miniBlockSmallTransform[row * 2, column * 2].localPosition.x;
        float sourceHeightMiniBlockSmall2 = miniBlockSmallTransform[(row * 2) + 1, column * 2].localPosition.x;
        float sourceHeightMiniBlockSmall3 = miniBlockSmallTransform[row * 2, (column * 2) + 1].localPosition.x;
        float sourceHeightMiniBlockSmall4 = miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localPosition.x;

        // Each small piece gets a different random distance range, so the four pieces spread apart
        // as they fall.
        float targetHeightMiniBlock = sourceHeightMiniBlock + Random.Range(0.1f, 0.3f);
        float targetHeightMiniBlockSmall1 = sourceHeightMiniBlockSmall1 + Random.Range(0.2f, 0.3f);
        float targetHeightMiniBlockSmall2 = sourceHeightMiniBlockSmall2 + Random.Range(0.15f, 0.25f);
        float targetHeightMiniBlockSmall3 = sourceHeightMiniBlockSmall3 + Random.Range(0.1f, 0.2f);
        float targetHeightMiniBlockSmall4 = sourceHeightMiniBlockSmall4 + Random.Range(0.05f, 0.15f);

        float fallDuration = Random.Range(0.8f, 1.6f);

        // Fall time is random between 0.8 and 1.6 s; after a victory the loop exits at once and
        // the snap below finishes the block.
        for (float i = 0; i < 1; i += Time.deltaTime * (1 / fallDuration)) {
            while(GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            if(GameplayState.Instance.isGameVictory) {
                break;
            }

            miniBlockTransform[row, column].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlock, targetHeightMiniBlock, i),
                                                                        miniBlockPosition.y,
                                                                        miniBlockPosition.z);
            miniBlockSmallTransform[row * 2, column * 2].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlockSmall1, targetHeightMiniBlockSmall1, i),
                                                                                     miniBlockSmallPosition1.y,
                                                                                     miniBlockSmallPosition1.z);
            miniBlockSmallTransform[(row * 2) + 1, column * 2].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlockSmall2, targetHeightMiniBlockSmall2, i),
                                                                                           miniBlockSmallPosition2.y,
                                                                                           miniBlockSmallPosition2.z);
            miniBlockSmallTransform[row * 2, (column * 2) + 1].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlockSmall3, targetHeightMiniBlockSmall3, i),
                                                                                           miniBlockSmallPosition3.y,
                                                                                           miniBlockSmallPosition3.z);
            miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlockSmall4, targetHeightMiniBlockSmall4, i),
                                                                                                 miniBlockSmallPosition4.y,
                                                                                                 miniBlockSmallPosition4.z);
            // All five pieces shrink linearly from 0.00875 to 0 along the fall.
            miniBlockTransform[row, column].localScale = Vector3.one * Mathfx.Linear(0.00875f, 0, i);
            miniBlockSmallTransform[row * 2, column * 2].localScale = Vector3.one * Mathfx.Linear(0.00875f, 0, i);
            miniBlockSmallTransform[(row * 2) + 1, column * 2].localScale = Vector3.one * Mathfx.Linear(0.00875f, 0, i);
            miniBlockSmallTransform[row * 2, (column * 2) + 1].localScale = Vector3.one * Mathfx.Linear(0.00875f, 0, i);
            miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localScale = Vector3.one * Mathfx.Linear(0.00875f, 0, i);
            yield return new WaitForSeconds(0.01f);
        }
        // Snapping to the end positions and zero scale covers the fraction of i left over and a
        // victory break.
        miniBlockTransform[row, column].localPosition = new Vector3(targetHeightMiniBlock, miniBlockPosition.y, miniBlockPosition.z);
        miniBlockSmallTransform[row * 2, column * 2].localPosition = new Vector3(targetHeightMiniBlockSmall1, miniBlockSmallPosition1.y, miniBlockSmallPosition1.z);
        miniBlockSmallTransform[(row * 2) + 1, column * 2].localPosition = new Vector3(targetHeightMiniBlockSmall2, miniBlockSmallPosition2.y, miniBlockSmallPosition2.z);
        miniBlockSmallTransform[row * 2, (column * 2) + 1].localPosition = new Vector3(targetHeightMiniBlockSmall3, miniBlockSmallPosition3.y, miniBlockSmallPosition3.z);
        miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localPosition = new Vector3(targetHeightMiniBlockSmall4, miniBlockSmallPosition4.y, miniBlockSmallPosition4.z);

        miniBlockTransform[row, column].localScale = Vector3.zero;
        miniBlockSmallTransform[row * 2, column * 2].localScale = Vector3.zero;
        miniBlockSmallTransform[(row * 2) + 1, column * 2].localScale = Vector3.zero;
        miniBlockSmallTransform[row * 2, (column * 2) + 1].localScale = Vector3.zero;
        miniBlockSmallTransform[(row * 2) + 1, (column * 2) + 1].localScale = Vector3.zero;

        // The pieces are deactivated only after reaching zero scale, so they do not vanish while
        // still visible.
        miniBlock[row, column].SetActive(false);
        miniBlockSmall[row * 2, column * 2].SetActive(false);
        miniBlockSmall[(row * 2) + 1, column * 2].SetActive(false);
        miniBlockSmall[row * 2, (column * 2) + 1].SetActive(false);
        miniBlockSmall[(row * 2) + 1, (column * 2) + 1].SetActive(false);
    }
}
