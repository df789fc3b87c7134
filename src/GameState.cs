/*
 * Lazily created singleton holding debug flags and a phone-or-tablet class fixed at creation.
 */
using UnityEngine;

public class GameState {

	private static GameState instance;

	public bool isDebug;
	public bool isDebugPlayerState;

	/// <summary>
	/// Example: 1080x1920 at 400 dpi gives sqrt(4852800/160000), about 5.5 inches, so PHONE.
	/// </summary>
	public DeviceType deviceType = Mathf.Sqrt((Screen.width*Screen.width+Screen.height*Screen.height)/(Screen.dpi*Screen.dpi))<6f ? DeviceType.PHONE : DeviceType.TABLET;

	// Singleton implementation
	public GameState()
	{
	}

	public static GameState Instance
	{
		get 
		{
			if (instance==null) 
			{
				instance = new GameState ();
			}
			return instance;
		}
	}
}
