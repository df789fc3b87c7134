/// <summary>
/// Turns a challenge type string and a target into localized info and description texts, resolved
/// once in the constructor and then only read back.
/// </summary>
public class ChallengeData
{
	private ChallengeType challengeType;
	
	private string info;
	
	private string description;
	
	private int targetValue;
	
	public ChallengeData(string type, int targetValue)
	{
		// An unmatched string leaves challengeType at the enum's default value, and that value
		// still selects the localization keys below.
		switch (type)
		{
			case "TIME":
				this.challengeType = ChallengeType.TIME;
				break;
			case "SUNSPHERE":
				this.challengeType = ChallengeType.SUNSPHERE;
				break;
			case "PLANTSPORTATION":
				this.challengeType = ChallengeType.PLANTSPORTATION;
				break;
			case "INJURY":
				this.challengeType = ChallengeType.INJURY;
				break;
		}
		this.info = LocalizationManager.Instance.GetText(LocalizationKey.CHALLENGE_INFO[(int)this.challengeType]);
		// The target value fills the localized format's placeholder, so the number appears in the
		// description.
		this.description = string.Format(LocalizationManager.Instance.GetText(LocalizationKey.CHALLENGE_DESCRIPTION[(int)this.challengeType]), targetValue);
		this.targetValue = targetValue;
	}
	
	public ChallengeType GetChallengeType()
	{
		return this.challengeType;
	}
	
	public string GetInfo()
	{
		return this.info;
	}
	
	public string GetDescription()
	{
		return this.description;
	}
	
	public int GetTargetValue()
	{
		return this.targetValue;
	}
}
