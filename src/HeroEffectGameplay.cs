/*
 * Builds and drives a hero's visual effects: two plant meshes attached to the hero's left arm
 * bones, and a pair of plantsportation markers (target and source), each with a spinning aura.
 * CreateEffect must run first, since it instantiates every object and caches the transforms,
 * animations, particle systems and animation states the other methods use.
 * InvokePlantsportationTarget and InvokePlantsportationSource are coroutines that place a marker
 * next to a grid position and grow its aura. Each keeps its aura spinning until a Break or Remove
 * call sets a shared flag, then shrinks and hides it. While the game is paused, both coroutines
 * freeze animations and particles through PauseAnimation and restore them through ResumeAnimation.
 */
using UnityEngine;
using System.Collections;

/**
 * HeroEffectGameplay is a class that contains special effects of hero eg. ArmPlant, Plantsportation, etc..
 */
public class HeroEffectGameplay {
	
	/// <summary>
	/// Seconds of frame time the aura takes to grow from zero; the grow loops advance their
	/// progress by deltaTime divided by this value.
	/// </summary>
	const float AURA_SCALE_SHOW_DURATION = 0.3f;
	const float AURA_SCALE_HIDE_DURATION = 0.1f;
	
	/// <summary>
	/// Degrees per second passed to Transform.Rotate about the aura's up axis, so at 60 frames per
	/// second each frame turns it by about 0.83 degrees.
	/// </summary>
	const float AURA_SPIN_SPEED = 50f;

	GameObject armPlant1;
	Transform armPlant1Transform;
	Animation armPlant1Animation;

	GameObject armPlant2;
	Transform armPlant2Transform;
	Animation armPlant2Animation;

	GameObject plantsportationTarget;
	Transform plantsportationTargetTransform;
	Animation plantsportationTargetAnimation;
	/// <summary>
	/// Every animation state of both plantsportation markers, target first, so PauseAnimation and
	/// ResumeAnimation can set all their speeds in one loop.
	/// </summary>
	AnimationState[] plantsportationAnimationState;
	GameObject plantsportationTargetAura;
	Transform plantsportationTargetAuraTransform;
	/// <summary>
	/// Slot 0 holds the child named LightParticle1, played when the aura appears; slot 1 holds the
	/// other particle child, replayed as a burst on break.
	/// </summary>
	ParticleSystem[] plantsportationTargetAuraParticle;

	GameObject plantsportationSource;
	Transform plantsportationSourceTransform;
	Animation plantsportationSourceAnimation;
	GameObject plantsportationSourceAura;
	Transform plantsportationSourceAuraTransform;	
	ParticleSystem[] plantsportationSourceAuraParticle;

	/// <summary>
	/// Shared by both coroutines, so the first one to notice a pause freezes everything once, and
	/// the first to notice the pause ending restores it.
	/// </summary>
	bool isAlreadyPause;
	/// <summary>
	/// Set by BreakPlantsportationTarget and RemovePlantsportation; it ends the spin-hold loop of
	/// both coroutines and is reset by each of them.
	/// </summary>
	bool isBreakPlantsportationAuraSpin;	

	/// <summary>
	/// Raised when InvokePlantsportationTarget starts while an earlier run is still active; a run
	/// that sees it in its shrink phases clears it and stops early.
	/// </summary>
	bool isInvokePlantsportationTargetCalledAgain;
	bool isInvokePlantsportationTargetProcessing;

	public HeroEffectGameplay() {
	}
	
	/// <summary>
	/// Must be called once before any other method, as every cached field is set here. playerIndex
	/// selects the hero in GameplayState.Instance.heroTransform whose bones receive the arm plants.
	/// </summary>
	public void CreateEffect(int playerIndex) {
		armPlant1 = (GameObject) Object.Instantiate(Resources.Load("Effect/ArmPlant1"));
		armPlant1.name = "ArmPlant1";
		armPlant1Transform = armPlant1.transform;
		armPlant1Animation = armPlant1.GetComponent<Animation>();
		// SearchArm needs armPlant1Transform already cached, because it parents that transform
		// when it finds the bone.
		SearchArm(GameplayState.Instance.heroTransform[playerIndex], "LeftUpperarm");

		armPlant2 = (GameObject) Object.Instantiate(Resources.Load("Effect/ArmPlant2"));
		armPlant2.name = "ArmPlant2";
		armPlant2Transform = armPlant2.transform;
		armPlant2Animation = armPlant2.GetComponent<Animation>();
		SearchArm(GameplayState.Instance.heroTransform[playerIndex], "LeftForearm");

		plantsportationTarget = (GameObject) Object.Instantiate(Resources.Load("Effect/Plantsportation"));
		plantsportationTarget.name = "PlantsportationTarget";
		plantsportationTargetTransform = plantsportationTarget.transform;
		// The marker has no parent, so these local values are world values; the marker starts at
		// the origin until an Invoke call moves it.
		plantsportationTargetTransform.localPosition = Vector3.zero;
		plantsportationTargetTransform.localRotation = Quaternion.identity;
		plantsportationTargetTransform.localScale = Vector3.one;
		plantsportationTargetAnimation = plantsportationTarget.GetComponent<Animation>();
		plantsportationTarget.SetActive(true);

		plantsportationTargetAura = (GameObject) Object.Instantiate(Resources.Load("Effect/Aura"));
		plantsportationTargetAura.name = "PlantsportationTargetAura";
		plantsportationTargetAuraTransform = plantsportationTargetAura.transform;
		plantsportationTargetAuraTransform.parent = plantsportationTargetTransform;
		plantsportationTargetAuraTransform.localPosition = Vector3.zero;
		plantsportationTargetAuraTransform.localRotation = Quaternion.identity;
		// Zero scale keeps the aura invisible even once it is activated; the Invoke coroutines
		// grow it from here.
		plantsportationTargetAuraTransform.localScale = Vector3.zero;
		
		plantsportationTargetAuraParticle = new ParticleSystem[2];
		// Scans only the direct children of the marker, which now include the aura. A child named
		// LightParticle1 fills slot 0 and every other child with a ParticleSystem fills slot 1, so
		// if several qualify the last one scanned keeps slot 1.
		foreach(Transform child in plantsportationTargetTransform) {
			if(child.GetComponent<ParticleSystem>() != null) {
				if(child.name.Equals("LightParticle1")) {
					plantsportationTargetAuraParticle[0] = child.GetComponent<ParticleSystem>();
				}
				else {
					plantsportationTargetAuraParticle[1] = child.GetComponent<ParticleSystem>();
				}
			}
		}
		plantsportationTargetAura.SetActive(false);

		plantsportationSource = (GameObject) Object.Instantiate(Resources.Load("Effect/Plantsportation"));
		plantsportationSource.name = "PlantsportationSource";
		plantsportationSourceTransform = plantsportationSource.transform;
		plantsportationSourceTransform.localPosition = Vector3.zero;
		plantsportationSourceTransform.localRotation = Quaternion.identity;
		plantsportationSourceTransform.localScale = Vector3.one;
		plantsportationSourceAnimation = plantsportationSource.GetComponent<Animation>();
		plantsportationSource.SetActive(true);

		plantsportationSourceAura = (GameObject) Object.Instantiate(Resources.Load("Effect/Aura"));
		plantsportationSourceAura.name = "PlantsportationSourceAura";
		plantsportationSourceAuraTransform = plantsportationSourceAura.transform;
		plantsportationSourceAuraTransform.parent = plantsportationSourceTransform;
		plantsportationSourceAuraTransform.localPosition = Vector3.zero;
		plantsportationSourceAuraTransform.localRotation = Quaternion.identity;
		plantsportationSourceAuraTransform.localScale = Vector3.zero;

		plantsportationSourceAuraParticle = new ParticleSystem[2];
		foreach(Transform child in plantsportationSourceTransform) {
			if(child.GetComponent<ParticleSystem>() != null) {
				if(child.name.Equals("LightParticle1")) {
					plantsportationSourceAuraParticle[0] = child.GetComponent<ParticleSystem>();
				}
				else {
					plantsportationSourceAuraParticle[1] = child.GetComponent<ParticleSystem>();
				}
			}
		}
		plantsportationSourceAura.SetActive(false);

		int i = 0;
		// Sized to the clip counts of both markers so the two loops below fill it without gaps,
		// target states first.
		plantsportationAnimationState = new AnimationState[plantsportationTargetAnimation.GetClipCount() + plantsportationSourceAnimation.GetClipCount()];
		foreach(AnimationState animState in plantsportationTargetAnimation) {
			plantsportationAnimationState[i++] = animState;
		}
		foreach(AnimationState animState in plantsportationSourceAnimation) {
			plantsportationAnimationState[i++] = animState;
		}
	}

	/// <summary>
	/// Depth-first search of the hero hierarchy for a bone named partName. A match attaches
	/// armPlant1 (LeftUpperarm) or armPlant2 (LeftForearm) with a fixed local offset, rotation and
	/// scale, and the matched bone's children are not searched. If several bones share the name,
	/// the last one visited becomes the parent.
	/// </summary>
	void SearchArm(Transform transform, string partName) {
		if(partName.Equals("LeftUpperarm") && transform.name.Equals(partName)) {
			armPlant1Transform.parent = transform;
			armPlant1Transform.localPosition = new Vector3(-7, 1, 1);
			armPlant1Transform.localRotation = Quaternion.Euler(5, 247, 342);
			armPlant1Transform.localScale = Vector3.one * 200;
		}
		else if(partName.Equals("LeftForearm") && transform.name.Equals(partName)) {
			armPlant2Transform.parent = transform;
			armPlant2Transform.localPosition = new Vector3(-21, 0, 2);
			armPlant2Transform.localRotation = Quaternion.Euler(357, 258, 350);
			armPlant2Transform.localScale = Vector3.one * 220;
		}
		else {
			if(transform.childCount > 0) {
				foreach(Transform childTransform in transform) {
					SearchArm(childTransform, partName);
				}
			}
		}
	}

	/// <summary>
	/// Coroutine driving the target marker: it places the marker, plays Wrap, grows the aura to
	/// 1.25 and spins until the break flag is set. It then swells the aura to 1.5 and shrinks it to
	/// zero, each over about 0.1 s of frame time.
	/// </summary>
	public IEnumerator InvokePlantsportationTarget(Vector3 position, Direction direction) {

		// A second start while a run is active marks the earlier run so it exits in its shrink
		// phase instead of hiding the aura this run uses.
		if(isInvokePlantsportationTargetProcessing) {
			isInvokePlantsportationTargetCalledAgain = true;
		}

		isInvokePlantsportationTargetProcessing = true;

		// The marker sits one unit beyond position in direction; for position (3, 0, 5) and NORTH
		// it lands at (3, 0, 6). Any other direction value leaves it where it was.
		if(direction == Direction.NORTH) {
			plantsportationTargetTransform.position = new Vector3(position.x, position.y, position.z + 1);
		}
		else if(direction == Direction.EAST) {
			plantsportationTargetTransform.position = new Vector3(position.x + 1, position.y, position.z);
		}
		else if(direction == Direction.SOUTH) {
			plantsportationTargetTransform.position = new Vector3(position.x, position.y, position.z - 1);
		}
		else if(direction == Direction.WEST) {
			plantsportationTargetTransform.position = new Vector3(position.x - 1, position.y, position.z);
		}
		plantsportationTargetAnimation.Play("Wrap");

		plantsportationTargetAura.SetActive(true);
		plantsportationTargetAuraParticle[0].Play();
		// Grows the aura from 0 to 1.25 while spinning. The step scales with frame time, so the
		// ramp lasts AURA_SCALE_SHOW_DURATION, 0.3 s of frame time.
		for(float i=0; i<1; i+=Time.deltaTime*(1f / AURA_SCALE_SHOW_DURATION)) {
			// While paused, animations and particles are frozen once and the loop polls every 0.01
			// s; the progress i does not advance during the pause.
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.Linear(0, 1.25f, i);
			yield return new WaitForSeconds(0.01f);
		}

		// A break requested while the aura was still growing is cleared here, so only a request
		// made after this point ends the hold.
		isBreakPlantsportationAuraSpin = false;
		plantsportationTargetAuraTransform.localScale = Vector3.one * 1.25f;
		while(true) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			if(isBreakPlantsportationAuraSpin) {
				break;
			}
			plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			yield return new WaitForSeconds(0.01f);
		}

		// Progress advances by ten times the frame time, so at 60 frames per second each phase
		// takes about six steps; EaseInQuad takes the scale from 1.25 towards 1.5.
		for(float i=0; i<1; i+=Time.deltaTime*10f) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			// Exiting here leaves the aura active and isInvokePlantsportationTargetProcessing
			// true, because the newer run is still using them.
			if(isInvokePlantsportationTargetCalledAgain) {
				isInvokePlantsportationTargetCalledAgain = false;
				yield break;
			}

			plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad(1.25f, 1.5f, i);
			yield return new WaitForSeconds(0.01f);
		}

		for(float i=0; i<1; i+=Time.deltaTime*10f) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			if(isInvokePlantsportationTargetCalledAgain) {
				isInvokePlantsportationTargetCalledAgain = false;
				yield break;
			}

			plantsportationTargetAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(1.5f, 0f, i);
			yield return new WaitForSeconds(0.01f);
		}

		if(isInvokePlantsportationTargetCalledAgain) {
			isInvokePlantsportationTargetCalledAgain = false;
			yield break;
		}

		// The shrink loop stops before i reaches 1, so the scale is set exactly to zero before the
		// aura is hidden.
		plantsportationTargetAuraTransform.localScale = Vector3.zero;
		plantsportationTargetAura.SetActive(false);

		// Only a run that reaches the end clears both flags, so the next call starts without
		// interrupting anything.
		isInvokePlantsportationTargetProcessing = false;
		isInvokePlantsportationTargetCalledAgain = false;
	}

	/// <summary>
	/// Coroutine for the source marker, with the same placement and phases as the target but with
	/// WrapBig and larger scales: grow to 1.75, swell to 2, shrink to zero. It has no re-entry
	/// check.
	/// </summary>
	public IEnumerator InvokePlantsportationSource(Vector3 position, Direction direction) {
		
		if(direction == Direction.NORTH) {
			plantsportationSourceTransform.position = new Vector3(position.x, position.y, position.z + 1);
		}
		else if(direction == Direction.EAST) {
			plantsportationSourceTransform.position = new Vector3(position.x + 1, position.y, position.z);
		}
		else if(direction == Direction.SOUTH) {
			plantsportationSourceTransform.position = new Vector3(position.x, position.y, position.z - 1);
		}
		else if(direction == Direction.WEST) {
			plantsportationSourceTransform.position = new Vector3(position.x - 1, position.y, position.z);
		}
		plantsportationSourceAnimation.Play("WrapBig");
		
		plantsportationSourceAura.SetActive(true);
		plantsportationSourceAuraParticle[0].Play();
		for(float i=0; i<1; i+=Time.deltaTime*(1f / AURA_SCALE_SHOW_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.Linear(0, 1.75f, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// The break flag is not reset before this hold, so if it is already true the hold ends at
		// once.
		plantsportationSourceAuraTransform.localScale = Vector3.one * 1.75f;
		while(true) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			if(isBreakPlantsportationAuraSpin) {
				break;
			}
			plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			yield return new WaitForSeconds(0.01f);
		}
		
		for(float i=0; i<1; i+=Time.deltaTime*10f) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad(1.75f, 2f, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		for(float i=0; i<1; i+=Time.deltaTime*10f) {
			while(GameplayState.Instance.isGamePause) {
				if(!isAlreadyPause) {
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}
			if(isAlreadyPause) {
				ResumeAnimation();
			}

			plantsportationSourceAuraTransform.Rotate(Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(2f, 0f, i);
			yield return new WaitForSeconds(0.01f);
		}

		// Reset only after the source has shrunk, so the flag stays set during both shrink phases.
		isBreakPlantsportationAuraSpin = false;
		plantsportationSourceAuraTransform.localScale = Vector3.zero;
		plantsportationSourceAura.SetActive(false);
	}

	/// <summary>
	/// Plays Break and stops both particle systems, then clears and restarts slot 1 so it shows a
	/// fresh burst. Setting the flag ends the spin hold of any running Invoke coroutine.
	/// </summary>
	public void BreakPlantsportationTarget() {
		plantsportationTargetAnimation.Play("Break");
		plantsportationTargetAuraParticle[0].Stop();
		plantsportationTargetAuraParticle[1].Stop();
		plantsportationTargetAuraParticle[1].Clear();
		plantsportationTargetAuraParticle[1].Play();
		
		isBreakPlantsportationAuraSpin = true;
	}

	/// <summary>
	/// Leaves isBreakPlantsportationAuraSpin unchanged, so the source aura keeps spinning until
	/// BreakPlantsportationTarget or RemovePlantsportation sets it.
	/// </summary>
	public void BreakPlantsportationSource() {
		plantsportationSourceAnimation.Play("BreakBig");
		plantsportationSourceAuraParticle[0].Stop();
		plantsportationSourceAuraParticle[1].Stop();
		plantsportationSourceAuraParticle[1].Clear();
		plantsportationSourceAuraParticle[1].Play();
	}

	/// <summary>
	/// Unlike the single Break calls, stops and clears all four particle systems without restarting
	/// any, then sets the flag so both coroutines shrink and hide their auras.
	/// </summary>
	public void RemovePlantsportation() {
		plantsportationTargetAnimation.Play("Break");
		plantsportationSourceAnimation.Play("BreakBig");
		plantsportationTargetAuraParticle[0].Stop();
		plantsportationTargetAuraParticle[0].Clear();
		plantsportationTargetAuraParticle[1].Stop();
		plantsportationTargetAuraParticle[1].Clear();
		plantsportationSourceAuraParticle[0].Stop();
		plantsportationSourceAuraParticle[0].Clear();
		plantsportationSourceAuraParticle[1].Stop();
		plantsportationSourceAuraParticle[1].Clear();

		isBreakPlantsportationAuraSpin = true;
	}
	
	/// <summary>
	/// Cross-fades both arm plants to Grow; HideArmPlant does the same with Shrink, so the two
	/// calls are meant to alternate.
	/// </summary>
	public void ShowArmPlant() {
		// Both Grow and Shrink cross-fade over 0.1 s.
		armPlant1Animation.CrossFade("Grow", Constant.CROSS_FADE_TIME);
		armPlant2Animation.CrossFade("Grow", Constant.CROSS_FADE_TIME);
	}
	
	public void HideArmPlant() {
		armPlant1Animation.CrossFade("Shrink", Constant.CROSS_FADE_TIME);
		armPlant2Animation.CrossFade("Shrink", Constant.CROSS_FADE_TIME);
	}

	/// <summary>
	/// Returns the world position last set by InvokePlantsportationTarget, or the origin if it has
	/// not run since CreateEffect.
	/// </summary>
	public Vector3 GetPlantsportationTargetPosition() {
		return plantsportationTargetTransform.position;
	}

	public Vector3 GetPlantsportationSourcePosition() {
		return plantsportationSourceTransform.position;
	}

	/// <summary>
	/// Setting speed to 0 freezes every clip of both markers in place, and only particle systems
	/// still alive are paused. It sets isAlreadyPause so the polling loops call this once per
	/// pause.
	/// </summary>
	void PauseAnimation() {
		foreach(AnimationState animState in plantsportationAnimationState) {
			animState.speed = 0;
		}
		if(plantsportationTargetAuraParticle[0].IsAlive()) {
			plantsportationTargetAuraParticle[0].Pause();
		}
		if(plantsportationTargetAuraParticle[1].IsAlive()) {
			plantsportationTargetAuraParticle[1].Pause();
		}
		if(plantsportationSourceAuraParticle[0].IsAlive()) {
			plantsportationSourceAuraParticle[0].Pause();
		}
		if(plantsportationSourceAuraParticle[1].IsAlive()) {
			plantsportationSourceAuraParticle[1].Pause();
		}
		isAlreadyPause = true;
	}
	
	void ResumeAnimation() {
		foreach(AnimationState animState in plantsportationAnimationState) {
			animState.speed = 1;
		}
		// After an undo the paused particles are stopped and cleared rather than resumed, so
		// nothing from before the undo keeps playing.
		if(GameplayState.Instance.isGameUndo) {
			plantsportationTargetAuraParticle[0].Stop();
			plantsportationTargetAuraParticle[0].Clear();
			plantsportationTargetAuraParticle[1].Stop();
			plantsportationTargetAuraParticle[1].Clear();
			plantsportationSourceAuraParticle[0].Stop();
			plantsportationSourceAuraParticle[0].Clear();
			plantsportationSourceAuraParticle[1].Stop();
			plantsportationSourceAuraParticle[1].Clear();
		}
		else {
			// Otherwise each particle system that is still alive continues from where
			// PauseAnimation left it.
			if(plantsportationTargetAuraParticle[0].IsAlive()) {
				plantsportationTargetAuraParticle[0].Play();
			}
			if(plantsportationTargetAuraParticle[1].IsAlive()) {
				plantsportationTargetAuraParticle[1].Play();
			}
			if(plantsportationSourceAuraParticle[0].IsAlive()) {
				plantsportationSourceAuraParticle[0].Play();
			}
			if(plantsportationSourceAuraParticle[1].IsAlive()) {
				plantsportationSourceAuraParticle[1].Play();
			}
		}
		isAlreadyPause = false;
	}
}
