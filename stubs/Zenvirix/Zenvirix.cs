// Stand-in for the Zenvirix SDK (ads, CMS and billing; not rebuilt): the bindings print what they
// are told. The in-app one answers unpaid: it never confirms a purchase.
using UnityEngine;

public static class ZenvirixCMSBinding
{
    public static void sendMessage(string message) { Debug.Log("[zenvirix cms] " + message); }
}

public static class ZenvirixInAppBinding
{
    public static void sendMessage(string product) { Debug.Log("[zenvirix in-app] " + product + ": unpaid"); }
}

/// <summary>The SDK's input blocker that ZenvirixCMS requires; internal, so the game's scripts
/// still get UnityEngine.Input.</summary>
internal class Input : MonoBehaviour
{
    public static void TurnOffUserInteraction() { Debug.Log("[zenvirix] user interaction off"); }
    public static void TurnOnUserInteraction() { Debug.Log("[zenvirix] user interaction on"); }
}
