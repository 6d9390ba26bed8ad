/*
 * Places itself at UnityCallSDK.Instance._upPos in Start and again 0.3 seconds later, so a change
 * to _upPos made in between is picked up. While enabled, Update adds frame time to timeTotal and
 * resets it to 0 once it reaches 0.1 seconds.
 */
using UnityEngine;

public class 新手滑动教程 : MonoBehaviour
{
    bool start;
    float timeTotal;
    private void OnEnable()
    {
        start = true;
    }
    private void Awake()
    {
    }
    private void Start()
    {
        transform.position = UnityCallSDK.Instance._upPos;
        Invoke("YieldS", 0.3f);
    }
    void YieldS()
    {
        Debug.Log(UnityCallSDK.Instance._upPos + " == " + UnityCallSDK.Instance._myItem.name);
        transform.position = UnityCallSDK.Instance._upPos;
    }

    private void OnDisable()
    {
        start = false;
    }
    private void Update()
    {
        if (!start) return;
        if (timeTotal < 0.1f)
        {
            timeTotal += Time.deltaTime;
        }
        else
        {
            timeTotal = 0;
        }
    }

}
