/*
 * Boots the game at the publisher logo scene: it settles graphics, frame rate and camera settings,
 * loads saved language and control data, shows a logo plane in front of the main camera, then
 * loads the developer logo scene after a fixed delay. Awake does all setup and Start only launches
 * the timed scene change, so the logo is ready before the wait begins.
 */
using UnityEngine;
using System.Collections;

public class PublisherLogoActionTrigger : MonoBehaviour
{
    // Multiresolution Constants
    private const float CAMERA_MAX_FIELD_OF_VIEW = 64f;

    // Trigger Event Properties
    private const float WAIT_DURATION = 3.5f;

    // Publisher Logo
    private GameObject publisherLogo;

    //=================
    //= Unity Methods =
    //=================
    public void Awake()
    {
        // Runs first so resolution, vsync and field of view are set before the logo is placed at a
        // fixed distance from the camera.
        SceneSetup();

        //-- Hide Cursor
        Cursor.visible = false;

        //-- Load Languages
        PlayerState.Instance.LoadLanguageData();

        //-- Load Controls
        ControlsState.Instance.LoadControlsData();

        //-- Reset Sound State
        SoundManager.Instance.ResetState();

        //-- Load Publisher Logo
        publisherLogo = GameObject.CreatePrimitive(PrimitiveType.Plane);
        // Plane primitives are 10 by 10 units, so the scale below gives a logo about 5.25 by 2.42
        // units, 8 units ahead of the camera.
        publisherLogo.name = "PublisherLogo";
        publisherLogo.GetComponent<Renderer>().material = (Material)Resources.Load("Opening/MelreToGamesLogo");
        Transform publisherLogoTransform = publisherLogo.transform;

        //-- Set Parent
        publisherLogoTransform.parent = Camera.main.transform;

        //-- Set Position, Angle, and Scale
        publisherLogoTransform.localPosition = new Vector3(0f, 0f, 8f);
        publisherLogoTransform.localRotation = Quaternion.Euler(90f, 180f, 0f);
        publisherLogoTransform.localScale = new Vector3(0.525f, 1f, 0.242f);

        //-- Set Renderer
        publisherLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        // The logo is lit and shadowed by nothing, so only its material decides how it looks.
        publisherLogo.GetComponent<Renderer>().receiveShadows = false;
        publisherLogo.GetComponent<Renderer>().useLightProbes = false;
        publisherLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
    }

    public void Start()
    {
        StartCoroutine(TriggerEvent());
    }

    public void OnApplicationPause(bool isPause)
    {
    }

    //==========================
    //= Trigger Event Progress =
    //==========================
    private IEnumerator TriggerEvent()
    {
        // The logo stays on screen for 3.5 seconds before the fade to the next scene starts.
        yield return new WaitForSeconds(WAIT_DURATION);
        Transition.Instance.FadeLoad("DeveloperLogo", 0.75f, 0.75f, 0f);
    }

    //==================
    //= Scene Property =
    //==================
    private void SceneSetup()
    {
        Application.targetFrameRate = 60;
        Debug.Log(" this system memory size - " + SystemInfo.systemMemorySize);
        Debug.Log(" this graphics memory size - " + SystemInfo.graphicsMemorySize);

        //-- check graphics data
        if (GraphicsState.Instance.LoadGraphicsData())
        {
            Debug.Log(" save file exist ");
            // A saved file wins outright: its resolution index and fullscreen flag are applied and
            // no hardware checks run.
            Screen.SetResolution(GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].width, GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].height, GraphicsState.Instance.isFullScreen);
        }
        else
        {
            Debug.Log(" save file not exist ");
            if (SystemInfo.supportsImageEffects == true)
            {
                GraphicsState.Instance.isBloomOn = true;
                // Both sizes are in megabytes, so this needs more than 2048 MB of system memory
                // and more than 1792 MB of video memory.
                if (SystemInfo.systemMemorySize > 1024 * 2 && SystemInfo.graphicsMemorySize > 1024 * 1.75f)
                {
                    if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth))
                    {
                        // Only this branch can turn on high shadows and ambient occlusion, and
                        // only with shader level 30 or above.
                        GraphicsState.Instance.isCreaseShadingOn = true;
                        if (SystemInfo.graphicsShaderLevel >= 30)
                        {
                            GraphicsState.Instance.shadowResolution = ShadowResolution.HIGH;
                            GraphicsState.Instance.isAmbientOcclusionOn = true;
                        }
                        else
                        {
                            GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
                            GraphicsState.Instance.isAmbientOcclusionOn = false;
                        }
                    }
                    else
                    {
                        GraphicsState.Instance.isCreaseShadingOn = false;
                        GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
                        GraphicsState.Instance.isAmbientOcclusionOn = false;
                    }
                }
                else
                {
                    // With less memory, crease shading stays on, but shadows drop to low and
                    // ambient occlusion is off.
                    GraphicsState.Instance.isCreaseShadingOn = true;
                    GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
                    GraphicsState.Instance.isAmbientOcclusionOn = false;
                }
            }
            else
            {
                GraphicsState.Instance.isBloomOn = false;
                GraphicsState.Instance.isCreaseShadingOn = false;
                GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
                GraphicsState.Instance.isAmbientOcclusionOn = false;
            }
            // First-run defaults are always fullscreen at the resolution index
            // FindCurrentResolutionIndex picks, and they are saved so later launches take the
            // branch above.
            GraphicsState.Instance.isFullScreen = true;
            GraphicsState.Instance.FindCurrentResolutionIndex();
            Screen.SetResolution(GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].width, GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].height, GraphicsState.Instance.isFullScreen);
            GraphicsState.Instance.SaveGraphicsData();
        }

        // Both cases aim at 60 frames: at 120 Hz a vSyncCount of 2 shows a frame every second
        // refresh. Other refresh rates keep whatever vSyncCount the quality settings already had.
        if (Screen.currentResolution.refreshRate == 60)
        {
            QualitySettings.vSyncCount = 1;
        }
        else if (Screen.currentResolution.refreshRate == 120)
        {
            QualitySettings.vSyncCount = 2;
        }


        // The field of view is worked out from the 64 degree limit for the current screen, so the
        // logo's apparent size follows the resolution chosen above.
        Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
        Camera.main.renderingPath = RenderingPath.Forward;
    }
}
