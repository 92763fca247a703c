// Stand-in for the engine's ad service: no ads are fetched; a shown ad is one printed line.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static string s_szGameId;

        public static bool allowPrecache { get; set; }

        public static bool isSupported
        {
            get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
        }

        public static void Initialize(string appId)
        {
            s_szGameId = appId;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (s_szGameId == null)
            {
                options.resultCallback(ShowResult.Failed);
                return;
            }
            Console.WriteLine("ad shown for " + s_szGameId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
