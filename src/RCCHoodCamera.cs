/*
 * A component whose Start and Update methods are empty, so it adds no behaviour.
 */
using UnityEngine;

public class RCCHoodCamera : MonoBehaviour {

	void Start(){
		
	}

	void Update () {


	}

}
