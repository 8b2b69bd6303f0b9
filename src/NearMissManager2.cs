/*
 * Sets a private flag to false at start; Update does nothing.
 */
using UnityEngine;

public class NearMissManager2 : MonoBehaviour {
    bool once;

    private void Start()
    {
        once = false;
    }
    void Update () {
		
	}
}
