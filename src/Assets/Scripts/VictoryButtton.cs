/*
 * Button handlers for the victory and hint screens that forward to the static
 * VectoryCheck.instance, plus two coin flows backed by PlayerPrefs "Game_Coins". UseCoinRemaind
 * spends coins for a hint when the balance covers the cost, and otherwise shows message 3005.
 * GetFreeCoins requests a rewarded ad from UnityCallSDK, and FreeCoinSuccess pays 150 coins when
 * it fires.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VictoryButtton : MonoBehaviour
{
    VectoryCheck _check;

    public void ClickBack()
    {      
        VectoryCheck.instance.LoadBack();
    }
    
    public void ClickRestart()
    {
        VectoryCheck.instance.ReloadGame();
    }

    public void ClickNext()
    {
         VectoryCheck.instance.NextLevel();
    }

    public void ClickCloseRemoveADs()
    {
        
    }
    public void ClickShare()
    {
    }

    public void SaveData()
    {
        VectoryCheck.instance.PassLevelBackReStoreData();
    }


   public void ClickTryFunc()
   {
       VectoryCheck.instance.GuiweiFunc();
   }
   public void ClickPassLevel()
   {
       VectoryCheck.instance.TiaoGuoFunc();
   }

   public void CloseVectory()
   {
   }

   public void ClickRemainSecond()
   {
       VectoryCheck.instance.OnClickRemindNew();
   }

   #region 通过消耗金币复活
   public void UseCoinRemaind(int _count)
   {
       // A balance equal to the cost is enough; for example, 30 coins pay a cost of 30 and leave
       // 0.
       if(PlayerPrefs.GetInt("Game_Coins",0) >= _count)
       {
           //扣除金币
           SingletonMono<UIRoot>.Instance.selectPanel._coinController.AddMoney(-_count);

           //关闭界面
           SingletonMono<UIRoot>.Instance.loading_new.SetActive(false);
           SingletonMono<UIRoot>.Instance.UI_Remaind.SetActive(false);
           // Remind_UseCoin runs before canFreeUseRemaind is set to true below, so that call still
           // sees the old flag value.
           VectoryCheck.instance.Remind_UseCoin();

           //状态变化
           VectoryCheck.instance.canFreeUseRemaind = true;
       }
       else
       {
            LanguageData language = new LanguageData();

            UnityCallSDK.Instance.allXmlData.GetXmlData<LanguageData>(ConfigFilesName.Language,3005,ref language);
            string message = UnityCallSDK.Instance.isEnglish ? language.english : language.china;
            SingletonMono<UIRoot>.Instance._showMessage.ShowText(message);
       }
   }
   #endregion

    #region 获得免费金币
    public void GetFreeCoins()
    {
        UnityCallSDK.Instance.FreeCoinsADs(FreeCoinSuccess);
    }

    private void FreeCoinSuccess()
    {
        UnityCallSDK.UnitySendMessage("15",string.Empty,"game_progress",string.Empty,string.Empty);
        
        // The reward path and CloseFreeCoins both reset Time.timeScale to 1, so time runs normally
        // after either one.
        Time.timeScale = 1;
        SingletonMono<UIRoot>.Instance.freeCoinUI.SetActive(false);


        // Writes the stored balance directly, adding 150 to it (0 if unset), rather than going
        // through the coin controller used in UseCoinRemaind.
        PlayerPrefs.SetInt("Game_Coins",PlayerPrefs.GetInt("Game_Coins",0) + 150);
         LanguageData language = new LanguageData();

        UnityCallSDK.Instance.allXmlData.GetXmlData<LanguageData>(ConfigFilesName.Language,3010,ref language);
         string message = UnityCallSDK.Instance.isEnglish ? language.english : language.china;
        SingletonMono<UIRoot>.Instance._showMessage.ShowText(message.Replace("{0}","150"));
    }

    public void CloseFreeCoins()
    {
        Time.timeScale = 1;
    }
    #endregion
}
