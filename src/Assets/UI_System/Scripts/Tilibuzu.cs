/*
 * Hides its object 1.5 seconds after each time it is enabled.
 */
using UnityEngine;

public class Tilibuzu : MonoBehaviour {

    private void OnEnable()
    {
        Invoke("CloseSelf", 1.5f);
    }
    void CloseSelf()
    {
        this.gameObject.SetActive(false);
    }
}
