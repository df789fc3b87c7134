/// <summary>
/// Logs each position held by more than one metal block, wood block or stage decoration at scene
/// start, and changes nothing in the scene.
/// </summary>
public class DuplicateObjectChecker : UnityEngine.MonoBehaviour
{
	private System.Collections.Generic.HashSet<UnityEngine.Vector3> duplicateSet;
	
	public void Awake()
	{
		// A single set spans all three tags, so a wood block over a metal block is also reported.
		this.duplicateSet = new System.Collections.Generic.HashSet<UnityEngine.Vector3>();
		UnityEngine.GameObject[] array = UnityEngine.GameObject.FindGameObjectsWithTag("MetalBlock");
		foreach (UnityEngine.GameObject gameObject in array)
		{
			// Positions are rounded to whole units, so 2.4 and 1.6 both land on cell 2 and count
			// as the same spot.
			int num = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.x);
			int num2 = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.y);
			int num3 = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.z);
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3((float)num, (float)num2, (float)num3)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3((float)num, (float)num2, (float)num3));
			}
			else
			{
				// Only the second and later objects in a cell are logged, under the tag of the
				// object found later.
				UnityEngine.Debug.Log("Duplicates metal block on (" + num + " ," + num2 + " ," + num3 + ")");
			}
		}
		array = UnityEngine.GameObject.FindGameObjectsWithTag("WoodBlock");
		foreach (UnityEngine.GameObject gameObject2 in array)
		{
			int num4 = UnityEngine.Mathf.RoundToInt(gameObject2.transform.localPosition.x);
			int num5 = UnityEngine.Mathf.RoundToInt(gameObject2.transform.localPosition.y);
			int num6 = UnityEngine.Mathf.RoundToInt(gameObject2.transform.localPosition.z);
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3((float)num4, (float)num5, (float)num6)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3((float)num4, (float)num5, (float)num6));
			}
			else
			{
				UnityEngine.Debug.Log("Duplicates wood block on (" + num4 + " ," + num5 + " ," + num6 + ")");
			}
		}
		array = UnityEngine.GameObject.FindGameObjectsWithTag("StageDecoration");
		foreach (UnityEngine.GameObject gameObject3 in array)
		{
			int num7 = UnityEngine.Mathf.RoundToInt(gameObject3.transform.localPosition.x);
			int num8 = UnityEngine.Mathf.RoundToInt(gameObject3.transform.localPosition.y);
			int num9 = UnityEngine.Mathf.RoundToInt(gameObject3.transform.localPosition.z);
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3((float)num7, (float)num8, (float)num9)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3((float)num7, (float)num8, (float)num9));
			}
			else
			{
				UnityEngine.Debug.Log("Duplicates decoration on (" + num7 + " ," + num8 + " ," + num9 + ")");
			}
		}
	}
}
