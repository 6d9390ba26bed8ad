/*
 * Expands or collapses five buttons when their matching toggles change, using DOTween. Each
 * handler reads Toggles[i].isOn and runs two tweens on Btns[i] over 0.5 seconds with OutQuad
 * easing. One tween sets y scale to 1 or 0; the other sets sizeDelta to (0, h) or (h, 0). Both
 * lists must hold at least five entries in matching order, and each toggle object must carry a
 * Toggle component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Control : MonoBehaviour
{

    public List<GameObject> Toggles = new List<GameObject>();

    public List<GameObject> Btns = new List<GameObject>();

    void Start()
    {
    }

    void Update()
    {
    }

    public void ToggleOne()
    {
        if (Toggles[0].GetComponent<Toggle>().isOn)
        {
            Btns[0].transform.DOScaleY(1,0.5f).SetEase(Ease.OutQuad);
            // Opening ends at width 0 and height 120; closing ends at width 120 and height 0.
            // Width and height therefore trade places between the two states.
            Btns[0].GetComponent<RectTransform>().DOSizeDelta(new Vector2(0,120),0.5f).SetEase(Ease.OutQuad);
        }
        else
        {
            Btns[0].transform.DOScaleY(0,0.5f).SetEase(Ease.OutQuad);
            Btns[0].GetComponent<RectTransform>().DOSizeDelta(new Vector2(120,0),0.5f).SetEase(Ease.OutQuad);
        }
    }
    /// <summary>
    /// Same as ToggleOne for index 1, also sized with 120.
    /// </summary>
    public void ToggleTwo()
    {
        if (Toggles[1].GetComponent<Toggle>().isOn)
        {
            Btns[1].transform.DOScaleY(1,0.5f).SetEase(Ease.OutQuad);
            Btns[1].GetComponent<RectTransform>().DOSizeDelta(new Vector2(0,120),0.5f).SetEase(Ease.OutQuad);
        }
        else
        {
            Btns[1].transform.DOScaleY(0,0.5f).SetEase(Ease.OutQuad);
            Btns[1].GetComponent<RectTransform>().DOSizeDelta(new Vector2(120,0),0.5f).SetEase(Ease.OutQuad);
        }
    }
    /// <summary>
    /// Indices 2 to 4 use 80 instead of 120 as the size in both tween targets.
    /// </summary>
    public void ToggleThree()
    {
        if (Toggles[2].GetComponent<Toggle>().isOn)
        {
            Btns[2].transform.DOScaleY(1,0.5f).SetEase(Ease.OutQuad);
            Btns[2].GetComponent<RectTransform>().DOSizeDelta(new Vector2(0,80),0.5f).SetEase(Ease.OutQuad);
        }
        else
        {
            Btns[2].transform.DOScaleY(0,0.5f).SetEase(Ease.OutQuad);
            Btns[2].GetComponent<RectTransform>().DOSizeDelta(new Vector2(80,0),0.5f).SetEase(Ease.OutQuad);
        }
    }
    public void ToggleFour()
    {
        if (Toggles[3].GetComponent<Toggle>().isOn)
        {
            Btns[3].transform.DOScaleY(1,0.5f).SetEase(Ease.OutQuad);
            Btns[3].GetComponent<RectTransform>().DOSizeDelta(new Vector2(0,80),0.5f).SetEase(Ease.OutQuad);
        }
        else
        {
            Btns[3].transform.DOScaleY(0,0.5f).SetEase(Ease.OutQuad);
            Btns[3].GetComponent<RectTransform>().DOSizeDelta(new Vector2(80,0),0.5f).SetEase(Ease.OutQuad);
        }
    }
    public void ToggleFive()
    {
        if (Toggles[4].GetComponent<Toggle>().isOn)
        {
            Btns[4].transform.DOScaleY(1,0.5f).SetEase(Ease.OutQuad);
            Btns[4].GetComponent<RectTransform>().DOSizeDelta(new Vector2(0,80),0.5f).SetEase(Ease.OutQuad);
        }
        else
        {
            Btns[4].transform.DOScaleY(0,0.5f).SetEase(Ease.OutQuad);
            Btns[4].GetComponent<RectTransform>().DOSizeDelta(new Vector2(80,0),0.5f).SetEase(Ease.OutQuad);
        }
    }

}
