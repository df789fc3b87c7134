/*
 * Holds the keyboard bindings for seven actions, three keys each: slot 0 is single play and slots
 * 1 and 2 are the two local multiplayer players, as ApplyChanges maps them. The lazily built
 * singleton sizes the arrays on first access. SetDefault, SetApply and LoadControlsData then fill
 * them, and each ends by sending all 21 keys to ControlsManager through ApplyChanges.
 * LoadControlsData reads each key from PlayerPrefs by name and writes a default for any missing
 * entry, while SaveControlsData writes the current keys back under the same names; saving never
 * calls ApplyChanges.
 */
using UnityEngine;
using Rewired;

public class ControlsState {

    /// <summary>
    /// Only the object reached through Instance has its arrays allocated; one built with the public
    /// constructor keeps null arrays, because Initialize is private, and every method on it would
    /// throw NullReferenceException.
    /// </summary>
    private static ControlsState instance;

    /// <summary>
    /// After Initialize each binding array has three slots: [0] single play, [1] local multiplayer
    /// player 1, [2] local multiplayer player 2. Writing a slot directly changes nothing in
    /// ControlsManager until SetDefault, SetApply or LoadControlsData calls ApplyChanges.
    /// </summary>
    public KeyCode[] moveUpKeyCode;
    public KeyCode[] moveRightKeyCode;
    public KeyCode[] moveDownKeyCode;
    public KeyCode[] moveLeftKeyCode;
    public KeyCode[] plantsportationKeyCode;
    public KeyCode[] plantsportationCancelKeyCode;
    public KeyCode[] plantsportationUndoKeyCode;

    /// <summary>
    /// Does nothing; allocation happens in Initialize, which only the Instance getter calls.
    /// </summary>
    public ControlsState() {

    }

    public static ControlsState Instance
    {
        get 
        {
            // First access allocates the arrays but leaves every slot at the KeyCode default
            // value, so LoadControlsData, SetDefault or SetApply must run before the bindings mean
            // anything.
            if (instance == null) 
            {
                instance = new ControlsState();
                instance.Initialize();
            }
            return instance;
        }
    }

    // Use this for initialization
    void Initialize () {
        // The length of three matches the slots used everywhere else; SetApply and ApplyChanges
        // read indexes 0 to 2 without checking length.
        moveUpKeyCode = new KeyCode[3];
        moveRightKeyCode = new KeyCode[3];
        moveDownKeyCode = new KeyCode[3];
        moveLeftKeyCode = new KeyCode[3];
        plantsportationKeyCode = new KeyCode[3];
        plantsportationCancelKeyCode = new KeyCode[3];
        plantsportationUndoKeyCode = new KeyCode[3];
    }

    /// <summary>
    /// Restores the built-in layout, with arrows for single play, W/A/S/D for player 1 and I/J/K/L
    /// for player 2, and sends it to ControlsManager. It does not write PlayerPrefs, so the next
    /// LoadControlsData restores the stored keys unless SaveControlsData runs first.
    /// </summary>
    public void SetDefault() {

        moveUpKeyCode[0] = KeyCode.UpArrow;
        moveUpKeyCode[1] = KeyCode.W;
        moveUpKeyCode[2] = KeyCode.I;

        moveRightKeyCode[0] = KeyCode.RightArrow;
        moveRightKeyCode[1] = KeyCode.D;
        moveRightKeyCode[2] = KeyCode.L;

        moveDownKeyCode[0] = KeyCode.DownArrow;
        moveDownKeyCode[1] = KeyCode.S;
        moveDownKeyCode[2] = KeyCode.K;

        moveLeftKeyCode[0] = KeyCode.LeftArrow;
        moveLeftKeyCode[1] = KeyCode.A;
        moveLeftKeyCode[2] = KeyCode.J;

        plantsportationKeyCode[0] = KeyCode.Space;
        plantsportationKeyCode[1] = KeyCode.LeftAlt;
        plantsportationKeyCode[2] = KeyCode.RightAlt;

        plantsportationCancelKeyCode[0] = KeyCode.LeftAlt;
        plantsportationCancelKeyCode[1] = KeyCode.C;
        plantsportationCancelKeyCode[2] = KeyCode.Slash;

        plantsportationUndoKeyCode[0] = KeyCode.U;
        plantsportationUndoKeyCode[1] = KeyCode.E;
        plantsportationUndoKeyCode[2] = KeyCode.O;

        ApplyChanges();
    }

    /// <summary>
    /// Copies elements 0 to 2 from each argument into the stored arrays rather than keeping the
    /// caller's arrays, so later edits to the arguments have no effect here. Each argument needs at
    /// least three elements; a shorter or null one throws part way through, after earlier slots
    /// have been overwritten and before ApplyChanges runs.
    /// </summary>
    public void SetApply(KeyCode[] moveUpKeyCodeTemp, KeyCode[] moveRightKeyCodeTemp, KeyCode[] moveDownKeyCodeTemp, KeyCode[] moveLeftKeyCodeTemp, KeyCode[] plantsportationKeyCodeTemp, KeyCode[] plantsportationCancelKeyCodeTemp, KeyCode[] plantsportationUndoKeyCodeTemp) 
    {
        // The bound is inclusive, so there are three passes: a = 0, 1, 2.
        for (int a=0; a<=2; a++) 
        {
            moveUpKeyCode[a] = moveUpKeyCodeTemp[a];
            moveRightKeyCode[a] = moveRightKeyCodeTemp[a];
            moveDownKeyCode[a] = moveDownKeyCodeTemp[a];
            moveLeftKeyCode[a] = moveLeftKeyCodeTemp[a];
            plantsportationKeyCode[a] = plantsportationKeyCodeTemp[a];
            plantsportationCancelKeyCode[a] = plantsportationCancelKeyCodeTemp[a];
            plantsportationUndoKeyCode[a] = plantsportationUndoKeyCodeTemp[a];
        }

        // Runs only after the loop, so ControlsManager receives the new set once all 21 slots are
        // copied.
        ApplyChanges ();
    }

    /// <summary>
    /// Sends every slot to ControlsManager under a name made of the action plus SinglePlay for [0],
    /// LocalMultiplay1 for [1] or LocalMultiplay2 for [2]. These names start with a capital and are
    /// separate from the lowercase-first PlayerPrefs keys, so renaming one set leaves the other
    /// unchanged.
    /// </summary>
    private void ApplyChanges() {

        ControlsManager.Instance.ChangeKeyCode("UpSinglePlay", moveUpKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("UpLocalMultiplay1", moveUpKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("UpLocalMultiplay2", moveUpKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("RightSinglePlay", moveRightKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("RightLocalMultiplay1", moveRightKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("RightLocalMultiplay2", moveRightKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("DownSinglePlay", moveDownKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("DownLocalMultiplay1", moveDownKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("DownLocalMultiplay2", moveDownKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("LeftSinglePlay", moveLeftKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("LeftLocalMultiplay1", moveLeftKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("LeftLocalMultiplay2", moveLeftKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("PlantsportationSinglePlay", plantsportationKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationLocalMultiplay1", plantsportationKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationLocalMultiplay2", plantsportationKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("PlantsportationCancelSinglePlay", plantsportationCancelKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationCancelLocalMultiplay1", plantsportationCancelKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationCancelLocalMultiplay2", plantsportationCancelKeyCode[2]);

        ControlsManager.Instance.ChangeKeyCode("PlantsportationUndoSinglePlay", plantsportationUndoKeyCode[0]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationUndoLocalMultiplay1", plantsportationUndoKeyCode[1]);
        ControlsManager.Instance.ChangeKeyCode("PlantsportationUndoLocalMultiplay2", plantsportationUndoKeyCode[2]);
    }

    /// <summary>
    /// For each of the 21 keys, a stored PlayerPrefs string is parsed back to a KeyCode by enum
    /// name. A missing key gets the same default SetDefault uses, and that default is written to
    /// PlayerPrefs immediately, so a second call finds every key. System.Enum.Parse throws
    /// ArgumentException on a string that is not a KeyCode name; earlier slots stay updated and
    /// ApplyChanges is not reached.
    /// </summary>
    public void LoadControlsData() {

        if (PlayerPrefs.HasKey("upSinglePlay")) {
            // Example: a stored "UpArrow" parses to KeyCode.UpArrow. SaveControlsData writes names
            // with KeyCode.ToString, so saved values parse back to the same key.
            moveUpKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("upSinglePlay"));
        } else {
            moveUpKeyCode[0] = KeyCode.UpArrow;
            PlayerPrefs.SetString("upSinglePlay", moveUpKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("upLocalMultiplay1")) {
            moveUpKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("upLocalMultiplay1"));
        } else {
            moveUpKeyCode[1] = KeyCode.W;
            PlayerPrefs.SetString("upLocalMultiplay1", moveUpKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("upLocalMultiplay2")) {
            moveUpKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("upLocalMultiplay2"));
        } else {
            moveUpKeyCode[2] = KeyCode.I;
            PlayerPrefs.SetString("upLocalMultiplay2", moveUpKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("rightSinglePlay")) {
            moveRightKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("rightSinglePlay"));
        } else {
            moveRightKeyCode[0] = KeyCode.RightArrow;
            PlayerPrefs.SetString("rightSinglePlay", moveRightKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("rightLocalMultiplay1")) {
            moveRightKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("rightLocalMultiplay1"));
        } else {
            moveRightKeyCode[1] = KeyCode.D;
            PlayerPrefs.SetString("rightLocalMultiplay1", moveRightKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("rightLocalMultiplay2")) {
            moveRightKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("rightLocalMultiplay2"));
        } else {
            moveRightKeyCode[2] = KeyCode.L;
            PlayerPrefs.SetString("rightLocalMultiplay2", moveRightKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("downSinglePlay")) {
            moveDownKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("downSinglePlay"));
        } else {
            moveDownKeyCode[0] = KeyCode.DownArrow;
            PlayerPrefs.SetString("downSinglePlay", moveDownKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("downLocalMultiplay1")) {
            moveDownKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("downLocalMultiplay1"));
        } else {
            moveDownKeyCode[1] = KeyCode.S;
            PlayerPrefs.SetString("downLocalMultiplay1", moveDownKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("downLocalMultiplay2")) {
            moveDownKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("downLocalMultiplay2"));
        } else {
            moveDownKeyCode[2] = KeyCode.K;
            PlayerPrefs.SetString("downLocalMultiplay2", moveDownKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("leftSinglePlay")) {
            moveLeftKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("leftSinglePlay"));
        } else {
            moveLeftKeyCode[0] = KeyCode.LeftArrow;
            PlayerPrefs.SetString("leftSinglePlay", moveLeftKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("leftLocalMultiplay1")) {
            moveLeftKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("leftLocalMultiplay1"));
        } else {
            moveLeftKeyCode[1] = KeyCode.A;
            PlayerPrefs.SetString("leftLocalMultiplay1", moveLeftKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("leftLocalMultiplay2")) {
            moveLeftKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("leftLocalMultiplay2"));
        } else {
            moveLeftKeyCode[2] = KeyCode.J;
            PlayerPrefs.SetString("leftLocalMultiplay2", moveLeftKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationSinglePlay")) {
            plantsportationKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationSinglePlay"));
        } else {
            plantsportationKeyCode[0] = KeyCode.Space;
            PlayerPrefs.SetString("plantsportationSinglePlay", plantsportationKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationLocalMultiplay1")) {
            plantsportationKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationLocalMultiplay1"));
        } else {
            plantsportationKeyCode[1] = KeyCode.LeftAlt;
            PlayerPrefs.SetString("plantsportationLocalMultiplay1", plantsportationKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationLocalMultiplay2")) {
            plantsportationKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationLocalMultiplay2"));
        } else {
            plantsportationKeyCode[2] = KeyCode.RightAlt;
            PlayerPrefs.SetString("plantsportationLocalMultiplay2", plantsportationKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationCancelSinglePlay")) {
            plantsportationCancelKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationCancelSinglePlay"));
        } else {
            plantsportationCancelKeyCode[0] = KeyCode.LeftAlt;
            PlayerPrefs.SetString("plantsportationCancelSinglePlay", plantsportationCancelKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationCancelLocalMultiplay1")) {
            plantsportationCancelKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationCancelLocalMultiplay1"));
        } else {
            plantsportationCancelKeyCode[1] = KeyCode.C;
            PlayerPrefs.SetString("plantsportationCancelLocalMultiplay1", plantsportationCancelKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationCancelLocalMultiplay2")) {
            plantsportationCancelKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationCancelLocalMultiplay2"));
        } else {
            plantsportationCancelKeyCode[2] = KeyCode.Slash;
            PlayerPrefs.SetString("plantsportationCancelLocalMultiplay2", plantsportationCancelKeyCode[2].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationUndoSinglePlay")) {
            plantsportationUndoKeyCode[0] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationUndoSinglePlay"));
        } else {
            plantsportationUndoKeyCode[0] = KeyCode.U;
            PlayerPrefs.SetString("plantsportationUndoSinglePlay", plantsportationUndoKeyCode[0].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationUndoLocalMultiplay1")) {
            plantsportationUndoKeyCode[1] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationUndoLocalMultiplay1"));
        } else {
            plantsportationUndoKeyCode[1] = KeyCode.E;
            PlayerPrefs.SetString("plantsportationUndoLocalMultiplay1", plantsportationUndoKeyCode[1].ToString());
        }

        if (PlayerPrefs.HasKey("plantsportationUndoLocalMultiplay2")) {
            plantsportationUndoKeyCode[2] = (KeyCode)System.Enum.Parse(typeof(KeyCode), PlayerPrefs.GetString("plantsportationUndoLocalMultiplay2"));
        } else {
            plantsportationUndoKeyCode[2] = KeyCode.O;
            PlayerPrefs.SetString("plantsportationUndoLocalMultiplay2", plantsportationUndoKeyCode[2].ToString());
        }

        // Runs once after all 21 slots are filled, whether each came from storage or from a
        // default.
        ApplyChanges ();
    }

    /// <summary>
    /// Writes the current slots as enum names under the same 21 keys LoadControlsData reads. It
    /// does not call ApplyChanges, so keys written into the arrays directly are saved but reach
    /// ControlsManager only after the next load, SetDefault or SetApply.
    /// </summary>
    public void SaveControlsData() {
        PlayerPrefs.SetString("upSinglePlay", moveUpKeyCode[0].ToString());
        PlayerPrefs.SetString("upLocalMultiplay1", moveUpKeyCode[1].ToString());
        PlayerPrefs.SetString("upLocalMultiplay2", moveUpKeyCode[2].ToString());

        PlayerPrefs.SetString("rightSinglePlay", moveRightKeyCode[0].ToString());
        PlayerPrefs.SetString("rightLocalMultiplay1", moveRightKeyCode[1].ToString());
        PlayerPrefs.SetString("rightLocalMultiplay2", moveRightKeyCode[2].ToString());

        PlayerPrefs.SetString("downSinglePlay", moveDownKeyCode[0].ToString());
        PlayerPrefs.SetString("downLocalMultiplay1", moveDownKeyCode[1].ToString());
        PlayerPrefs.SetString("downLocalMultiplay2", moveDownKeyCode[2].ToString());

        PlayerPrefs.SetString("leftSinglePlay", moveLeftKeyCode[0].ToString());
        PlayerPrefs.SetString("leftLocalMultiplay1", moveLeftKeyCode[1].ToString());
        PlayerPrefs.SetString("leftLocalMultiplay2", moveLeftKeyCode[2].ToString());

        PlayerPrefs.SetString("plantsportationSinglePlay", plantsportationKeyCode[0].ToString());
        PlayerPrefs.SetString("plantsportationLocalMultiplay1", plantsportationKeyCode[1].ToString());
        PlayerPrefs.SetString("plantsportationLocalMultiplay2", plantsportationKeyCode[2].ToString());

        PlayerPrefs.SetString("plantsportationCancelSinglePlay", plantsportationCancelKeyCode[0].ToString());
        PlayerPrefs.SetString("plantsportationCancelLocalMultiplay1", plantsportationCancelKeyCode[1].ToString());
        PlayerPrefs.SetString("plantsportationCancelLocalMultiplay2", plantsportationCancelKeyCode[2].ToString());

        PlayerPrefs.SetString("plantsportationUndoSinglePlay", plantsportationUndoKeyCode[0].ToString());
        PlayerPrefs.SetString("plantsportationUndoLocalMultiplay1", plantsportationUndoKeyCode[1].ToString());
        PlayerPrefs.SetString("plantsportationUndoLocalMultiplay2", plantsportationUndoKeyCode[2].ToString());
    }
}
