/*
 * Lowers and raises a thorn plant depending on nearby blocks. Start fixes the plant's own cell,
 * the cell directly below and the 26 positions around it, then the Control coroutine polls every
 * 0.01 s. Whenever any of those positions holds a GARLIC block, the plant goes down and sets its
 * cell's vampirethorn-downward flag. When no garlic remains it comes back up, but only once no
 * hero is above the cell below. The coroutine ends when the cell below falls, and every wait
 * checks GameplayState.Instance.isGamePause.
 */
using System.Collections;
using UnityEngine;

public class VampirethornController : MonoBehaviour {

    /// <summary>
    /// Each down or up transition waits about this many seconds before switching to its idle clip.
    /// </summary>
    private const float UP_DOWN_DURATION = 0.5f;

    private Transform plantTransform;

    private Animation plantAnimation;
    private AnimationState[] plantAnimationState;

    /// <summary>
    /// These are the 26 positions of the 3×3×3 block around the plant, leaving out its own
    /// position.
    /// </summary>
    private Vector3[] surroundingPosition;

    private Cell cell, belowCell, tempCell;

    private int playerIndex;

    private bool isAlreadyPause;

    public void Awake() {
        plantTransform = transform;
        plantAnimation = GetComponent<Animation>();
        int i = 0;
        plantAnimationState = new AnimationState[plantAnimation.GetClipCount()];
        foreach (AnimationState state in plantAnimation) {
            plantAnimationState[i++] = state;
        }

        surroundingPosition = new Vector3[26];

        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            playerIndex = 0;
        }
        else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            // The grandparent's name is read from character 6 onward and reduced by 1, so "3"
            // there gives index 2, and other modes keep the default 0.
            playerIndex = int.Parse(plantTransform.parent.parent.name.Substring(6)) - 1;
        }
    }

    public void Start() {
        cell = GameplayState.Instance.stage.GetCell(plantTransform.position);
        // When the cell below falls, control ends, and a hero above it keeps a lowered plant down.
        belowCell = GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.position.x, plantTransform.position.y - 1, plantTransform.position.z));

        // Indices 0–8 are the layer below, 9–16 the same layer and 17–25 the layer above. Each
        // layer starts at its centre (skipped in the same layer), then goes +z, +x+z, +x, +x−z,
        // −z, −x−z, −x, −x+z. The positions come from the position at Start and are never
        // recomputed.
        surroundingPosition[0] = new Vector3(plantTransform.position.x, plantTransform.position.y - 1, plantTransform.position.z);
        surroundingPosition[1] = new Vector3(plantTransform.position.x, plantTransform.position.y - 1, plantTransform.position.z + 1);
        surroundingPosition[2] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y - 1, plantTransform.position.z + 1);
        surroundingPosition[3] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y - 1, plantTransform.position.z);
        surroundingPosition[4] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y - 1, plantTransform.position.z - 1);
        surroundingPosition[5] = new Vector3(plantTransform.position.x, plantTransform.position.y - 1, plantTransform.position.z - 1);
        surroundingPosition[6] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y - 1, plantTransform.position.z - 1);
        surroundingPosition[7] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y - 1, plantTransform.position.z);
        surroundingPosition[8] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y - 1, plantTransform.position.z + 1);
        surroundingPosition[9] = new Vector3(plantTransform.position.x, plantTransform.position.y, plantTransform.position.z + 1);
        surroundingPosition[10] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y, plantTransform.position.z + 1);
        surroundingPosition[11] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y, plantTransform.position.z);
        surroundingPosition[12] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y, plantTransform.position.z - 1);
        surroundingPosition[13] = new Vector3(plantTransform.position.x, plantTransform.position.y, plantTransform.position.z - 1);
        surroundingPosition[14] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y, plantTransform.position.z - 1);
        surroundingPosition[15] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y, plantTransform.position.z);
        surroundingPosition[16] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y, plantTransform.position.z + 1);
        surroundingPosition[17] = new Vector3(plantTransform.position.x, plantTransform.position.y + 1, plantTransform.position.z);
        surroundingPosition[18] = new Vector3(plantTransform.position.x, plantTransform.position.y + 1, plantTransform.position.z + 1);
        surroundingPosition[19] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y + 1, plantTransform.position.z + 1);
        surroundingPosition[20] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y + 1, plantTransform.position.z);
        surroundingPosition[21] = new Vector3(plantTransform.position.x + 1, plantTransform.position.y + 1, plantTransform.position.z - 1);
        surroundingPosition[22] = new Vector3(plantTransform.position.x, plantTransform.position.y + 1, plantTransform.position.z - 1);
        surroundingPosition[23] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y + 1, plantTransform.position.z - 1);
        surroundingPosition[24] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y + 1, plantTransform.position.z);
        surroundingPosition[25] = new Vector3(plantTransform.position.x - 1, plantTransform.position.y + 1, plantTransform.position.z + 1);

        StartCoroutine(Control());
    }
    
    private IEnumerator Control() {
        while (true) {
            while (GameplayState.Instance.isGamePause) {
                if (!isAlreadyPause) {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause) {
                ResumeAnimation();
            }

            // When the cell below falls, the coroutine ends permanently and the plant keeps its
            // last animation.
            if (belowCell.IsFall()) {
                yield break;
            }
            // The garlic check runs on every pass and takes priority, so while garlic remains an
            // already lowered plant stays down and nothing plays.
            if (IsSurroundingGarlicBlock()) {
                if (!cell.IsVampirethornDownward()) {
                    SoundManager.Instance.PlayNormal(SoundEffect.VAMPIRETHORN_UP_DOWN, plantTransform.position, 0, playerIndex);
                    plantAnimation.CrossFade("Downward", Constant.CROSS_FADE_TIME);
                    // The flag is set before the 0.5 s animation, so anything reading the cell
                    // sees the plant as lowered at once.
                    cell.SetVampirethornDownward(true);
                    for (float t = 0; t < 1; t += Time.deltaTime * (1 / UP_DOWN_DURATION)) {
                        while (GameplayState.Instance.isGamePause) {
                            if (!isAlreadyPause) {
                                PauseAnimation();
                            }
                            yield return new WaitForSeconds(0.01f);
                        }
                        if (isAlreadyPause) {
                            ResumeAnimation();
                        }
                        yield return new WaitForSeconds(0.01f);
                    }
                    plantAnimation.CrossFade("IdleDownward", Constant.CROSS_FADE_TIME);
                }
            }
            else if (cell.IsVampirethornDownward() && !belowCell.IsHeroAbove()) {
                SoundManager.Instance.PlayNormal(SoundEffect.VAMPIRETHORN_UP_DOWN, plantTransform.position, 0, playerIndex);
                plantAnimation.CrossFade("Upward", Constant.CROSS_FADE_TIME);
                // The flag is cleared at the start of the raise, not after its animation.
                cell.SetVampirethornDownward(false);
                for (float t = 0; t < 1; t += Time.deltaTime * (1 / UP_DOWN_DURATION)) {
                    while (GameplayState.Instance.isGamePause) {
                        if (!isAlreadyPause) {
                            PauseAnimation();
                        }
                        yield return new WaitForSeconds(0.01f);
                    }
                    if (isAlreadyPause) {
                        ResumeAnimation();
                    }
                    yield return new WaitForSeconds(0.01f);
                }
                plantAnimation.CrossFade("IdleUpward", Constant.CROSS_FADE_TIME);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
    
    /// <summary>
    /// The method returns on the first GARLIC block found and skips null cells, using the tempCell
    /// field for up to 26 lookups per pass.
    /// </summary>
    private bool IsSurroundingGarlicBlock() {
        for (int i = 0; i < 26; i++) {
            tempCell = GameplayState.Instance.stage.GetCell(surroundingPosition[i]);
            if (tempCell != null && tempCell.GetBlockType() == BlockType.GARLIC) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This plant has no particle system, so only the clip speeds are frozen, and isAlreadyPause
    /// keeps this to once per transition.
    /// </summary>
    private void PauseAnimation() {
        foreach (AnimationState state in plantAnimationState) {
            state.speed = 0;
        }

        isAlreadyPause = true;
    }

    private void ResumeAnimation() {
        foreach (AnimationState state in plantAnimationState) {
            state.speed = 1;
        }

        isAlreadyPause = false;
    }

}
