/*
 * Collapses a stage in timed phases. A coroutine started once waits out a per-phase delay, then
 * gathers a slab of cells and decorations along the stage's shattering axis and gives each its own
 * Shatter coroutine, which jitters it, drops and shrinks it, then disables it and clears its cell.
 * Meanwhile the controller plays quake sounds, shakes every gameplay camera and animates mini-map
 * blocks. The phase index, elapsed shatter time and fall flag are shared with Shatter and with
 * IsInShatterArea and IsInFallArea, which test positions against per-phase bounds from
 * StageSetting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldShatterController : MonoBehaviour {
    // shaking value
    private const float BLOCK_SHAKE_DELTA_POSITION = 0.03f;
    /// <summary>
    /// Position jitter is the largest offset in world units drawn on each axis around the original
    /// position; Shatter picks the decoration or block value by the StageDecoration tag.
    /// </summary>
    private const float DECORATION_SHAKE_DELTA_POSITION = 0.04f;
    /// <summary>
    /// Rotation jitter is in degrees around each original Euler angle, since Quaternion.Euler takes
    /// degrees.
    /// </summary>
    private const float BLOCK_SHAKE_DELTA_ROTATION = 2.5f;
    private const float DECORATION_SHAKE_DELTA_ROTATION = 1.5f;

    // falling value
    private const float MIN_FALL_DURATION = 0.4f;
    /// <summary>
    /// Each falling object draws its fall time between the minimum and this maximum, in seconds;
    /// Control adds this maximum to its wait so even the slowest fall ends before the phase does.
    /// </summary>
    private const float MAX_FALL_DURATION = 0.6f;

    /// <summary>
    /// Seconds counted since the coroutine began or the previous phase ended; compared against the
    /// scaled activation time of currentPhase.
    /// </summary>
    private float currentTime;
    /// <summary>
    /// Index into StageSetting's per-stage phase arrays; it rises by one after each phase, and
    /// Control stops once it equals the stage's phase count.
    /// </summary>
    private int currentPhase;
    /// <summary>
    /// Transforms shaken and dropped in the current phase, rebuilt when a phase begins; in phase 0
    /// it holds only decorations.
    /// </summary>
    private List<Transform> shatteringObject;
    /// <summary>
    /// Phase 0 blocks kept as Cell so Shatter can hold each one until the hero's auto-start no
    /// longer marks it.
    /// </summary>
    private List<Cell> shatteringObjectCell;
    /// <summary>
    /// Where the next decoration scan starts; it keeps the index of the last decoration taken, and
    /// the scan relies on decorations being ordered along the shattering axis.
    /// </summary>
    private int currentDecorationCounter;

    /// <summary>
    /// True from the start of a phase until its wait loop ends, so a second phase cannot start on
    /// top of it.
    /// </summary>
    private bool isShatteringActive;
    /// <summary>
    /// Set by Shatter when any object begins to fall and cleared at phase end; IsInFallArea uses it
    /// to choose between the current and the previous bound.
    /// </summary>
    private bool isFallActive;
    private float shakeDuration;
    /// <summary>
    /// Seconds elapsed since the current phase began shaking; zero between phases.
    /// </summary>
    private float shatterCurrentTime;
    /// <summary>
    /// Highest mini-map column marked in any phase so far; never reset, so random falling mini
    /// blocks only use columns past it.
    /// </summary>
    private int currentPhaseMiniMapColumn;

    public void Start() {
        // Starts the phase loop once; it runs until victory or until the last phase has shattered.
        StartCoroutine(Control()); 
    }

    /// <summary>
    /// Polls about every 0.01 s; a pause holds it without counting time, and victory ends it for
    /// good.
    /// </summary>
    private IEnumerator Control() {
        while (true) {
            while (GameplayState.Instance.isGamePause)
                yield return new WaitForSeconds(0.01f);
            if (GameplayState.Instance.isGameVictory)
                yield break;
            currentTime += Time.deltaTime;

            Difficulty gameDifficulty = PlayerState.Instance.difficulty;
            // When opponent data is present, delays are computed as for HARD whatever the player's
            // own setting.
            if (MultiplayerManager.Instance.HasOpponentData())
                gameDifficulty = Difficulty.HARD;

            // Phase 0 waits the configured time as is; later phases multiply it by 4 minus the
            // difficulty value, so a configured 5 s becomes 15 s on EASY (1), 10 s on NORMAL (2)
            // and 5 s on HARD (3).
            if (!isShatteringActive && currentTime > StageSetting.Instance.shatteringActiveTime[PlayerState.Instance.indexStage][currentPhase] * (currentPhase == 0 ? 1 : 4 - (int)gameDifficulty)) {
                isShatteringActive = true;

                shatteringObject = new List<Transform>();
                shatteringObjectCell = new List<Cell>();
                // The three branches run the same scan with the axes permuted: k walks the
                // shattering axis from the previous phase's bound (0 in phase 0) up to and
                // including this phase's bound, while i and j cover the other two stage
                // dimensions.
                if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
                    for (int i = 0; i < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z; i++) {
                        for (int j = 0; j < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].y; j++) {
                            for (int k = (currentPhase - 1 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]; k++) {
                                // Missing cells are skipped, and a cell holding a plantsportation
                                // target is left standing and unshaken.
                                if (GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).IsPlantsportationTargetHere()) {
                                    // Only phase 0 blocks go through the Cell list, so only they
                                    // wait for the hero's auto-start before falling.
                                    if (currentPhase == 0) {
                                        shatteringObjectCell.Add(GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)));
                                    }
                                    else {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).GetTransform());
                                    }
                                    GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).SetShake(true);
                                }
                            }

                            // From phase 1 on, the previous phase's slab is swept again, so any
                            // block still present there is shaken and dropped along with this
                            // phase.
                            if (currentPhase > 0) {
                                for (int k = (currentPhase - 2 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 2]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]; k++) {
                                    if (GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).IsPlantsportationTargetHere()) {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).GetTransform());
                                        GameplayState.Instance.stage.GetCell(new Vector3(k, j, i)).SetShake(true);
                                    }
                                }
                            }
                        }
                    }
                        
                    // Decorations are taken while their x lies before this phase's bound; the
                    // first one at or past it ends the scan.
                    for (int i = currentDecorationCounter; i < GameplayState.Instance.stage.GetDecoration().Length; i++) {
                        if (GameplayState.Instance.stage.GetDecoration()[i].transform.position.x < StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]) {
                            shatteringObject.Add(GameplayState.Instance.stage.GetDecoration()[i].transform);
                            currentDecorationCounter = i;
                        }
                        else
                            break;
                    }
                }
                else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS) {
                    for (int i = 0; i < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x; i++) {
                        for (int j = 0; j < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z; j++) {
                            for (int k = (currentPhase - 1 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]; k++) {
                                if (GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).IsPlantsportationTargetHere()) {
                                    if (currentPhase == 0) {
                                        shatteringObjectCell.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)));
                                    }
                                    else {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).GetTransform());
                                    }
                                    GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).SetShake(true);
                                }
                            }

                            if (currentPhase > 0) {
                                for (int k = (currentPhase - 2 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 2]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]; k++) {
                                    if (GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).IsPlantsportationTargetHere()) {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).GetTransform());
                                        GameplayState.Instance.stage.GetCell(new Vector3(i, k, j)).SetShake(true);
                                    }
                                }
                            }
                        }
                    }
                        
                    for (int i = currentDecorationCounter; i < GameplayState.Instance.stage.GetDecoration().Length; i++) {
                        // A decoration's height gets 5 added before the comparison: with a bound
                        // of 10, y = 4 gives 9 and is taken, while y = 6 gives 11 and ends the
                        // scan.
                        if (GameplayState.Instance.stage.GetDecoration()[i].transform.position.y + 5 < StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]) {
                            shatteringObject.Add(GameplayState.Instance.stage.GetDecoration()[i].transform);
                            currentDecorationCounter = i;
                        }
                        else
                            break;
                    }
                }
                else {
                    // Z axis: k walks z while i and j cover x and y; decorations are compared by z
                    // without an offset.
                    for (int i = 0; i < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x; i++) {
                        for (int j = 0; j < StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].y; j++) {
                            for (int k = (currentPhase - 1 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]; k++) {
                                if (GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).IsPlantsportationTargetHere()) {
                                    if (currentPhase == 0) {
                                        shatteringObjectCell.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)));
                                    }
                                    else {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).GetTransform());
                                    }
                                    GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).SetShake(true);
                                }
                            }

                            if (currentPhase > 0) {
                                for (int k = (currentPhase - 2 < 0 ? 0 : StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 2]); k <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1]; k++) {
                                    if (GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)) != null && !GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).IsPlantsportationTargetHere()) {
                                        shatteringObject.Add(GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).GetTransform());
                                        GameplayState.Instance.stage.GetCell(new Vector3(i, j, k)).SetShake(true);
                                    }
                                }
                            }
                        }
                    }
                        
                    for (int i = currentDecorationCounter; i < GameplayState.Instance.stage.GetDecoration().Length; i++) {
                        if (GameplayState.Instance.stage.GetDecoration()[i].transform.position.z < StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase]) {
                            shatteringObject.Add(GameplayState.Instance.stage.GetDecoration()[i].transform);
                            currentDecorationCounter = i;
                        }
                        else
                            break;
                    }
                }

                // Each object gets its own coroutine and all run side by side; the wait loop below
                // only has to outlast the slowest.
                if (currentPhase == 0) {
                    foreach (Cell objectCell in shatteringObjectCell) {
                        StartCoroutine(Shatter(objectCell.GetTransform(), objectCell));
                    }
                }
                foreach(Transform objectTransform in shatteringObject) {
                    StartCoroutine(Shatter(objectTransform));
                }
                
                // The first quake sound plays during the shake and the second after it, each
                // stopping the other; every follow camera shakes until the phase ends.
                SoundManager.Instance.PlayPriority(SoundEffect.SHATTER_QUAKE_1, Camera.main.transform.localPosition, 0f, true);
                SoundManager.Instance.StopPriority(SoundEffect.SHATTER_QUAKE_2);
                for (int i = 0; i < GameplayState.Instance.cameraGameplayFollow.Length; i++)
                    StartCoroutine(GameplayState.Instance.cameraGameplayFollow[i].ShatterShakeStartCamera());

                // From phase 1 on, the mini map turns red for the longest shake, and each listed
                // mini block gets a delay drawn from the same shake time ±0.5 s range that Shatter
                // uses.
                if (currentPhase > 0) {
                    StartCoroutine(GameplayState.Instance.gameplayInterface.ToggleRedMiniMap(StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] + 0.5f));
                    Vector2[] miniBlockShatteringIndex = StageSetting.Instance.miniBlockShatteringIndex[PlayerState.Instance.indexStage][currentPhase];
                    foreach (Vector2 index in miniBlockShatteringIndex) {
                        StartCoroutine(GameplayState.Instance.gameplayInterface.ToggleRedFallMiniBlock(Mathf.RoundToInt(index.x), Mathf.RoundToInt(index.y), Random.Range(StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] - 0.5f, StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] + 0.5f)));
                        // Keeps the largest column seen, e.g. indices with y 4, 7 and 6 leave 7.
                        currentPhaseMiniMapColumn = Mathf.RoundToInt(index.y) > currentPhaseMiniMapColumn ? Mathf.RoundToInt(index.y) : currentPhaseMiniMapColumn;
                    }
                }

                // Runs long enough for the longest shake (shake time + 0.5 s) plus the longest
                // fall, e.g. a 3 s shake time gives about 4.1 s. Pausing stalls progress, and
                // victory ends the coroutine mid-phase.
                for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / (StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] + 0.5f + MAX_FALL_DURATION))) {
                    while (GameplayState.Instance.isGamePause)
                        yield return new WaitForSeconds(0.01f);
                    if (GameplayState.Instance.isGameVictory)
                        yield break;
                    // Read through GetShatterCurrentTime and subtracted in Shatter, so a Shatter
                    // started later in the phase shortens its shake to finish with the rest.
                    shatterCurrentTime += Time.deltaTime;

                    // Random falling mini blocks keep being driven while the phase runs.
                    ControlFallRandomMiniBlock();

                    yield return new WaitForSeconds(0.01f);
                }

                SoundManager.Instance.PlayPriority(SoundEffect.SHATTER_QUAKE_2, Camera.main.transform.localPosition, 0f, false);
                SoundManager.Instance.StopPriority(SoundEffect.SHATTER_QUAKE_1);
                for (int i = 0; i < GameplayState.Instance.cameraGameplayFollow.Length; i++)
                    StartCoroutine(GameplayState.Instance.cameraGameplayFollow[i].ShatterShakeFinishCamera());

                // Resetting here starts the next phase's delay and sends IsInFallArea back to the
                // previous-phase bound until something falls again.
                currentTime = 0f;
                shatterCurrentTime = 0f;
                isShatteringActive = false;
                isFallActive = false;
                currentPhase++;
                // Analytics receives the number of phases completed so far.
                AnalyticsState.Instance.deathShatteringPhase = currentPhase;

                // After the last phase nothing more shatters, so the coroutine ends.
                if (currentPhase == StageSetting.Instance.shatteringPhaseCount[PlayerState.Instance.indexStage])
                    yield break;
            }

            // Between phases only the random mini-block falls are driven.
            ControlFallRandomMiniBlock();
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Tries three slots; each slot that reports itself enabled gets a mini block falling in a
    /// column from currentPhaseMiniMapColumn + 1 to 20, since the integer Random.Range excludes its
    /// upper bound (e.g. 7 gives 8 to 20).
    /// </summary>
    private void ControlFallRandomMiniBlock() {
        for (int i = 0; i < 3; i++) {
            if (GameplayState.Instance.gameplayInterface.IsEnableFallRandomMiniBlock(i))
                StartCoroutine(GameplayState.Instance.gameplayInterface.FallRandomMiniBlock(i, Random.Range(currentPhaseMiniMapColumn, 20) + 1, currentPhase));
        }
    }

    /// <summary>
    /// Pops the mini-map blocks of every phase not yet shattered, one after another with a tap
    /// sound, each waiting for its pop to finish. Setting isInputVictoryScreen cuts the playback
    /// short, and the flag is set back to false at the end either way.
    /// </summary>
    public IEnumerator ControlPopMiniMapVictory() {
        for (int i = currentPhase; i < StageSetting.Instance.shatteringPhaseCount[PlayerState.Instance.indexStage]; i++) {
            if (GameplayState.Instance.isInputVictoryScreen)
                break;
            Vector2[] miniBlockShatteringIndex = StageSetting.Instance.miniBlockShatteringIndex[PlayerState.Instance.indexStage][i];
            for (int j = 0; j < miniBlockShatteringIndex.Length; j++) {
                if (GameplayState.Instance.isInputVictoryScreen)
                    break;
                SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0f);
                yield return StartCoroutine(GameplayState.Instance.gameplayInterface.PopMiniMapVictory(Mathf.RoundToInt(miniBlockShatteringIndex[j].x), Mathf.RoundToInt(miniBlockShatteringIndex[j].y)));
            }
            yield return new WaitForSeconds(0.01f);
        }

        if (!GameplayState.Instance.isInputVictoryScreen) {
            SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0f);
            // Final pop at mini-map index (1, 19), only when the playback ran to the end.
            yield return StartCoroutine(GameplayState.Instance.gameplayInterface.PopMiniMapVictory(1, 19));
        }

        GameplayState.Instance.isInputVictoryScreen = false;
    }

    /// <summary>
    /// Shakes one object around its starting pose, then drops it 1.5 units while shrinking it to
    /// nothing and deactivates it; for a block it also marks the cell as falling and clears it from
    /// the stage. Control passes objectCell only for phase 0 blocks.
    /// </summary>
    public IEnumerator Shatter(Transform objectTransform, Cell objectCell = null) {
        // Shake time ±0.5 s minus the time already spent in this phase; e.g. a draw of 2.8 s
        // started 1 s into the phase shakes for 1.8 s.
        float shakeDuration = Random.Range(StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] - 0.5f, StageSetting.Instance.shatteringShakeTime[PlayerState.Instance.indexStage][currentPhase] + 0.5f) - shatterCurrentTime;
        // Position and rotation are captured once and every jitter is drawn around them, so the
        // object doesn't drift while shaking.
        Vector3 objectPosition = objectTransform.position;
        float deltaPosition = objectTransform.CompareTag ("StageDecoration") ? DECORATION_SHAKE_DELTA_POSITION : BLOCK_SHAKE_DELTA_POSITION;
        Vector3 objectRotation = objectTransform.rotation.eulerAngles;
        float deltaRotation = objectTransform.CompareTag ("StageDecoration") ? DECORATION_SHAKE_DELTA_ROTATION : BLOCK_SHAKE_DELTA_ROTATION;

        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / shakeDuration)) {
            // Pause or undo freezes the shake without advancing t.
            while (GameplayState.Instance.isGamePause || GameplayState.Instance.isGameUndo)
                yield return new WaitForSeconds(0.01f);

            // A block stops here without falling if its cell has been cleared or now holds a
            // plantsportation source; decorations have no cell to check.
            if (!objectTransform.CompareTag("StageDecoration")) {
                if (GameplayState.Instance.stage.GetCell (objectPosition) == null || GameplayState.Instance.stage.GetCell (objectPosition).IsPlantsportationSourceHere ())
                    yield break;
            }

            objectTransform.position = new Vector3 (Random.Range (objectPosition.x - deltaPosition, objectPosition.x + deltaPosition), Random.Range (objectPosition.y - deltaPosition, objectPosition.y + deltaPosition), Random.Range (objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
			objectTransform.rotation = Quaternion.Euler (Random.Range (objectRotation.x - deltaRotation, objectRotation.x + deltaRotation), Random.Range (objectRotation.y - deltaRotation, objectRotation.y + deltaRotation), Random.Range (objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));

            yield return new WaitForSeconds(0.01f);
        }
        // A phase 0 block holds its last jittered pose until the hero's auto-start no longer marks
        // its cell.
        if (objectCell != null)
            while (objectCell.IsHeroAutoStartHere()) yield return new WaitForSeconds(0.01f);

        if (!objectTransform.CompareTag("StageDecoration")) {
            int playerIndex = 0;
            // Sound goes to player 0 except in local speedrace, where the index comes from the
            // block's grandparent name: its text from the seventh character on must parse as an
            // integer, so "2" there gives index 1, and anything else makes int.Parse throw.
            if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
                playerIndex = 0;
            }
            else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
                playerIndex = int.Parse(objectTransform.parent.parent.name.Substring(6)) - 1;
            }
            SoundManager.Instance.PlayNormal(SoundEffect.SHATTER_FALL, objectPosition, 0f, playerIndex);

            GameplayState.Instance.stage.GetCell(objectPosition).SetFall(true);
        }
        // The fall starts from the current height, which may include the last shake offset, and
        // ends 1.5 units lower.
        float sourceHeight = objectTransform.position.y;
        float targetHeight = sourceHeight - 1.5f;

        float fallDuration = Random.Range(MIN_FALL_DURATION, MAX_FALL_DURATION);
        // Once anything falls, IsInFallArea tests against the current phase's bound.
        isFallActive = true;
        // Only pause holds the fall; undo does not. Height eases in and out cubically, x and z
        // keep jittering, and scale shrinks linearly from 1 to 0.
        for (float t = 0f; t < 1f; t += Time.deltaTime * (1f / fallDuration)) {
            while (GameplayState.Instance.isGamePause)
                yield return new WaitForSeconds(0.01f);
            objectTransform.position = new Vector3 (Random.Range (objectPosition.x - deltaPosition, objectPosition.x + deltaPosition), Mathfx.EaseInOutCubic(sourceHeight, targetHeight, t), Random.Range (objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
            objectTransform.rotation = Quaternion.Euler (Random.Range (objectRotation.x - deltaRotation, objectRotation.x + deltaRotation), Random.Range (objectRotation.y - deltaRotation, objectRotation.y + deltaRotation), Random.Range (objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));

            objectTransform.localScale = Vector3.one * Mathfx.Linear(1f, 0f, t);

            yield return new WaitForSeconds(0.01f);
        }

        // Forces exact zero scale, since the loop ends before t reaches 1.
        objectTransform.localScale = Vector3.zero;
        objectTransform.gameObject.SetActive (false);

        if (!objectTransform.CompareTag("StageDecoration")) {
            // The next phase's sweep of this slab and the shake check above both skip a cleared
            // cell.
            GameplayState.Instance.stage.SetCellNull(objectPosition);
        }
    }

    /// <summary>
    /// Seconds into the current phase's shake and fall, or 0 when no phase is running.
    /// </summary>
    public float GetShatterCurrentTime() {
        return shatterCurrentTime;
    }

    /// <summary>
    /// True when the position's coordinate on the shattering axis is at or before the current
    /// phase's bound; e.g. with the X axis and bound 7, x = 7 is inside and x = 7.5 is not.
    /// </summary>
    public bool IsInShatterArea(Vector3 position) {
        if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
            return position.x <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
        }
        else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS) {
            return position.y <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
        }
        else {
            return position.z <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
        }
    }

    /// <summary>
    /// False in phase 0. While anything falls it tests against the current phase's bound, otherwise
    /// against the previous one; e.g. with bounds 3 then 7 in phase 1, x = 5 counts only once the
    /// fall has begun.
    /// </summary>
    public bool IsInFallArea(Vector3 position) {
        if (currentPhase - 1 < 0)
            return false;
        if (isFallActive) {
            if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
                return position.x <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
            }
            else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS) {
                return position.y <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
            }
            else {
                return position.z <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase];
            }
        }
        else {
            if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
                return position.x <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1];
            }
            else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS) {
                return position.y <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1];
            }
            else {
                return position.z <= StageSetting.Instance.shatteringBlockBound[PlayerState.Instance.indexStage][currentPhase - 1];
            }
        }
    }
}
