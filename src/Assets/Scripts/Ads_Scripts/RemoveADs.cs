/*
 * Shows the remove-ads price on this object's Text each time it is enabled, using the string
 * cached on UnityCallSDK. SetPrice instead takes the first comma-separated field returned by the
 * SDK price query.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RemoveADs : MonoBehaviour
{
	private void OnEnable()
	{
		GetComponent<Text>().text = UnityCallSDK.Instance.ADs_price;
	}

	private IEnumerator SetPrice()
	{
		string[] _textPrice = UnityCallSDK.GetPrice(ADsID.RemoveADs);
		string price = _textPrice[0];
		GetComponent<Text>().text = price;
		yield return new WaitForEndOfFrame();
	}
}
