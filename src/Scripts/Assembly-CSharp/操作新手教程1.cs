/*
 * In Awake, places itself 50 units above the midpoint of _a and _b; its button shows _2 and hides
 * this object.
 */
using UnityEngine;

public class 操作新手教程1 : MonoBehaviour {
    [Header("放入目标块")]
    public Transform _a;
    [Header("放入目标块")]
    public Transform _b;
    public GameObject _2;
    private void Awake()
    {
        transform.position = _a.transform.position + _b.transform.position;
        // Example: _a at (0,0,0) and _b at (200,100,0) give (100,50,0), then (100,100,0).
        transform.position = transform.position / 2f + Vector3.up * 50;
    }
    public void ButtonClick()
    {
        _2.SetActive(true);
        gameObject.SetActive(false);
    }
}
