/*
 * Drives a plant that regrows a collectible sphere on its cell. Start marks the cell as holding a
 * sphere, passes maxSunsphere to the child SunsphereController and starts the Control coroutine,
 * which polls the cell's sunsphere flag. When the child clears that flag on pickup, the plant
 * charges for produceRate seconds and starts the child's Uprise, which sets the flag again. Once
 * maxSunsphere spheres have been produced, the next pickup makes the plant wither and stop, and
 * every wait checks GameplayState.Instance.isGamePause.
 */
using System.Collections;
using UnityEngine;

public class SunroseController : MonoBehaviour {

    private float PRODUCE_DURATION = 0.7f;
    private float WITHER_DURATION = 1f;

    public float produceRate;
    public int maxSunsphere;

    private Transform plantTransform;

    private Animation plantAnimation;
    /// <summary>
    /// These states are cached so that PauseAnimation and ResumeAnimation can set every clip's
    /// speed.
    /// </summary>
    private AnimationState[] plantAnimationState;

    private ParticleSystem lightParticle;

    private SunsphereController sunsphereController;

    private Cell cell;

    private float currentTime;
    /// <summary>
    /// This counts spheres produced so far, including the one present at start, so maxSunsphere 2
    /// gives one regrowth and a wither after the second pickup.
    /// </summary>
    private float currentSunsphere;

    private bool isAlreadyPause;

    public void Awake() {
        plantTransform = transform;
        plantAnimation = GetComponent<Animation>();
        int i = 0;
        plantAnimationState = new AnimationState[plantAnimation.GetClipCount()];
        foreach (AnimationState state in plantAnimation) {
            plantAnimationState[i++] = state;
        }

        sunsphereController = GetComponentInChildren<SunsphereController>();
        lightParticle = GetComponentInChildren<ParticleSystem>();

        currentSunsphere = 1;
        plantAnimation.CrossFade("Relax", Constant.CROSS_FADE_TIME);
    }

    public void Start() {
        // The parent's position gives the same cell the child sphere finds through its
        // grandparent, so the two share one sunsphere flag.
        cell = GameplayState.Instance.stage.GetCell(plantTransform.parent.position);
        cell.SetSunsphereAbove(true);

        sunsphereController.SetSunsphereProperty(maxSunsphere);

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

            // When the cell falls, the coroutine ends for good and the plant keeps its last
            // animation.
            if (cell.IsFall()) {
                yield break;
            }

            if (!cell.IsSunsphereAbove()) {
                if (currentSunsphere < maxSunsphere) {
                    // Charge time builds only while the sphere is missing and is reset only when a
                    // sphere is produced.
                    currentTime += Time.deltaTime;
                    plantAnimation.CrossFade("Regenerate", Constant.CROSS_FADE_TIME);
                    if (!lightParticle.IsAlive() && !isAlreadyPause) {
                        lightParticle.Play();
                    }
                    if (currentTime > produceRate) {
                        currentTime = 0;
                        currentSunsphere++;

                        plantAnimation.CrossFade("Produce", Constant.CROSS_FADE_TIME);
                        lightParticle.Stop();

                        // Uprise runs as a coroutine of this plant and sets the cell flag after
                        // its 0.35 s hold, within the wait below, so this branch does not repeat.
                        StartCoroutine(sunsphereController.Uprise());

                        // t advances by Time.deltaTime / PRODUCE_DURATION per pass, so this waits
                        // about 0.7 s of frame time, and passes spent paused do not advance it.
                        for (float t = 0; t < 1; t += Time.deltaTime * (1 / PRODUCE_DURATION)) {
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
                        plantAnimation.CrossFade("Relax", Constant.CROSS_FADE_TIME);
                    }
                }
                else {
                    // This branch runs only once the sphere is gone and all maxSunsphere spheres
                    // have been produced, and the coroutine ends after the 1 s wither.
                    plantAnimation.CrossFade("Wither", Constant.CROSS_FADE_TIME);
                    for (float t = 0; t < 1; t += Time.deltaTime * (1 / WITHER_DURATION)) {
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
                    plantAnimation.CrossFade("IdleWither", Constant.CROSS_FADE_TIME);
                    yield break;
                }
            }
            else {
                plantAnimation.CrossFade("Relax", Constant.CROSS_FADE_TIME);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// isAlreadyPause makes pausing and resuming happen once per transition instead of on every
    /// 0.01 s poll.
    /// </summary>
    private void PauseAnimation() {
        foreach (AnimationState state in plantAnimationState) {
            state.speed = 0;
        }
        if (lightParticle.IsAlive()) {
            lightParticle.Pause();
        }

        isAlreadyPause = true;
    }

    private void ResumeAnimation() {
        foreach (AnimationState state in plantAnimationState) {
            state.speed = 1;
        }
        if (lightParticle.IsAlive()) {
            lightParticle.Play();
        }

        isAlreadyPause = false;
    }

}
