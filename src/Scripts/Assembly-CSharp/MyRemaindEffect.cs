/*
 * Destroys its own object 2.9 seconds after Start.
 */
using UnityEngine;

public class MyRemaindEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("DestroySelf", 2.9f);
	}
	void DestroySelf()
    {
        Destroy(gameObject,0f);
    }
	
}
