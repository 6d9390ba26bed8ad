/*
 * Second hint: at Start it moves onto _target. Its button activates _3 and hides this hint, so
 * _target must be set before activation.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class 操作新手教程2_zip : MonoBehaviour
{
   [HideInInspector]
   public Transform _target;

   //这里表示，第一个操作提示完成之后，下一个操作提示自动激活
   public GameObject _3;
   void Start()
   {
        transform.position = _target.position;
   }

    public void ButtonOnClick()
    {
        _3.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
