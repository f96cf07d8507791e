// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): login succeeds and calls back,
// unless the player cancels it; a post while logged in answers with no error, else an error.
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }

    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public string Error { get; private set; }
        public FBResult(string error) { Error = error; }
    }

    public static class FB
    {
        /// <summary>The player's choice in the login dialog: set to cancel the next login.</summary>
        public static bool cancelLogin;

        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            onInitComplete();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            IsLoggedIn = !cancelLogin;
            cancelLogin = false;
            Debug.Log("[facebook] login " + (IsLoggedIn ? "ok" : "cancelled") + " (" + scope + ")");
            callback(new FBResult(IsLoggedIn ? null : "Login cancelled"));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
        {
            Debug.Log("[facebook] " + method + " " + query + " message=\"" + formData.fields["message"] + "\" files=" + formData.files.Count);
            callback(new FBResult(IsLoggedIn ? null : "Not logged in"));
        }
    }
}
