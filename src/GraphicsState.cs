/*
 * Keeps display and quality settings: the list of screen resolutions, a chosen index into it, and
 * on/off or level values for effects. Initialize copies Screen.resolutions once, at first Instance
 * access. LoadGraphicsData fills the settings from PlayerPrefs and writes defaults for missing
 * keys, and SaveGraphicsData writes them back as ints.
 */
using UnityEngine;

public class GraphicsState {

    private static GraphicsState instance;

    public Resolution[] supportedResolution;

    public int currentResolutionIndex;
    public bool isFullScreen;
    public bool isBloomOn;
    public bool isCreaseShadingOn;
    public ShadowResolution shadowResolution;
    public bool isAmbientOcclusionOn;

    public GraphicsState() {

    }

    public static GraphicsState Instance
    {
        get 
        {
            if (instance == null) 
            {
                instance = new GraphicsState();
                instance.Initialize();
            }
            return instance;
        }
    }

    public void Initialize() {
        // A snapshot, so later changes to Screen.resolutions are not picked up.
        supportedResolution = new Resolution[Screen.resolutions.Length];
        for (int a = 0; a < supportedResolution.Length; a++) {
            supportedResolution[a] = Screen.resolutions[a];
        }
    }

    public void FindCurrentResolutionIndex() {
        // Scans from the last index down and stops at the first entry matching any of the four
        // sizes, so the highest-index match wins whichever size it is. Example: [1024x768,
        // 1280x800, 1366x768, 1920x1080] gives index 2. With no match it takes the last index,
        // which is -1 for an empty list.
        for (int a = supportedResolution.Length-1; a >= 0; a--) {
            if (supportedResolution[a].width == 1366 && supportedResolution[a].height == 768) {
                currentResolutionIndex = a;
                return;
            } else if (supportedResolution[a].width == 1280 && supportedResolution[a].height == 800) {
                currentResolutionIndex = a;
                return;
            } else if (supportedResolution[a].width == 1024 && supportedResolution[a].height == 768) {
                currentResolutionIndex = a;
                return;
            } else if (supportedResolution[a].width == 1280 && supportedResolution[a].height == 1024) {
                currentResolutionIndex = a;
                return;
            }
        }

        currentResolutionIndex = supportedResolution.Length-1;
    }

    /// <summary>
    /// Returns true only when isFullScreen was stored; the other keys do not affect the result. The
    /// default resolution index is the last Screen.resolutions entry, not
    /// FindCurrentResolutionIndex's pick, and a stored index is used as is.
    /// </summary>
    public bool LoadGraphicsData() {
        bool hasSavedGraphicsData = false;

        if (PlayerPrefs.HasKey("isFullScreen")) {
            isFullScreen = PlayerPrefs.GetInt("isFullScreen") == 1;
            hasSavedGraphicsData = true;
        } else {
            PlayerPrefs.SetInt("isFullScreen", 1);
            isFullScreen = true;
        }

        if (PlayerPrefs.HasKey("currentResolutionIndex")) {
            currentResolutionIndex = PlayerPrefs.GetInt("currentResolutionIndex");
        } else {
            PlayerPrefs.SetInt("currentResolutionIndex", Screen.resolutions.Length-1);
            currentResolutionIndex = Screen.resolutions.Length-1;
        }

        if (PlayerPrefs.HasKey("isBloomOn")) {
            isBloomOn = PlayerPrefs.GetInt("isBloomOn") == 1;
        } else {
            PlayerPrefs.SetInt("isBloomOn", 1);
            isBloomOn = true;
        }

        if (PlayerPrefs.HasKey("isCreaseShadingOn")) {
            isCreaseShadingOn = PlayerPrefs.GetInt("isCreaseShadingOn") == 1;
        } else {
            PlayerPrefs.SetInt("isCreaseShadingOn", 1);
            isCreaseShadingOn = true;
        }

        if (PlayerPrefs.HasKey("shadowResolution")) {
            // Read as the enum's int value, matching the cast SaveGraphicsData writes.
            shadowResolution = (ShadowResolution)PlayerPrefs.GetInt("shadowResolution");
        } else {
            PlayerPrefs.SetInt("shadowResolution", 0);
            shadowResolution = ShadowResolution.HIGH;
        }

        if (PlayerPrefs.HasKey("isAmbientOcclusionOn")) {
            isAmbientOcclusionOn = PlayerPrefs.GetInt("isAmbientOcclusionOn") == 1;
        } else {
            PlayerPrefs.SetInt("isAmbientOcclusionOn", 1);
            isAmbientOcclusionOn = true;
        }

        return hasSavedGraphicsData;
    }

    public void SaveGraphicsData() {
        PlayerPrefs.SetInt("isFullScreen", isFullScreen ? 1 : 0);
        PlayerPrefs.SetInt("currentResolutionIndex", currentResolutionIndex);
        PlayerPrefs.SetInt("isBloomOn", isBloomOn ? 1 : 0);
        PlayerPrefs.SetInt("isCreaseShadingOn", isCreaseShadingOn ? 1 : 0);
        PlayerPrefs.SetInt("shadowResolution", (int)shadowResolution);
        PlayerPrefs.SetInt("isAmbientOcclusionOn", isAmbientOcclusionOn ? 1 : 0);
    }
}
