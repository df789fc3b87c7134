/// <summary>
/// Scans tagged level objects on Awake and logs every grid cell held by more than one of them.
/// Positions are rounded to whole units and collected in one set shared by metal blocks, wood
/// blocks and decorations, so an overlap between categories is reported too. Nothing is moved or
/// removed; the scan only writes log messages.
/// </summary>
public class DuplicateObjectChecker : UnityEngine.MonoBehaviour
{
	private System.Collections.Generic.HashSet<UnityEngine.Vector3> duplicateSet;
	
	public void Awake()
	{
		// The set is shared across all three tags, so the category named in a message is that of
		// the later object, not the one first seen at that cell.
		this.duplicateSet = new System.Collections.Generic.HashSet<UnityEngine.Vector3>();
		// FindGameObjectsWithTag returns only active objects, so inactive ones are not checked.
		UnityEngine.GameObject[] array = UnityEngine.GameObject.FindGameObjectsWithTag("MetalBlock");
		foreach (UnityEngine.GameObject gameObject in array)
		{
			// localPosition is relative to each object's parent, so objects under different
			// parents are compared in different spaces. Unity rounds halves to even: 2.5 and 1.6
			// both give 2.
			int x = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.x);
			int y = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.y);
			int z = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.z);
			// The first object at a cell claims it, and each later object at that cell adds one
			// log line.
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3(x, y, z)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3(x, y, z));
			}
			else
			{
				UnityEngine.Debug.Log("Duplicates metal block on (" + x + " ," + y + " ," + z + ")");
			}
		}
		array = UnityEngine.GameObject.FindGameObjectsWithTag("WoodBlock");
		foreach (UnityEngine.GameObject gameObject in array)
		{
			int x = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.x);
			int y = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.y);
			int z = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.z);
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3(x, y, z)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3(x, y, z));
			}
			else
			{
				UnityEngine.Debug.Log("Duplicates wood block on (" + x + " ," + y + " ," + z + ")");
			}
		}
		array = UnityEngine.GameObject.FindGameObjectsWithTag("StageDecoration");
		foreach (UnityEngine.GameObject gameObject in array)
		{
			int x = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.x);
			int y = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.y);
			int z = UnityEngine.Mathf.RoundToInt(gameObject.transform.localPosition.z);
			if (!this.duplicateSet.Contains(new UnityEngine.Vector3(x, y, z)))
			{
				this.duplicateSet.Add(new UnityEngine.Vector3(x, y, z));
			}
			else
			{
				UnityEngine.Debug.Log("Duplicates decoration on (" + x + " ," + y + " ," + z + ")");
			}
		}
	}
}
