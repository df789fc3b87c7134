// Stand-ins for namespaces the game imports but takes nothing from (SmartLocalization, HOTween, Unity's UI,
// EventSystems and SceneManagement, Rewired.Platforms): each needs one type to exist.
namespace SmartLocalization
{
    internal static class Imported
    {
    }
}

namespace Holoville.HOTween
{
    internal static class Imported
    {
    }
}

namespace UnityEngine.UI
{
    internal static class Imported
    {
    }
}

namespace UnityEngine.EventSystems
{
    internal static class Imported
    {
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class Imported
    {
    }
}

namespace Rewired.Platforms
{
    internal static class Imported
    {
    }
}
