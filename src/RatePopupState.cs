/// <summary>
/// When the rate prompt is next offered (a stage index), and whether the player is done with it.
/// </summary>
public class RatePopupState {

	private static RatePopupState instance;

	public bool isRatePopupDone;
	public int popupIndexStage;

	public static RatePopupState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RatePopupState();
			}
			return instance;
		}
	}
}
