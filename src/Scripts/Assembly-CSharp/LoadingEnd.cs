/*
 * Hides its own object five seconds after each enable; disabling it earlier cancels the pending
 * hide.
 */
using UnityEngine;

public class LoadingEnd : MonoBehaviour {

    void OnEnable()
    {
        Invoke("CloseSelf", 5f);
    }
    void OnDisable()
    {
        CancelInvoke("CloseSelf");
    }

    void CloseSelf()
    {
        gameObject.SetActive(false);
    }
}
