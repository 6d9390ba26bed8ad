/*
 * Shows UnityCallSDK.Instance.Section_price as this Text each time the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhangjiePrice : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Text>().text = UnityCallSDK.Instance.Section_price;
    }

    IEnumerator SetPrice()
    {
        string price = UnityCallSDK.GetPrice(ADsID.Zhangjie)[0];
        GetComponent<Text>().text = price;
        yield return new WaitForEndOfFrame();
    }
}
