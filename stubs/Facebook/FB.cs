// Stand-in for the social SDK: no network; sign-in always succeeds and a post is one printed line.
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public readonly string Text;

        public FBResult(string text)
        {
            Text = text;
        }
    }

    public static class FB
    {
        static IFacebook s_Facebook;
        static InitDelegate s_OnInitComplete;

        // The wrapper goes with the scene that held it, as the engine's objects do.
        public static bool IsLoggedIn { get { return (s_Facebook as MonoBehaviour) != null && s_Facebook.IsLoggedIn; } }

        /// <summary>
        /// Adds the loader of this platform, which hands its wrapper back on its Start; a loader
        /// that is already there is reused.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            s_OnInitComplete = onInitComplete;
            if (Application.platform == RuntimePlatform.Android)
                FBComponentFactory.GetComponent<AndroidFacebookLoader>(IfNotExist.AddNew);
            else if (Application.platform == RuntimePlatform.WebPlayer)
                FBComponentFactory.GetComponent<CanvasFacebookLoader>(IfNotExist.AddNew);
            else
                FBComponentFactory.GetComponent<EditorFacebookLoader>(IfNotExist.AddNew);
        }

        internal static void OnLoaded(IFacebook facebook)
        {
            s_Facebook = facebook;
            s_OnInitComplete();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            s_Facebook.Login(scope, callback);
        }

        public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture)
        {
            s_Facebook.Feed(toId, link, linkName, linkCaption, linkDescription, picture);
        }
    }
}
