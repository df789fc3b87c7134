/*
 * Builds one shared StageSetting whose per-stage arrays are all parsed in a single pass from the
 * Config/StageSettingConfig text resource, where most value lines follow a skipped label line. The
 * Instance getter creates the object lazily and parses the config itself only when
 * GameState.Instance.isDebugPlayerState is set; otherwise ReadStageSettingConfig must run before
 * any array is read. Stage names and help texts come from LocalizationManager by stage and part
 * index, and the file lines at those places are only skipped. Parsing goes strictly by position,
 * so an extra or missing line shifts every later value.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class StageSetting {

    private static StageSetting instance;

    public int stageCount;

    public string[] stageName;

    public Vector3[] stageBound;

    public Direction[] stageUpDirection;

    public int[] stageMusicIndex;

    public bool[] isStartTired;

    public Vector3[] heroAutoStartTargetPosition;

    public Vector3[] cameraVictoryRotation;

    public Vector2[] miniMapBound;

    public int[] shatteringPhaseCount;

    public Vector2[][][] miniBlockShatteringIndex;

    public ShatteringAxis[] shatteringAxis;

    public int[][] shatteringBlockBound;
    public float[][] shatteringActiveTime;
    public float[][] shatteringShakeTime;

    public int[] challengeCount;

    public ChallengeData[][] challengeData;

    public int helpCount, helpPartCount;

    public List<int> helpStageIndex;

    public HelpData[] helpData;

    public static StageSetting Instance {
        get {
            if (instance == null) {
                instance = new StageSetting();
                if (GameState.Instance.isDebugPlayerState) {
                    instance.ReadStageSettingConfig();
                }
            }
            return instance;
        }
    }

    public void ReadStageSettingConfig() {
        TextAsset textAsset = (TextAsset)Resources.Load("Config/StageSettingConfig");
        StringReader stringReader = new StringReader(textAsset.text);

        stringReader.ReadLine();
        stageCount = int.Parse(stringReader.ReadLine());
        stringReader.ReadLine();

        // Every array is reallocated, the help list is recreated and the counters are reset, so a
        // second call rebuilds the data rather than appending to it.
        stageName = new string[stageCount];
        stageBound = new Vector3[stageCount];
        stageUpDirection = new Direction[stageCount];
        stageMusicIndex = new int[stageCount];
        isStartTired = new bool[stageCount];
        heroAutoStartTargetPosition = new Vector3[stageCount];
        cameraVictoryRotation = new Vector3[stageCount];
        miniMapBound = new Vector2[stageCount];
        shatteringPhaseCount = new int[stageCount];
        miniBlockShatteringIndex = new Vector2[stageCount][][];
        shatteringAxis = new ShatteringAxis[stageCount];
        shatteringBlockBound = new int[stageCount][];
        shatteringActiveTime = new float[stageCount][];
        shatteringShakeTime = new float[stageCount][];
        challengeCount = new int[stageCount];
        challengeData = new ChallengeData[stageCount][];
        helpStageIndex = new List<int>();
        helpCount = helpPartCount = 0;
        helpData = new HelpData[stageCount];

        for (int i = 0; i < stageCount; i++) {
            // The first four lines of each stage block are discarded, and the name comes from
            // LocalizationKey.STAGE_NAME[i], which needs an entry for every stage index.
            stringReader.ReadLine();
            stringReader.ReadLine();
            stringReader.ReadLine();
            stringReader.ReadLine();
            stageName[i] = LocalizationManager.Instance.GetText(LocalizationKey.STAGE_NAME[i]);
            stringReader.ReadLine();
            StringTokenizer tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
            // The line is "x|y|z", and 200 is added to x and z but not to y, so "10|5|20" becomes
            // (210, 5, 220).
            stageBound[i] = new Vector3(float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture) + 200, float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture) + 200);
            stringReader.ReadLine();
            string direction = stringReader.ReadLine();
            // Any text other than exactly NORTH, EAST or SOUTH, including a misspelling or
            // different case, maps to 3.
            stageUpDirection[i] = (Direction)(direction.Equals("NORTH") ? 0 : (direction.Equals("EAST") ? 1 : (direction.Equals("SOUTH") ? 2 : 3)));
            stringReader.ReadLine();
            stageMusicIndex[i] = int.Parse(stringReader.ReadLine());
            stringReader.ReadLine();
            // Only the integer 1 sets the flag; 0, 2 or any other integer leaves it false.
            isStartTired[i] = int.Parse(stringReader.ReadLine()) == 1;
            stringReader.ReadLine();
            tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
            // Here only y is shifted, by 1, so "3|0|4" becomes (3, 1, 4).
            heroAutoStartTargetPosition[i] = new Vector3(float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture) + 1, float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture));
            stringReader.ReadLine();
            tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
            cameraVictoryRotation[i] = new Vector3(float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture));
            stringReader.ReadLine();
            tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
            miniMapBound[i] = new Vector2(float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture));
            stringReader.ReadLine();
            shatteringPhaseCount[i] = int.Parse(stringReader.ReadLine());
            // The phase lines follow the count line with no label between them, and a count of 0
            // gives an empty array and reads no lines.
            miniBlockShatteringIndex[i] = new Vector2[shatteringPhaseCount[i]][];
            for (int j = 0; j < shatteringPhaseCount[i]; j++) {
                tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
                tokenizer.nextToken();
                // The array is sized by countTokens() after the leading token is dropped, and the
                // loop below writes one Vector2 per remaining token, so "P|2 3|4 5" yields (2, 3)
                // and (4, 5).
                miniBlockShatteringIndex[i][j] = new Vector2[tokenizer.countTokens()];
                int k = 0;
                while (tokenizer.hasMoreTokens()) {
                    StringTokenizer tokenizer2 = new StringTokenizer(tokenizer.nextToken(), " ");
                    miniBlockShatteringIndex[i][j][k++] = new Vector2(float.Parse(tokenizer2.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer2.nextToken(), CultureInfo.InvariantCulture));
                }
            }
            stringReader.ReadLine();
            direction = stringReader.ReadLine();
            // The direction variable is reused: X_AXIS maps to 0, Y_AXIS to 1, and anything else
            // to 2.
            shatteringAxis[i] = (ShatteringAxis)(direction.Equals("X_AXIS") ? 0 : (direction.Equals("Y_AXIS") ? 1 : 2));
            shatteringBlockBound[i] = new int[shatteringPhaseCount[i]];
            shatteringActiveTime[i] = new float[shatteringPhaseCount[i]];
            shatteringShakeTime[i] = new float[shatteringPhaseCount[i]];
            for (int j = 0; j < shatteringPhaseCount[i]; j++) {
                // These lines come one per phase in phase order, each with a discarded first
                // token, then an integer bound, an active time and a shake time, e.g.
                // "P|4|1.5|0.5".
                tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
                tokenizer.nextToken();
                shatteringBlockBound[i][j] = int.Parse(tokenizer.nextToken());
                shatteringActiveTime[i][j] = float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture);
                shatteringShakeTime[i][j] = float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture);
            }
            stringReader.ReadLine();
            challengeCount[i] = int.Parse(stringReader.ReadLine());
            challengeData[i] = new ChallengeData[challengeCount[i]];
            for (int j = 0; j < challengeCount[i]; j++) {
                // Challenge lines are comma-separated, and only the first field (the type) and the
                // fifth (an integer) are kept.
                tokenizer = new StringTokenizer(stringReader.ReadLine(), ",");
                string type = tokenizer.nextToken();
                tokenizer.nextToken();
                tokenizer.nextToken();
                tokenizer.nextToken();
                challengeData[i][j] = new ChallengeData(type, int.Parse(tokenizer.nextToken()));
            }
            // This line has no label before it, and only the exact text "HELP" adds help data, so
            // for every other stage helpData[i] stays null and readers must check for null or use
            // helpStageIndex.
            string stageType = stringReader.ReadLine();
            if (stageType.Equals("HELP")) {
                tokenizer = new StringTokenizer(stringReader.ReadLine(), "|");
                // The help header is "partCount|x|y|z", with the three floats becoming the
                // rotation.
                int partCount = int.Parse(tokenizer.nextToken());
                Vector3 rotation = new Vector3(float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture), float.Parse(tokenizer.nextToken(), CultureInfo.InvariantCulture));
                helpData[i] = new HelpData(partCount, rotation);
                // Each pass skips two lines and adds 1 to helpPartCount, which totals parts over
                // all help stages while helpCount counts the stages, so stages with 3 and 2 parts
                // give 2 and 5.
                for (int k = 0; k < helpData[i].GetPartCount(); k++) {
                    stringReader.ReadLine();
                    helpData[i].SetHelpTitle(k, LocalizationManager.Instance.GetText(LocalizationKey.HELP_TITLE[i][k]));
                    stringReader.ReadLine();
                    helpData[i].SetHelpInfo(k, LocalizationManager.Instance.GetText(LocalizationKey.HELP_INFO[i][k]));
                    helpPartCount += 1;
                }
                helpStageIndex.Add(i);
                helpCount += 1;
                // One trailing line ends a help block; non-help stages have none, so the next
                // stage's four skipped lines start right after the stage-type line.
                stringReader.ReadLine();
            }
        }
    }
    
}
