/*
 * Steps a tutorial through difficulty colours: each click raises clickCount, updates UIRoot's
 * difficulty display and shows the matching message. The third click hides the tutorial and resets
 * the display to 0. It also saves xinshou1 = 1, re-centres the level menu through the slider and
 * sends a progress message. TiliButtonClick separately swaps the stamina hints and then hands over
 * to the difficulty group.
 */
using UnityEngine;

public class xinshouTest : MonoBehaviour {
    [Header("放入三种颜色提示")]
    public GameObject[] message;
    private int clickCount=0;
    public GameObject[] tili;
    public GameObject tiliParent;
    public GameObject nanduParent;
    private bool isOnce = false;
    /// <summary>
    /// 在新手引导的按钮上添加此方法 
    /// </summary>
    public void ButtonClickEvent()
    {
        clickCount++;
        // On the third click SetNanduColor(3) returns without any change, and ClickChangeColor
        // then resets the display to 0.
        SingletonMono<UIRoot>.Instance.SetNanduColor(clickCount);
        ClickChangeColor(clickCount);
    }
    void ClickChangeColor(int id)
    {
        if (id== 3)
        {
            this.gameObject.SetActive(false);
            SingletonMono<UIRoot>.Instance.SetNanduColor(0);
            PlayerPrefs.SetInt("xinshou1", 1);
           
            SingletonMono<UIRoot>.Instance.selectPanel._sliderContro.ReturnMaxlevel();
            Debug.Log("此处加 新手上报");
            UnityCallSDK.UnitySendMessage("1", "1", "game_progress", "", "");
            return;
        }
        for (int i = 0; i < message.Length; i++)
        {
            message[i].SetActive(false);
        }
        // Clicks 1 and 2 show message[1] and message[2] after hiding all the messages.
        message[id].SetActive(true);
    }
    public void TiliButtonClick()
    {
        // The first press swaps tili[0] for tili[1]; every later press hides the stamina group and
        // shows the difficulty group.
        if (isOnce==false)
        {
            tili[0].SetActive(false);
            tili[1].SetActive(true);
            isOnce = true;
        }
        else
        {
            tiliParent.SetActive(false);
            nanduParent.SetActive(true);
        }
    }
}
