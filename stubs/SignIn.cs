// Stand-in for the games sign-in service wrapper: there is no account here, so sign-in always fails.
using System;
using UnityEngine;

public static class GooglePlayCenterWrapper
{
    static GooglePlayCenterWrapper() { Engine.ResetActions.Add(() => { onSignInFailedEvent = null; onSignInSucceededEvent = null; }); }
    public static event Action onSignInFailedEvent;
    public static event Action onSignInSucceededEvent;

    public static bool isSignedIn() { return false; }
    public static void beginSignIn()
    {
        Engine.Print("[sign-in] no account on this device");
        onSignInFailedEvent?.Invoke();
    }
    public static void showAcievements() { Engine.Print("[sign-in] achievements need a signed-in player"); }
}
