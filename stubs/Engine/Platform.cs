// Stand-in for the game engine (namespace UnityEngine): the application, the console, input, the
// screen and cameras. The machine's culture and network interfaces stand for the device's; the host
// may set the language, platform and reachability instead.
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using StandIn;

namespace UnityEngine
{
    public enum SystemLanguage { English, Turkish, Unknown }
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        internal static SystemLanguage? language;
        internal static RuntimePlatform? runtimePlatform;
        internal static NetworkReachability? reachability;

        public static SystemLanguage systemLanguage => language
            ?? (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English);

        public static RuntimePlatform platform => runtimePlatform
            ?? (System.OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                : System.OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer);

        public static NetworkReachability internetReachability => reachability
            ?? (NetworkInterface.GetIsNetworkAvailable() && NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);

        /// <summary>Recorded; the host's run ends.</summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.log(message?.ToString() ?? "Null");
        public static void LogError(object message) => Engine.log("Error: " + message);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }
}
