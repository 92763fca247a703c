// Stand-in for the social SDK: one wrapper a platform; every sign-in is accepted and a post is printed.
using System;
using UnityEngine;

namespace Facebook
{
    public interface IFacebook
    {
        bool IsLoggedIn { get; }
        void Login(string scope, FacebookDelegate callback);
        void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture);
    }

    public abstract class FacebookWrapper : MonoBehaviour, IFacebook
    {
        public bool IsLoggedIn { get; private set; }

        public void Login(string scope, FacebookDelegate callback)
        {
            IsLoggedIn = true;
            Console.WriteLine(GetType().Name + " login " + scope);
            callback(new FBResult("logged in"));
        }

        public void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture)
        {
            Console.WriteLine(GetType().Name + " feed link=" + link + " caption=" + linkCaption + " description=" + linkDescription + " picture=" + picture);
        }
    }

    public class EditorFacebook : FacebookWrapper
    {
    }

    public class AndroidFacebook : FacebookWrapper
    {
    }

    public class CanvasFacebook : FacebookWrapper
    {
    }
}
