// Stand-in for the social SDK: the loaders' base types and the SDK's one GameObject.
using System.Linq;
using UnityEngine;

namespace Facebook
{
    public enum IfNotExist
    {
        AddNew,
        ReturnNull
    }

    public static class FBComponentFactory
    {
        static GameObject s_GameObject;

        public static T GetComponent<T>(IfNotExist ifNotExist) where T : Component
        {
            if (s_GameObject == null)
                s_GameObject = new GameObject("FacebookSDK");
            T component = s_GameObject.GetComponent<T>();
            if (component == null && ifNotExist == IfNotExist.AddNew)
                component = s_GameObject.AddComponent<T>();
            return component;
        }
    }

    public abstract class CompiledFacebookLoader : MonoBehaviour
    {
        protected abstract IFacebook fb { get; }

        void Start()
        {
            FB.OnLoaded(fb);
        }
    }

    public abstract class RemoteFacebookLoader : MonoBehaviour
    {
        protected abstract string className { get; }

        void Start()
        {
            FB.OnLoaded((IFacebook)gameObject.AddComponent(typeof(FB).Assembly.GetTypes().First(t => t.Name == className)));
        }
    }
}
