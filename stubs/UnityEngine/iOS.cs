// A plain stand-in for the Unity engine's iOS device API: there is no store here, so asking for
// the review prompt only says that it was asked for.
namespace UnityEngine.iOS
{
    public static class Device
    {
        public static bool RequestStoreReview()
        {
            System.Console.WriteLine("store review prompt asked for");
            return true;
        }
    }
}
