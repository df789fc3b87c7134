/*
 * Drives the hero's plant effects: two arm plants attached to named bones, and a target and a
 * source Plantsportation object, each with a spinning aura. CreateEffect instantiates every prefab
 * from Resources, parents the arm plants through SearchArm, places both Plantsportation objects at
 * fixed positions and hides their auras at zero scale. Each Invoke coroutine plays an animation,
 * then grows and spins its aura. It keeps spinning until the shared break flag is set, then swells
 * and collapses the aura. The Break methods play break animations and switch particle systems;
 * ShowArmPlant and HideArmPlant cross-fade the arm animations.
 */
using UnityEngine;
using System.Collections;

#region HeroEffectStory1
public class HeroEffectStory1
{
	#region Const Private Variables
	/// <summary>
	/// Seconds for an aura to grow in. Each of the two hide phases (swell, then collapse) takes
	/// AURA_SCALE_HIDE_DURATION, about 0.2 s in total.
	/// </summary>
	private const float AURA_SCALE_SHOW_DURATION = 0.3f;
	private const float AURA_SCALE_HIDE_DURATION = 0.1f;
	/// <summary>
	/// Degrees per second; each step rotates by this times the frame time, about 0.83 degrees at 60
	/// fps.
	/// </summary>
	private const float AURA_SPIN_SPEED = 50f;
	#endregion Const Private Variables
	
	#region Private Variables
	#region ArmPlant1
	private GameObject armPlant1;
	private Transform armPlant1Transform;
	private Animation armPlant1Animation;
	#endregion
	#region ArmPlant2
	private GameObject armPlant2;
	private Transform armPlant2Transform;
	private Animation armPlant2Animation;
	#endregion
	#region PlantsportationTarget
	private GameObject plantsportationTarget;
	private Animation plantsportationTargetAnimation;

	private GameObject plantsportationTargetAura;
	private Transform plantsportationTargetAuraTransform;
	/// <summary>
	/// Slot 0 holds the child particle system named LightParticle1, which is started on invoke and
	/// stopped on break; slot 1 holds another particle child, which is started on break.
	/// </summary>
	private ParticleSystem[] plantsportationTargetAuraParticle;
	#endregion
	#region PlantsportationSource
	private GameObject plantsportationSource;
	private Animation plantsportationSourceAnimation;

	private GameObject plantsportationSourceAura;
	private Transform plantsportationSourceAuraTransform;
	private ParticleSystem[] plantsportationSourceAuraParticle;
	#endregion
	#region Other Variables
	/// <summary>
	/// Read by both Invoke coroutines, which keep spinning while it is false; only
	/// BreakPlantsportationTarget sets it.
	/// </summary>
	private bool isBreakPlantsportationAuraSpin;
	#endregion Other Variables
	#endregion Private Variables
	#region HeroEffectStory1
	#region CreateEffect
	/// <summary>
	/// Must run before any other public method, since each of them dereferences fields set here;
	/// both Plantsportation objects come from one prefab and both auras from another.
	/// </summary>
	public void CreateEffect (Transform heroTransform)
	{
		#region ArmPlant1
		armPlant1 = (GameObject)(Object.Instantiate (Resources.Load ("Effect/ArmPlant1")));
		armPlant1.name = "ArmPlant1";
		armPlant1Transform = armPlant1.transform;
		armPlant1Animation = armPlant1.GetComponent<Animation>();
		// Searches the hero hierarchy from its root; if no transform has this name, the arm plant
		// stays unparented where the prefab put it.
		SearchArm (heroTransform, "LeftUpperarm");
		#endregion
		#region ArmPlant2
		armPlant2 = (GameObject)(Object.Instantiate (Resources.Load ("Effect/ArmPlant2")));
		armPlant2.name = "ArmPlant2";
		armPlant2Transform = armPlant2.transform;
		armPlant2Animation = armPlant2.GetComponent<Animation>();
		SearchArm (heroTransform, "LeftForearm");
		#endregion
		#region PlantsportationTarget
		plantsportationTarget = (GameObject)(Object.Instantiate (Resources.Load ("Effect/Plantsportation")));
		plantsportationTarget.name = "PlantsportationTarget";
		var tempPlantsportationTargetTransform = plantsportationTarget.transform;
		// This object has no parent, so these local values are world coordinates; the source is
		// placed one unit over in x and z, at (77, 1, 49).
		tempPlantsportationTargetTransform.localPosition = new Vector3 (76f, 1f, 50f);
		tempPlantsportationTargetTransform.localRotation = Quaternion.Euler (0f, 90f, 0f);
		tempPlantsportationTargetTransform.localScale = Vector3.one;
		plantsportationTargetAnimation = plantsportationTarget.GetComponent<Animation>();

		plantsportationTargetAura = (GameObject)(Object.Instantiate (Resources.Load ("Effect/Aura")));
		plantsportationTargetAura.name = "PlantsportationTargetAura";
		plantsportationTargetAuraTransform = plantsportationTargetAura.transform;
		plantsportationTargetAuraTransform.parent = tempPlantsportationTargetTransform;
		plantsportationTargetAuraTransform.localPosition = Vector3.zero;
		plantsportationTargetAuraTransform.localRotation = Quaternion.identity;
		plantsportationTargetAuraTransform.localScale = Vector3.zero;
		plantsportationTargetAuraParticle = new ParticleSystem[2];
		// The aura was just parented here, so it is among the children visited. A child named
		// LightParticle1 fills slot 0, and any other child with a ParticleSystem fills slot 1. If
		// several qualify, the last one visited wins, and a slot stays null if no child fills it.
		foreach (Transform child in tempPlantsportationTargetTransform)
		{
			if (child.GetComponent<ParticleSystem>() != null)
			{
				if (child.name.Equals ("LightParticle1"))
				{
					plantsportationTargetAuraParticle [0] = child.GetComponent<ParticleSystem>();
				}
				else
				{
					plantsportationTargetAuraParticle [1] = child.GetComponent<ParticleSystem>();
				}
			}
		}
		plantsportationTargetAura.SetActive (false);
		#endregion
		#region PlantsportationSource
		plantsportationSource = (GameObject)(Object.Instantiate (Resources.Load ("Effect/Plantsportation")));
		plantsportationSource.name = "PlantsportationSource";
		var tempPlantsportationSourceTransform = plantsportationSource.transform;
		tempPlantsportationSourceTransform.localPosition = new Vector3 (77f, 1f, 49f);
		tempPlantsportationSourceTransform.localRotation = Quaternion.Euler (0f, 90f, 0f);
		tempPlantsportationSourceTransform.localScale = Vector3.one;
		plantsportationSourceAnimation = plantsportationSource.GetComponent<Animation>();
		
		plantsportationSourceAura = (GameObject)(Object.Instantiate (Resources.Load ("Effect/Aura")));
		plantsportationSourceAura.name = "PlantsportationSourceAura";
		plantsportationSourceAuraTransform = plantsportationSourceAura.transform;
		plantsportationSourceAuraTransform.parent = tempPlantsportationSourceTransform;
		plantsportationSourceAuraTransform.localPosition = Vector3.zero;
		plantsportationSourceAuraTransform.localRotation = Quaternion.identity;
		plantsportationSourceAuraTransform.localScale = Vector3.zero;
		plantsportationSourceAuraParticle = new ParticleSystem[2];
		foreach (Transform child in tempPlantsportationSourceTransform)
		{
			if (child.GetComponent<ParticleSystem>() != null)
			{
				if (child.name.Equals ("LightParticle1"))
				{
					plantsportationSourceAuraParticle [0] = child.GetComponent<ParticleSystem>();
				}
				else
				{
					plantsportationSourceAuraParticle [1] = child.GetComponent<ParticleSystem>();
				}
			}
		}
		plantsportationSourceAura.SetActive (false);
		#endregion
	}
	#endregion CreateEffect
	#region SearchArm
	/// <summary>
	/// Depth-first search. A transform whose name equals partName receives that arm plant with a
	/// fixed offset, rotation and scale, and its subtree is not searched further; otherwise every
	/// child is searched. Only the two names checked here have any effect, and if several
	/// transforms match, the last one visited keeps the plant.
	/// </summary>
	private void SearchArm (Transform transform, string partName)
	{
		if (partName.Equals ("LeftUpperarm") && transform.name.Equals (partName))
		{
			armPlant1Transform.parent = transform;
			armPlant1Transform.localPosition = new Vector3 (-7f, 1f, 1f);
			armPlant1Transform.localRotation = Quaternion.Euler (5f, 247f, 342f);
			armPlant1Transform.localScale = Vector3.one * 200f;
		}
		else if (partName.Equals ("LeftForearm") && transform.name.Equals (partName))
		{
			armPlant2Transform.parent = transform;
			armPlant2Transform.localPosition = new Vector3 (-21f, 0f, 2f);
			armPlant2Transform.localRotation = Quaternion.Euler (357f, 258f, 350f);
			armPlant2Transform.localScale = Vector3.one * 220f;
		}
		else
		{
			if (transform.childCount > 0)
			{
				foreach (Transform child in transform)
				{
					SearchArm (child, partName);
				}
			}
		}
	}
	#endregion SearchArm
	#region InvokePlantsportationTarget
	public IEnumerator InvokePlantsportationTarget ()
	{
		// Slot 0 particles run from here until BreakPlantsportationTarget stops them.
		plantsportationTargetAnimation.Play ("Wrap");
		plantsportationTargetAura.SetActive (true);
		plantsportationTargetAuraParticle [0].Play ();

		// Grow phase: scale rises linearly from 0 to 1.25 over about 0.3 s. At 60 fps i advances
		// about 0.056 per step, so roughly 18 steps.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_SHOW_DURATION))
		{
			plantsportationTargetAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.Linear (0f, 1.25f, i);

			yield return new WaitForSeconds (0.01f);
		}
		plantsportationTargetAuraTransform.localScale = Vector3.one * 1.25f;

		// Holds the aura at 1.25 and keeps spinning it until the break flag is seen at a resume.
		while (true)
		{
			if (isBreakPlantsportationAuraSpin)
			{
				break;
			}
			
			plantsportationTargetAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			
			yield return new WaitForSeconds (0.01f);
		}
		
		// Two hide phases of about 0.1 s each: a quadratic swell from 1.25 to 1.5, then a cubic
		// collapse from 1.5 to 0.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_HIDE_DURATION))
		{
			plantsportationTargetAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad (1.25f, 1.5f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_HIDE_DURATION))
		{
			plantsportationTargetAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationTargetAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (1.5f, 0f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		// Forced to zero so the aura is fully hidden before it is deactivated.
		plantsportationTargetAuraTransform.localScale = Vector3.zero;
		
		plantsportationTargetAura.SetActive (false);
	}
	#endregion InvokePlantsportationTarget
	#region InvokePlantsportationSource
	public IEnumerator InvokePlantsportationSource ()
	{
		// Same phases as the target coroutine with a larger aura and the WrapBig animation: grow
		// to 1.75, swell to 2, collapse to 0.
		plantsportationSourceAnimation.Play ("WrapBig");
		plantsportationSourceAura.SetActive (true);
		plantsportationSourceAuraParticle [0].Play ();
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_SHOW_DURATION))
		{
			plantsportationSourceAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.Linear (0f, 1.75f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		plantsportationSourceAuraTransform.localScale = Vector3.one * 1.75f;
		
		while (true)
		{
			if (isBreakPlantsportationAuraSpin)
			{
				break;
			}
			
			plantsportationSourceAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			
			yield return new WaitForSeconds (0.01f);
		}
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_HIDE_DURATION))
		{
			plantsportationSourceAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseInQuad (1.75f, 2f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / AURA_SCALE_HIDE_DURATION))
		{
			plantsportationSourceAuraTransform.Rotate (Vector3.up, AURA_SPIN_SPEED * Time.deltaTime);
			plantsportationSourceAuraTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (2f, 0f, i);
			
			yield return new WaitForSeconds (0.01f);
		}
		plantsportationSourceAuraTransform.localScale = Vector3.zero;
		
		plantsportationSourceAura.SetActive (false);
	}
	#endregion InvokePlantsportationSource
	#region BreakPlantsportationTarget
	/// <summary>
	/// Setting the flag ends the spin loop of both Invoke coroutines. The particle swap happens at
	/// once, and each aura starts shrinking at its coroutine's next resume.
	/// </summary>
	public void BreakPlantsportationTarget ()
	{
		plantsportationTargetAnimation.Play ("Break");
		plantsportationTargetAuraParticle [0].Stop ();
		plantsportationTargetAuraParticle [1].Play ();
		isBreakPlantsportationAuraSpin = true;
	}
	#endregion BreakPlantsportationTarget
	#region BreakPlantsportationSource
	/// <summary>
	/// Plays the break animation and swaps particles only; the source aura keeps spinning until
	/// BreakPlantsportationTarget sets the shared flag.
	/// </summary>
	public void BreakPlantsportationSource ()
	{
		plantsportationSourceAnimation.Play ("BreakBig");
		plantsportationSourceAuraParticle [0].Stop ();
		plantsportationSourceAuraParticle [1].Play ();
	}
	#endregion BreakPlantsportationSource
	#region ShowArmPlant
	public void ShowArmPlant ()
	{
		// Both arms blend into Grow over Constant.CROSS_FADE_TIME, and HideArmPlant blends them
		// into Shrink the same way.
		armPlant1Animation.CrossFade ("Grow", Constant.CROSS_FADE_TIME);
		armPlant2Animation.CrossFade ("Grow", Constant.CROSS_FADE_TIME);
	}
	#endregion ShowArmPlant
	#region HideArmPlant
	public void HideArmPlant ()
	{
		armPlant1Animation.CrossFade ("Shrink", Constant.CROSS_FADE_TIME);
		armPlant2Animation.CrossFade ("Shrink", Constant.CROSS_FADE_TIME);
	}
	#endregion HideArmPlant
	#endregion HeroEffectStory1
}
#endregion HeroEffectStory1
