/*
 * Stand-in for the Facebook SDK's FB class (not its code): Init initialises at once and calls
 * back; ActivateApp prints that the app was activated.
 */
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            Debug.Log("Facebook SDK initialised");
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("Facebook app activated");
        }
    }
}
