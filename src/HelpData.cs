/// <summary>
/// Stores a help entry with a fixed number of parts, each with a title and info text, plus the
/// position where it is shown.
/// </summary>
public class HelpData
{
	private int partCount;
	
	private UnityEngine.Vector3 showPosition;
	
	private string[] helpTitle;
	
	private string[] helpInfo;
	
	/// <summary>
	/// Both arrays are sized by partCount, which must not be negative. Until set, each entry is
	/// null.
	/// </summary>
	public HelpData(int partCount, UnityEngine.Vector3 showPosition)
	{
		this.partCount = partCount;
		this.showPosition = showPosition;
		this.helpTitle = new string[partCount];
		this.helpInfo = new string[partCount];
	}
	
	public int GetPartCount()
	{
		return this.partCount;
	}
	
	public UnityEngine.Vector3 GetShowPosition()
	{
		return this.showPosition;
	}
	
	/// <summary>
	/// The index must be from 0 to partCount − 1; any other value throws.
	/// </summary>
	public void SetHelpTitle(int index, string helpTitleString)
	{
		this.helpTitle[index] = helpTitleString;
	}
	
	public string GetHelpTitle(int index)
	{
		return this.helpTitle[index];
	}
	
	public void SetHelpInfo(int index, string helpInfoString)
	{
		this.helpInfo[index] = helpInfoString;
	}
	
	public string GetHelpInfo(int index)
	{
		return this.helpInfo[index];
	}
}
