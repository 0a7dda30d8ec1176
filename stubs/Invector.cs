// Stand-in for the third-person controller asset (Invector): plain components holding the flags src/ sets.
using UnityEngine;

public class vTriggerAction : MonoBehaviour
{
    public bool autoAction;
}

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}
