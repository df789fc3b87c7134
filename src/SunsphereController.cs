/*
 * Controls a collectible sphere that either sits alone on a cell or is the child of a parent
 * tagged "Sunrose". Start sets the cell's sunsphere flag, and the Control coroutine waits
 * startDelay, then polls until a hero stands on the cell while the flag is set. It then clears the
 * flag, detaches the sphere, moves it to that player's hero, hides it and reports the pickup to
 * the gameplay interface. A standalone sphere then deactivates, while a Sunrose sphere stays
 * hidden until the plant starts Uprise, which reattaches, shows and re-flags it, until
 * maxSunsphere pickups have happened.
 */
using System.Collections;
using UnityEngine;

public class SunsphereController : MonoBehaviour {

    private const float UP_DOWN_DURATION = 1f;
    private const float RECEIVED_DURATION = 1f;
    private const float UPRISE_HOLD_DURATION = 0.35f;
    private const float UPRISE_SHOW_DURATION = 0.65f;
    private const float PARTICLE_PLAY_DURATION = 1f;
    private const float SMOOTH_TIME_DURATION = 0.1f;
    /// <summary>
    /// This is compared with a squared distance, so following ends within about 0.71 units, the
    /// square root of 0.5.
    /// </summary>
    private const float FOLLOW_MIN_DISTANCE = 0.5f;

    public float startDelay;
    public float waitDuration;

    private Transform sphereTransform;

    private Animation sphereAnimation;
    private AnimationState[] sphereAnimationState;

    private Renderer sphereRenderer;

    private ParticleSystem lightParticle;

    private bool isFromSunrose;

    private Transform sunroseTransform;
    private Vector3 fromSunrosePosition;

    private float xSpherePosition, ySpherePosition, zSpherePosition;
    private float xVelocityPosition, yVelocityPosition, zVelocityPosition;

    private Cell cell;

    private float currentTime;
    /// <summary>
    /// currentSunsphere counts this sphere's pickups from 0, and maxSunsphere is set only through
    /// SetSunsphereProperty.
    /// </summary>
    private int currentSunsphere, maxSunsphere;

    private int playerIndex;

    private bool isAlreadyPause;

    public void Awake() {
        sphereTransform = transform;
        sphereAnimation = GetComponent<Animation>();
        int i = 0;
        sphereAnimationState = new AnimationState[sphereAnimation.GetClipCount()];
        foreach (AnimationState state in sphereAnimation) {
            sphereAnimationState[i++] = state;
        }

        lightParticle = GetComponentInChildren<ParticleSystem>();

        // The renderer comes from a child without a ParticleSystem, and if several children
        // qualify, the last one iterated wins.
        foreach (Transform child in sphereTransform) {
            if (child.GetComponent<ParticleSystem>() == null) {
                sphereRenderer = child.GetComponent<Renderer>();
            }
        }

        // Game modes other than these three leave playerIndex at its default 0.
        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            playerIndex = 0;
        }
        else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            if (sphereTransform.parent.CompareTag("Sunrose")) {
                // The ancestor's name is read from character 6 onward and reduced by 1, so "2"
                // there gives index 1; a Sunrose sphere climbs one extra parent.
                playerIndex = int.Parse(sphereTransform.parent.parent.parent.parent.name.Substring(6)) - 1;
            }
            else {
                playerIndex = int.Parse(sphereTransform.parent.parent.parent.name.Substring(6)) - 1;
            }
        }
    }

    public void Start() {
        if (sphereTransform.parent.CompareTag("Sunrose")) {
            // For a Sunrose sphere the cell comes from the plant's parent, the same cell
            // SunroseController uses.
            cell = GameplayState.Instance.stage.GetCell(sphereTransform.parent.parent.position);
            isFromSunrose = true;

            sunroseTransform = sphereTransform.parent;
            // Uprise puts the sphere back at this recorded world position after each regrowth.
            fromSunrosePosition = sphereTransform.position;

            sphereAnimation.CrossFade("Wiggle", Constant.CROSS_FADE_TIME);
        }
        else {
            cell = GameplayState.Instance.stage.GetCell(sphereTransform.parent.position);

            sphereAnimation.CrossFade("Spin", Constant.CROSS_FADE_TIME);
        }

        // A parent Sunrose also sets this same flag to true, so the order of the two Start calls
        // does not change the result.
        cell.SetSunsphereAbove(true);

        StartCoroutine(Control());
    }

    private IEnumerator Control() {
        // This is the initial delay of startDelay seconds, and with startDelay 0 the step becomes
        // infinite, so the loop ends after one pass.
        for (float t = 0; t < 1; t += Time.deltaTime * (1 / startDelay)) {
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

            if (cell.IsFall()) {
                yield break;
            }

            currentTime += Time.deltaTime;
            // Only standalone spheres bounce: about waitDuration seconds after the last bounce
            // ended, UpDown plays for up to 1 s and stops early if a hero arrives.
            if (!isFromSunrose && currentTime > waitDuration) {
                currentTime = 0;
                sphereAnimation.CrossFade("UpDown", Constant.CROSS_FADE_TIME);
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
                    if (cell.IsHeroAbove()) {
                        break;
                    }
                    yield return new WaitForSeconds(0.01f);
                }
                sphereAnimation.CrossFade("Spin", Constant.CROSS_FADE_TIME);
            }

            // The flag is cleared first so this runs once per appearance, and clearing it is also
            // what makes a parent Sunrose begin regrowing.
            if (cell.IsHeroAbove() && cell.IsSunsphereAbove()) {
                cell.SetSunsphereAbove(false);
                currentSunsphere++;

                // Unparenting keeps the world position, so the localPosition passed to the sound
                // below equals the world position.
                sphereTransform.parent = null;

                sphereAnimation.CrossFade("Received", Constant.CROSS_FADE_TIME);

                SoundManager.Instance.PlayPriority(SoundEffect.SUNSPHERE_GET, sphereTransform.localPosition, 0, false, playerIndex);

                for (float t = 0; t < 1; t += Time.deltaTime * (1 / RECEIVED_DURATION)) {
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

                while ((sphereTransform.position - GameplayState.Instance.heroTransform[playerIndex].position).sqrMagnitude > FOLLOW_MIN_DISTANCE) {
                    while (GameplayState.Instance.isGamePause) {
                        if (!isAlreadyPause) {
                            PauseAnimation();
                        }
                        yield return new WaitForSeconds(0.01f);
                    }
                    if (isAlreadyPause) {
                        ResumeAnimation();
                    }

                    // The velocity fields carry the SmoothDamp state from pass to pass and are
                    // never reset between pickups.
                    xSpherePosition = Mathf.SmoothDamp(sphereTransform.position.x, GameplayState.Instance.heroTransform[playerIndex].position.x, ref xVelocityPosition, SMOOTH_TIME_DURATION);
                    ySpherePosition = Mathf.SmoothDamp(sphereTransform.position.y, GameplayState.Instance.heroTransform[playerIndex].position.y, ref yVelocityPosition, SMOOTH_TIME_DURATION);
                    zSpherePosition = Mathf.SmoothDamp(sphereTransform.position.z, GameplayState.Instance.heroTransform[playerIndex].position.z, ref zVelocityPosition, SMOOTH_TIME_DURATION);

                    sphereTransform.position = new Vector3(xSpherePosition, ySpherePosition, zSpherePosition);

                    yield return new WaitForSeconds(0.01f);
                }
                // The sphere is hidden but stays active, and a Sunrose sphere remains in this
                // state until Uprise enables the renderer again.
                sphereRenderer.enabled = false;
                // The achievement check and dock display run only in single player, while
                // AddSunsphere and the dock-timer reset run in every mode.
                if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
                    AchievementReportManager.Instance.CheckOohShiny();
                    if (!GameplayState.Instance.gameplayInterface.IsSunsphereDockIn()) {
                        StartCoroutine(GameplayState.Instance.gameplayInterface.ShowSunsphereDock());
                    }
                }
                GameplayState.Instance.gameplayInterface.AddSunsphere();
                GameplayState.Instance.heroStatus[playerIndex].ResetSunsphereDockInTime();
                lightParticle.transform.localPosition = new Vector3(0, 1, 0);
                lightParticle.Play();

                for (float t = 0; t < 1; t += Time.deltaTime * (1 / PARTICLE_PLAY_DURATION)) {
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

                // A standalone sphere always deactivates after one pickup, while a Sunrose sphere
                // with maxSunsphere 2 stays after the first pickup and deactivates after the
                // second.
                if (!isFromSunrose || currentSunsphere == maxSunsphere) {
                    gameObject.SetActive(false);
                    yield break;
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// SunroseController.Start passes its own count here, and the value is read only after a
    /// pickup, so both components stop on the same pickup.
    /// </summary>
    public void SetSunsphereProperty(int maxSunsphere) {
        this.maxSunsphere = maxSunsphere;
    }

    public IEnumerator Uprise() {
        // The sphere is reattached to the plant and put back at its recorded position, and the
        // renderer stays hidden through the 0.35 s hold.
        sphereTransform.parent = sunroseTransform;
        sphereTransform.position = fromSunrosePosition;
        sphereAnimation.CrossFade("Uprise", Constant.CROSS_FADE_TIME);
        for (float t = 0; t < 1; t += Time.deltaTime * (1 / UPRISE_HOLD_DURATION)) {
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
        sphereRenderer.enabled = true;
        // Setting the flag here makes the sphere collectible again and stops the plant's regrowth
        // branch.
        cell.SetSunsphereAbove(true);
        for (float t = 0; t < 1; t += Time.deltaTime * (1 / UPRISE_SHOW_DURATION)) {
            while (GameplayState.Instance.isGamePause) {
                if (!isAlreadyPause) {
                    PauseAnimation();
                }
                yield return new WaitForSeconds(0.01f);
            }
            if (isAlreadyPause) {
                ResumeAnimation();
            }
            // The show phase of up to 0.65 s ends early when a hero is on the cell, and Control
            // then performs the pickup.
            if (cell.IsHeroAbove()) {
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
        if (!cell.IsHeroAbove()) {
            sphereAnimation.CrossFade("Wiggle", Constant.CROSS_FADE_TIME);
        }
    }

    /// <summary>
    /// Control and Uprise can run at the same time and share isAlreadyPause, so whichever polls
    /// first pauses or resumes the clips and particle once.
    /// </summary>
    private void PauseAnimation() {
        foreach (AnimationState state in sphereAnimationState) {
            state.speed = 0;
        }
        if (lightParticle.IsAlive()) {
            lightParticle.Pause();
        }

        isAlreadyPause = true;
    }

    private void ResumeAnimation() {
        foreach (AnimationState state in sphereAnimationState) {
            state.speed = 1;
        }
        if (lightParticle.IsAlive()) {
            lightParticle.Play();
        }

        isAlreadyPause = false;
    }

}
