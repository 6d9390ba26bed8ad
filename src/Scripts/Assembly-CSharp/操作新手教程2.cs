/*
 * Moves onto _target at Start; its button shows _3 and hides this object.
 */
using UnityEngine;

public class 操作新手教程2 : MonoBehaviour {
    public Transform _target;
    public GameObject _3;
    private void Start()
    {
        transform.position = _target.transform.position;
    }

    public void ButtonOnClick()
    {
        _3.SetActive(true);
        gameObject.SetActive(false);
    }
}
