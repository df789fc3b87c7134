/// <summary>
/// Wraps Rewired input behind one lazily created instance. It answers per-player button and axis
/// queries by fixed action names, maps Unity KeyCode names to short display labels, and rebinds
/// keyboard actions. The label table is filled in Initialize before the instance is returned, so
/// lookups never see an empty dictionary. Query methods take the Rewired player ID from the caller,
/// but ChangeKeyCode always edits player 0's keyboard map.
/// </summary>
public class ControlsManager
{
	private static ControlsManager instance;
	
	/// <summary>
	/// Keys are KeyCode enum names as produced by ToString, and values are the labels shown to
	/// players. Codes missing here count as not rebindable.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, string> keyCodeString;
	
	
	public static ControlsManager Instance
	{
		get
		{
			if (ControlsManager.instance == null)
			{
				ControlsManager.instance = new ControlsManager();
				// Initialize runs before the instance is published, so the first caller already
				// gets a filled table.
				ControlsManager.instance.Initialize();
			}
			return ControlsManager.instance;
		}
	}
	
	private void Initialize()
	{
		// Dictionary.Add throws on a repeated key, so each KeyCode name may appear only once in
		// the list below.
		this.keyCodeString = new System.Collections.Generic.Dictionary<string, string>();
		
		// The row order follows a keyboard layout and does not affect lookups.
		this.keyCodeString.Add("BackQuote", "`");
		this.keyCodeString.Add("Alpha1", "1");
		this.keyCodeString.Add("Alpha2", "2");
		this.keyCodeString.Add("Alpha3", "3");
		this.keyCodeString.Add("Alpha4", "4");
		this.keyCodeString.Add("Alpha5", "5");
		this.keyCodeString.Add("Alpha6", "6");
		this.keyCodeString.Add("Alpha7", "7");
		this.keyCodeString.Add("Alpha8", "8");
		this.keyCodeString.Add("Alpha9", "9");
		this.keyCodeString.Add("Alpha0", "0");
		this.keyCodeString.Add("Minus", "-");
		this.keyCodeString.Add("Equals", "=");
		this.keyCodeString.Add("Backspace", "backspace");
		this.keyCodeString.Add("Tab", "tab");
		this.keyCodeString.Add("Q", "q");
		this.keyCodeString.Add("W", "w");
		this.keyCodeString.Add("E", "e");
		this.keyCodeString.Add("R", "r");
		this.keyCodeString.Add("T", "t");
		this.keyCodeString.Add("Y", "y");
		this.keyCodeString.Add("U", "u");
		this.keyCodeString.Add("I", "i");
		this.keyCodeString.Add("O", "o");
		this.keyCodeString.Add("P", "p");
		this.keyCodeString.Add("LeftBracket", "[");
		this.keyCodeString.Add("RightBracket", "]");
		this.keyCodeString.Add("Backslash", "\\");
		this.keyCodeString.Add("A", "a");
		this.keyCodeString.Add("S", "s");
		this.keyCodeString.Add("D", "d");
		this.keyCodeString.Add("F", "f");
		this.keyCodeString.Add("G", "g");
		this.keyCodeString.Add("H", "h");
		this.keyCodeString.Add("J", "j");
		this.keyCodeString.Add("K", "k");
		this.keyCodeString.Add("L", "l");
		this.keyCodeString.Add("Semicolon", ";");
		this.keyCodeString.Add("Quote", "'");
		this.keyCodeString.Add("LeftShift", "left-shift");
		this.keyCodeString.Add("Z", "z");
		this.keyCodeString.Add("X", "x");
		this.keyCodeString.Add("C", "c");
		this.keyCodeString.Add("V", "v");
		this.keyCodeString.Add("B", "b");
		this.keyCodeString.Add("N", "n");
		this.keyCodeString.Add("M", "m");
		this.keyCodeString.Add("Comma", ",");
		this.keyCodeString.Add("Period", ".");
		this.keyCodeString.Add("Slash", "/");
		this.keyCodeString.Add("RightShift", "right-shift");
		this.keyCodeString.Add("LeftControl", "left-control");
		this.keyCodeString.Add("LeftAlt", "left-alt");
		this.keyCodeString.Add("LeftCommand", "left-command");
		// Several enum names share one label, so the same label is shown whichever of those names
		// ToString returns for a key.
		this.keyCodeString.Add("LeftApple", "left-command");
		this.keyCodeString.Add("LeftWindows", "left-command");
		this.keyCodeString.Add("Space", "space");
		this.keyCodeString.Add("RightCommand", "right-command");
		this.keyCodeString.Add("RightApple", "right-command");
		this.keyCodeString.Add("RightWindows", "right-command");
		this.keyCodeString.Add("RightAlt", "right-alt");
		// AltGr shares the right-alt label, so the two keys look the same in the UI.
		this.keyCodeString.Add("AltGr", "right-alt");
		this.keyCodeString.Add("UpArrow", "up arrow");
		this.keyCodeString.Add("RightArrow", "right arrow");
		this.keyCodeString.Add("DownArrow", "down arrow");
		this.keyCodeString.Add("LeftArrow", "left arrow");
		this.keyCodeString.Add("Insert", "insert");
		this.keyCodeString.Add("Delete", "delete");
		this.keyCodeString.Add("Home", "home");
		this.keyCodeString.Add("End", "end");
		this.keyCodeString.Add("PageUp", "page up");
		this.keyCodeString.Add("PageDown", "page down");
		// Keypad keys get a "num" prefix so they are not confused with the top-row digits and
		// symbols.
		this.keyCodeString.Add("Keypad0", "num 0");
		this.keyCodeString.Add("Keypad1", "num 1");
		this.keyCodeString.Add("Keypad2", "num 2");
		this.keyCodeString.Add("Keypad3", "num 3");
		this.keyCodeString.Add("Keypad4", "num 4");
		this.keyCodeString.Add("Keypad5", "num 5");
		this.keyCodeString.Add("Keypad6", "num 6");
		this.keyCodeString.Add("Keypad7", "num 7");
		this.keyCodeString.Add("Keypad8", "num 8");
		this.keyCodeString.Add("Keypad9", "num 9");
		this.keyCodeString.Add("KeypadPeriod", "num .");
		this.keyCodeString.Add("KeypadDivide", "num /");
		this.keyCodeString.Add("KeypadMultiply", "num *");
		this.keyCodeString.Add("KeypadMinus", "num -");
		this.keyCodeString.Add("KeypadPlus", "num +");
		this.keyCodeString.Add("KeypadEnter", "num enter");
	}
	
	/// <summary>
	/// Call this before GetKeyCodeString, because that method uses the indexer and throws for any
	/// code not in the table.
	/// </summary>
	public bool IsValidKeyCode(UnityEngine.KeyCode keyCode)
	{
		return this.keyCodeString.ContainsKey(keyCode.ToString());
	}
	
	/// <summary>
	/// Throws KeyNotFoundException for unmapped codes; IsValidKeyCode is the guard.
	/// </summary>
	public string GetKeyCodeString(UnityEngine.KeyCode keyCode)
	{
		return this.keyCodeString[keyCode.ToString()];
	}
	
	/// <summary>
	/// Edits player 0's keyboard map in map category 0 and layout 0. It relies on actionName
	/// already having a button mapping there.
	/// </summary>
	public void ChangeKeyCode(string actionName, UnityEngine.KeyCode newKeyCode)
	{
		Rewired.ControllerMap map = Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetMap(Rewired.ControllerType.Keyboard, 0, 0);
		// The existing element's id and action id are kept, and only the key is replaced. Positive
		// pole and no modifiers mean a plain press triggers the action.
		map.ReplaceElementMap(map.GetFirstButtonMapWithAction(actionName).id, map.GetFirstButtonMapWithAction(actionName).actionId, Rewired.Pole.Positive, newKeyCode, Rewired.ModifierKeyFlags.None);
	}
	
	/// <summary>
	/// The ButtonDown methods are true only on the frame a press starts. The plain Button methods
	/// stay true while the key is held.
	/// </summary>
	public bool GetUpButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Up");
	}
	
	/// <summary>
	/// Each direction has an edge-triggered generic action and held actions per mode name. Callers
	/// pick the variant for their mode and player.
	/// </summary>
	public bool GetUpSinglePlayButton(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("UpSinglePlay");
	}
	
	public bool GetUpLocalMultiplay1Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("UpLocalMultiplay1");
	}
	
	public bool GetUpLocalMultiplay2Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("UpLocalMultiplay2");
	}
	
	public bool GetRightButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Right");
	}
	
	public bool GetRightSinglePlayButton(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("RightSinglePlay");
	}
	
	public bool GetRightLocalMultiplay1Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("RightLocalMultiplay1");
	}
	
	public bool GetRightLocalMultiplay2Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("RightLocalMultiplay2");
	}
	
	public bool GetDownButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Down");
	}
	
	public bool GetDownSinglePlayButton(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("DownSinglePlay");
	}
	
	public bool GetDownLocalMultiplay1Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("DownLocalMultiplay1");
	}
	
	public bool GetDownLocalMultiplay2Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("DownLocalMultiplay2");
	}
	
	public bool GetLeftButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Left");
	}
	
	public bool GetLeftSinglePlayButton(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("LeftSinglePlay");
	}
	
	public bool GetLeftLocalMultiplay1Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("LeftLocalMultiplay1");
	}
	
	public bool GetLeftLocalMultiplay2Button(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButton("LeftLocalMultiplay2");
	}
	
	/// <summary>
	/// Each of these actions is edge-triggered, so one press fires once even if the key is held.
	/// </summary>
	public bool GetPlantsportationSinglePlayButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationSinglePlay");
	}
	
	public bool GetPlantsportationLocalMultiplay1ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationLocalMultiplay1");
	}
	
	public bool GetPlantsportationLocalMultiplay2ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationLocalMultiplay2");
	}
	
	/// <summary>
	/// The cancel and undo variants follow the same per-mode naming, and the strings must match the
	/// Rewired action names exactly.
	/// </summary>
	public bool GetPlantsportationCancelSinglePlayButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationCancelSinglePlay");
	}
	
	public bool GetPlantsportationCancelLocalMultiplay1ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationCancelLocalMultiplay1");
	}
	
	public bool GetPlantsportationCancelLocalMultiplay2ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationCancelLocalMultiplay2");
	}
	
	public bool GetPlantsportationUndoSinglePlayButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationUndoSinglePlay");
	}
	
	public bool GetPlantsportationUndoLocalMultiplay1ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationUndoLocalMultiplay1");
	}
	
	public bool GetPlantsportationUndoLocalMultiplay2ButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("PlantsportationUndoLocalMultiplay2");
	}
	
	public bool GetConfirmButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Confirm");
	}
	
	public bool GetCancelButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Cancel");
	}
	
	public bool GetEscapeButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetButtonDown("Escape");
	}
	
	/// <summary>
	/// True on the frame any button bound for that player is first pressed.
	/// </summary>
	public bool GetAnyButtonDown(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetAnyButtonDown();
	}
	
	/// <summary>
	/// GetAxisRaw returns the unsmoothed axis value, so keyboard input jumps straight to its full
	/// value without ramping.
	/// </summary>
	public float GetVerticalAxis(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetAxisRaw("Vertical");
	}
	
	public float GetHorizontalAxis(int playerID)
	{
		return Rewired.ReInput.players.GetPlayer(playerID).GetAxisRaw("Horizontal");
	}
}
