/*
 * Shows an ad banner whenever this result panel is enabled, and counts those enables in
 * PlayerPrefs to decide whether the rate-us prompt stays visible. Its button handlers either pick
 * between an interstitial and the free-coin flag at random, or request a rewarded ad whose success
 * callback adds 10 coins and shows a localized message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OpenBanner : MonoBehaviour
{
	[Header("放入添加的金币数")]
	public Text addCoinNum;

	private void OnEnable()
	{
		UnityCallSDK.Instance.OpenBanner();
		// hasPass starts at 0 and goes up by one on each enable, so the prompt stays only on the
		// tenth enable (stored value 9), and only if hasDisplayRate shows it was never displayed.
		// In every other case it is hidden.
		int passCount = PlayerPrefs.GetInt("hasPass", 0);
		bool notRated = PlayerPrefs.GetInt("hasDisplayRate", 0) == 0;
		if (passCount == 9 && notRated)
		{
			PlayerPrefs.SetInt("hasDisplayRate", 1);
		}
		else
		{
			SingletonMono<UIRoot>.Instance._rateUs.SetActive(false);
		}
		PlayerPrefs.SetInt("hasPass", passCount + 1);
	}

	public void CloseBannerFunc()
	{
	}

	public void VectoryInsertADs()
	{
		// The int overload of Random.Range excludes its upper bound, so this yields 1..99, and 50
		// of those 99 outcomes take the interstitial branch.
		int chance = UnityEngine.Random.Range(1, 100);
		if (chance <= 50)
		{
			PlayerPrefs.SetInt("InsertNum", PlayerPrefs.GetInt("InsertNum", 0) + 1);
			UnityCallSDK.Instance.InsertAD_02();
			UnityCallSDK.UnitySendMessage("12", string.Empty);
		}
		else
		{
			UnityCallSDK.UnitySendMessage("13", string.Empty);
			UnityCallSDK.Instance.isOpenFreeCoin = true;
		}
	}

	public void DoubeCoinsButton()
	{
		UnityCallSDK.UnitySendMessage("17", string.Empty);
		UnityCallSDK.Instance.DoubleRewardADs(DoubleRewardSuccess);
	}

	private void DoubleRewardSuccess()
	{
		UnityCallSDK.UnitySendMessage("18", string.Empty);
		PlayerPrefs.SetInt("Game_Coins", PlayerPrefs.GetInt("Game_Coins", 0) + 10);
		LanguageData data = new LanguageData();
		// Fills data from the Language table by id 3011, and the isEnglish flag then picks which
		// of its two strings is shown.
		UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, 3011, ref data);
		string text = UnityCallSDK.Instance.isEnglish ? data.english : data.china;
		SingletonMono<UIRoot>.Instance._showMessage.ShowText(text);
	}
}
