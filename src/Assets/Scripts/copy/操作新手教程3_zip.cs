/*
 * Final hint: moves onto _target at Start. Clicking it hides the hint and stores "isStart" = 1,
 * which stops TutorialManager from showing the tutorial again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class 操作新手教程3_zip : MonoBehaviour
{
   [HideInInspector]
    public Transform _target;

    void Start()
    {
       transform.transform.position = _target.position; 
    }

    public void ButtonOnClick()
    {
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt("isStart",1);
    }

}
