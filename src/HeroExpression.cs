/*
 * Swaps the material on the hero's face mesh to show an expression. CreateExpression loads fifteen
 * face materials into an array and finds the renderer on the transform named Face.
 * ChangeExpression then indexes that array by the HeroFace value and skips the swap when that face
 * is already current.
 */
using UnityEngine;

#region HeroExpression
public class HeroExpression
{
	#region Private Variables
	private Material[] faceMaterial;
	private Renderer faceRenderer;
	private HeroFace currentHeroFace;
	#endregion Private Variables
	#region HeroExpression
	#region CreateExpression
	public void CreateExpression (Transform heroTransform)
	{
		// Slot order is the lookup key: ChangeExpression uses the HeroFace integer value as the
		// index, so the enum must list faces in this same order, 0 through 14.
		faceMaterial = new Material[15];
		faceMaterial [0] = (Material)(Resources.Load ("Face/ActionFace"));
		faceMaterial [1] = (Material)(Resources.Load ("Face/BadDreamFace"));
		faceMaterial [2] = (Material)(Resources.Load ("Face/ConfusedFace"));
		faceMaterial [3] = (Material)(Resources.Load ("Face/HighPainFace"));
		faceMaterial [4] = (Material)(Resources.Load ("Face/LookBehindFace"));
		faceMaterial [5] = (Material)(Resources.Load ("Face/LookLeftFace"));
		faceMaterial [6] = (Material)(Resources.Load ("Face/LookRightFace"));
		faceMaterial [7] = (Material)(Resources.Load ("Face/LowPainLeftFace"));
		faceMaterial [8] = (Material)(Resources.Load ("Face/LowPainRightFace"));
		faceMaterial [9] = (Material)(Resources.Load ("Face/MediumPainFace"));
		faceMaterial [10] = (Material)(Resources.Load ("Face/NormalFace"));
		faceMaterial [11] = (Material)(Resources.Load ("Face/PitifulFace"));
		faceMaterial [12] = (Material)(Resources.Load ("Face/RunFace"));
		faceMaterial [13] = (Material)(Resources.Load ("Face/SeriousFace"));
		faceMaterial [14] = (Material)(Resources.Load ("Face/SleepFace"));
		SearchFace (heroTransform);
	}
	#endregion CreateExpression
	#region SearchFace
	/// <summary>
	/// Depth-first; if several transforms are named Face the last one visited wins, and if none is,
	/// faceRenderer stays null.
	/// </summary>
	private void SearchFace (Transform transform)
	{
		if (transform.name.Equals ("Face"))
		{
			faceRenderer = transform.GetComponent<Renderer>();
		}
		else
		{
			if (transform.childCount > 0)
			{
				foreach (Transform child in transform)
				{
					SearchFace (child);
				}
			}
		}
	}
	#endregion SearchFace
	#region ChangeExpression
	public void ChangeExpression (HeroFace heroFace)
	{
		// currentHeroFace starts at the enum's default value, so a first request for that value
		// makes no change.
		if (currentHeroFace != heroFace)
		{
			currentHeroFace = heroFace;
			faceRenderer.material = faceMaterial [(int)(heroFace)];
		}
	}
	#endregion ChangeExpression
	#endregion HeroExpression
}
#endregion HeroExpression
