// Stand-in for the ad service's manager: there is no ad service here, so no instance is ever made.
public class OpenClikManager
{
    public enum AdType
    {
        REMOVE_ADS_POPUP
    }

    public static OpenClikManager instance;

    public void Request(AdType adType)
    {
    }

    public void Show(AdType adType)
    {
    }
}
