/*
 * First tutorial hint. Awake runs when TutorialManager activates it, which is before _a and _b are
 * assigned, so positioning waits 0.03 s. test then places the hint midway between _a and _b and 50
 * units higher. ButtonClick activates _2 and hides this hint.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class 操作新手教程1_zip : MonoBehaviour
{
   [HideInInspector]
    public Transform _a;
    [HideInInspector]
     public Transform _b;
     //这里表示，第一个操作提示完成之后，下一个操作提示自动激活
    public GameObject _2;
    void Awake()
    {
        Invoke("test",0.03f);
    }

    void test()
    {
        transform.position = (_a.position + _b.position) / 2 + Vector3.up * 50;

    }

    public void ButtonClick()
    {
        _2.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
