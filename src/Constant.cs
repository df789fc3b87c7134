/// <summary>
/// Gathers compile-time constants: timing and offset values, external link strings, and integer and
/// float literals given word names.
/// </summary>
public class Constant
{
	public const float HOLD_OFF_DELAY = 0.01f;
	
	public const float CROSS_FADE_TIME = 0.1f;
	
	public const float RUN_DELAY_DURATION = 0.125f;
	
	public const float LOCAL_VERSUS_OFFSET = 200f;
	
	public const string TALSAZO_FACEBOOK = "http://www.facebook.com/TalsazoGames";
	
	public const string TALSAZO_YOUTUBE = "http://www.youtube.com/TalsazoGames";
	
	public const string TALSAZO_TWITTER = "http://www.twitter.com/TalsazoGames";
	
	public const string TALSAZO_WEBSITE = "http://www.talsazo.com";
	
	/// <summary>
	/// A mailto string with a percent-encoded subject, where %20 stands for each space.
	/// </summary>
	public const string TALSAZO_SUPPORT = "mailto:support@talsazo.com?subject=Almightree:%20The%20Last%20Dreamer%20v1.8";
	
	public const string ALMIGHTREE_THE_LAST_DREAMER_STORE_LINK = "http://store.steampowered.com/app/368050";
	
	public const string IXNOREX_WEBSITE = "http://www.ixnorex.com/";
	
	/// <summary>
	/// Each named literal equals its name, so changing a value would make the name misleading
	/// everywhere it is used.
	/// </summary>
	public const int MINUSONE = -1;
	
	public const int ZERO = 0;
	
	public const int ONE = 1;
	
	public const int THREE = 3;
	
	public const int FIVE = 5;
	
	public const int NINE = 9;
	
	public const int NINETY = 90;
	
	public const int ONEHUNDREDEIGHTY = 180;
	
	public const float POINTZEROZEROONE = 0.001f;
	
	public const float ONEPOINTFOUR = 1.4f;
	
	public const string DASH = "-";
}
