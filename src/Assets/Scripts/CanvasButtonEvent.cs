/*
 * Button handlers that forward to the VectoryCheck on the object named "Canvas", plus a
 * chance-based interstitial ad on restart. The first handler that runs looks up that VectoryCheck
 * and caches it in _vectory. ClickRestartADsInsert sometimes logs a progress event, counts the
 * insert in PlayerPrefs "InsertNum" and asks UnityCallSDK for an ad, with RestartInsertSuccess as
 * the reward callback. The remove-ads panel can appear only once that counter reaches 3.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasButtonEvent : MonoBehaviour
{
    [HideInInspector]
    public VectoryCheck _vectory;

    public void RemaindFunc()
    {
        // Needs an active object named "Canvas" that carries VectoryCheck. Otherwise Find returns
        // null and this line throws.
        if (_vectory == null)
            _vectory = GameObject.Find("Canvas").GetComponent<VectoryCheck>();
        _vectory.OnClickRemind();
    }


    public void ReLoadFunc()
    {
        if (_vectory == null)
            _vectory = GameObject.Find("Canvas").GetComponent<VectoryCheck>();
        _vectory.ReloadGame();
    }

    public void BackFunc()
    {
        if (_vectory == null)
            _vectory = GameObject.Find("Canvas").GetComponent<VectoryCheck>();
        _vectory.LoadBack();
    }

    public void CloseVectoryFunc()
    {
        if (_vectory == null)
            _vectory = GameObject.Find("Canvas").GetComponent<VectoryCheck>();
        _vectory.CloseVectory();
    }

    public void ClickRestartADsInsert()
    {
        // The int overload of Random.Range excludes its maximum, so roll is 0 to 99. roll <= 30
        // covers 31 of those values, a 31% chance.
        int roll = Random.Range(0,100);
        if(roll<=30)
        {
            UnityCallSDK.UnitySendMessage("16",string.Empty,"game_progress",string.Empty,string.Empty);
            PlayerPrefs.SetInt("InsertNum", PlayerPrefs.GetInt("InsertNum") + 1);
            UnityCallSDK.Instance.RestartInsertADs(RestartInsertSuccess);
            // A blank price marks the offer as shown and returns early, so the panel check below
            // cannot open the panel afterwards.
            if (string.IsNullOrEmpty(UnityCallSDK.Instance.ADs_price.Trim()))
            {
                UnityCallSDK.Instance.hasShowRemove = true;
                return;
            }
            // Exact equality means the panel shows only when the counter is 3, for example after
            // the third winning roll. Counts of 4 and above skip it.
            if (PlayerPrefs.GetInt("InsertNum", 0) == 3 && !UnityCallSDK.Instance.hasShowRemove)
            {
                UnityCallSDK.Instance.hasShowRemove = true;
                SingletonMono<UIRoot>.Instance.removeAD_UI.SetActive(true);           

                SingletonMono<UIRoot>.Instance.moneyNum.text = UnityCallSDK.Instance.ADs_price;
            }

           

        }
      
    }

    /// <summary>
    /// Reward path: hides _ADBreak and adds 100 to Game_Coins (starting from 0 if the key is
    /// unset). It then shows language entry 3010 with {0} replaced by 100.
    /// </summary>
    private void RestartInsertSuccess()
    {    
        SingletonMono<UIRoot>.Instance._ADBreak.SetActive(false);
        PlayerPrefs.SetInt("Game_Coins",PlayerPrefs.GetInt("Game_Coins",0) + 100);

        LanguageData language = new LanguageData();
        UnityCallSDK.Instance.allXmlData.GetXmlData<LanguageData>(ConfigFilesName.Language,3010,ref language);
        string message = UnityCallSDK.Instance.isEnglish ? language.english : language.china;
        SingletonMono<UIRoot>.Instance._showMessage.ShowText(message.Replace("{0}","100"));   
    }
}
