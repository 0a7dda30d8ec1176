/*
 * Declares a component class that has no fields or methods.
 */
using UnityEngine;

public class RCCWheelCamera : MonoBehaviour {


}
