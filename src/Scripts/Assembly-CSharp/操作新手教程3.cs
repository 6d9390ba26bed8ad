/*
 * Moves onto _target at Start; its button hides this object and saves 1 under isStart.
 */
using UnityEngine;

public class 操作新手教程3 : MonoBehaviour {
    public Transform _target;
    private void Start()
    {
        transform.transform.position = _target.transform.position;
    }

    public void ButtonOnClick()
    {
        gameObject.SetActive(false);
        PlayerPrefs.SetInt("isStart", 1);
    }

}
