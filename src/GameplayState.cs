/*
 * Shared per-session gameplay state: references to scene objects registered through SetReference,
 * plus flags that other gameplay code reads and writes. The first Instance access sizes the
 * per-player arrays from PlayerState's current game mode, so the mode must be set before then.
 * Reset drops the singleton, and the next access builds a fresh one with default flags, null
 * references and arrays sized for the mode set at that time.
 */
using UnityEngine;

public class GameplayState {

    private static GameplayState instance;

    public Stage stage;
    public CameraGameplayFollow[] cameraGameplayFollow;
    public Camera cameraInterface;
    public GameplayInterface gameplayInterface;
    public PlantsportationHelper plantsportationHelper;
    public UndoManager[] undoManager;
    public GameplayMusic gameplayAudio;
    public WorldShatterController worldShatterController;
    public Transform[] heroTransform;
    public HeroStatus[] heroStatus;

    public bool isAutoStartAction;
    public bool isEnableInputScreenInterface;
    public bool[] isEnableInputSideTopInterface;
    public bool[] isEnableInputSideBottomInterface;
    public bool isEnableInputVictoryScreen;
    public bool isInputVictoryScreen;
    public float[] currentRunDurationDelay;
    public float[] currentClimbDropDurationDelay;
    public bool[] isUpperDiagonalFirst;
    public bool[] isCurrentUpperDiagonal;
    public bool[] isRunDiagonal;
    public bool isHelpDone;
    public bool[] isPlantsportationSourceTurn;
    public bool isGamePause;
    public bool isGameDeath;
    public bool isGameVictory;
    public bool isGameUndo;

    public Vector3 targetPositionForAlphaAction;
    public Direction targetDirectionForAlphaAction;

    public GameplayState() {

    }

    public static GameplayState Instance
    {
        get 
        {
            if (instance == null) 
            {
                instance = new GameplayState();
                instance.Initialize();
            }
            return instance;
        }
    }

    /// <summary>
    /// Stores the given objects and arrays as references, not copies, so later changes to the
    /// passed arrays show up here. Nothing is checked for null, and array lengths are not compared
    /// with the per-player arrays.
    /// </summary>
    public void SetReference(Stage stage, CameraGameplayFollow[] cameraGameplayFollow, Camera cameraInterface, GameplayInterface gameplayInterface, PlantsportationHelper plantsportationHelper, UndoManager[] undoManager, GameplayMusic gameplayAudio, WorldShatterController worldShatterController, Transform[] heroTransform, HeroStatus[] heroStatus) {
        this.stage = stage;
        this.cameraGameplayFollow = cameraGameplayFollow;
        this.cameraInterface = cameraInterface;
        this.gameplayInterface = gameplayInterface;
        this.plantsportationHelper = plantsportationHelper;
        this.undoManager = undoManager;
        this.gameplayAudio = gameplayAudio;
        this.worldShatterController = worldShatterController;
        this.heroTransform = heroTransform;
        this.heroStatus = heroStatus;
    }

    /// <summary>
    /// Arrays hold one slot for SINGLE_PLAYER and ONLINE_SPEEDRACE and two for LOCAL_SPEEDRACE. For
    /// any other mode they are left null, and indexing them throws.
    /// </summary>
    public void Initialize() {
        // The mode is read only here, so changing PlayerState's mode later does not resize
        // anything until Reset and a new Instance access. Example: LOCAL_SPEEDRACE gives
        // isRunDiagonal length 2, so indexes 0 and 1 are valid.
        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            isEnableInputSideTopInterface = new bool[1];
            isEnableInputSideBottomInterface = new bool[1];
            currentRunDurationDelay = new float[1];
            currentClimbDropDurationDelay = new float[1];
            isPlantsportationSourceTurn = new bool[1];

            isUpperDiagonalFirst = new bool[1];
            isCurrentUpperDiagonal = new bool[1];
            isRunDiagonal = new bool[1];
        } else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            isEnableInputSideTopInterface = new bool[2];
            isEnableInputSideBottomInterface = new bool[2];
            currentRunDurationDelay = new float[2];
            currentClimbDropDurationDelay = new float[2];
            isPlantsportationSourceTurn = new bool[2];

            isUpperDiagonalFirst = new bool[2];
            isCurrentUpperDiagonal = new bool[2];
            isRunDiagonal = new bool[2];
        }
    }

    /// <summary>
    /// Clears only the static field. Callers still holding the old object keep using it, and
    /// SetReference must be called again on the new instance.
    /// </summary>
    public void Reset() {
        instance = null;
    }
}
