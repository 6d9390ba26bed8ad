/*
 * Drives the main menu panel, wiring its start and about buttons when Init is called and showing
 * the more-games button only when the SDK reports "1". Each time the panel is enabled it sets the
 * language flag once, closes the banner and restores the sound toggle from the "Voice" PlayerPrefs
 * key. Starting a game runs a close transition, hides this panel, shows the select panel, then
 * opens the tutorial and positions the level wheel after delays. The remaining public methods are
 * button hooks that toggle sound, flip the language or forward requests to UnityCallSDK.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIMainPanel : MonoBehaviour
{
    public Button start;
    public Button about; 

    public GameObject m_More;
    /// <summary>
    /// 关于 界面
    /// </summary>
    public GameObject _about;
    public GameObject _voiceOpen;
    public GameObject _voiceClose;

    private float lastTime = 0;

    /// <summary>
    /// Listeners are added here and not in Awake, so clicks do nothing until Init is called;
    /// calling it twice would register each handler twice.
    /// </summary>
    public void Init()
    {
        start.onClick.AddListener(StartGame);
        about.onClick.AddListener(AboutGame); 
        // Only element 0 of the returned array is read, so the SDK call must return at least one
        // element.
        string moreGameState = UnityCallSDK.U3dCallSDKReturnString(ADsID.GengDuoJingCai)[0];
        m_More.SetActive(moreGameState == "1");
    }

    void StartGame()
    {
        Debug.Log("点击了一次 游戏开始");
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();

        // The panel switch happens in StartFunc, which runs as the callback of this 0.5-second
        // close transition.
        SingletonMono<UIRoot>.Instance.SoloClose(StartFunc, 0.5f);

    }
     
    private void StartFunc()
    {
        this.gameObject.SetActive(false);
        SingletonMono<UIRoot>.Instance.selectPanel.gameObject.SetActive(true);
        //新手标签
        Debug.Log("打开新手");
        // Invoke looks the method up by its string name, so renaming InvokeOpenXinshou stops the
        // tutorial check without any compile error.
        Invoke("InvokeOpenXinshou", 0.8f);
        SingletonMono<UIRoot>.Instance.SoloOpen(MoveToNewLevel, 0.8f);
    }


    /// <summary>
    /// 
    ///  开始游戏是 移动到指定的 关卡
    /// </summary>
    void MoveToNewLevel()
    { 
        // Picks the wheel's starting level as the chapter's stored max minus 15, wrapped by adding
        // 90 when negative; for example 40 gives 25, 10 gives 85, an unset key gives 1 - 15 + 90 =
        // 76, and 15 gives 0, which is bumped to 1.
        Debug.Log( "跳转到指定" +UnityCallSDK.Instance._zhangJie+ " 章节 ") ;  
        int startLevel = PlayerPrefs.GetInt("max" + UnityCallSDK.Instance._zhangJie.ToString(), 1);
        startLevel -= 15;
        if (startLevel < 0)
        {
            startLevel += 90; 
        }
         
        if (startLevel == 0)
        {
            startLevel = 1;
        }
        var circleButtonMenu = SingletonMono<UIRoot>.Instance.selectPanel._circleMenu;
        circleButtonMenu.SelectedItem.GetComponent<SelectLevelItem>()._currentLevel = startLevel;
        circleButtonMenu.hisID = -1;
        circleButtonMenu.UpdateNumByItem(circleButtonMenu.SelectedItem.GetComponent<SelectLevelItem>());
        // The jump target is one past the stored max, using default 0, so a fresh chapter jumps to
        // level 1.
        int nextLevel = PlayerPrefs.GetInt("max" + UnityCallSDK.Instance._zhangJie.ToString(), 0) + 1;
        Debug.Log("跳转到指定" + UnityCallSDK.Instance._zhangJie + " 章节 "+ nextLevel +"关卡");
        // The coroutine runs on UnityCallSDK.Instance because this panel's GameObject was
        // deactivated in StartFunc, and an inactive object cannot start coroutines.
        UnityCallSDK.Instance.StartCoroutine(SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.JumpToNum(nextLevel));
         
    }

    void InvokeOpenXinshou()
    {
        int xinshou1 = PlayerPrefs.GetInt("xinshou1", 0);
        //新手
        SingletonMono<UIRoot>.Instance.xinshouSelect.SetActive(xinshou1 == 0);
    }

    void AboutGame()
    {
        Debug.Log("点击了一次 关于"); 
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();
        _about.SetActive(true);
    }


    public void CloseAbout()
    {
        _about.SetActive(false);
    }

    private void OnEnable()
    {
        //头次进游戏 根据不同的地区进行初始化
        if (!UnityCallSDK.Instance.isChanged)
        {
            Debug.Log("设置默认语言");
            UnityCallSDK.Instance.isChanged = true;
            string countryCode = "CN";
            if (countryCode == "CN")
            {
                UnityCallSDK.Instance.isEnglish = false;
            }
            else
            {
                UnityCallSDK.Instance.isEnglish = true;
            }
        }
        //开始游戏就 关闭 banner广告 
        UnityCallSDK.Instance.CloseBanner();

        // 声音的灰色 和 正常状态
        int voiceState = PlayerPrefs.GetInt("Voice", 0);
        if (voiceState == 0)
        {
            _voiceOpen.SetActive(true);
            _voiceClose.SetActive(false);
            GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().VoiceOpen();
        }
        else
        {
            _voiceOpen.SetActive(false);
            _voiceClose.SetActive(true);
            GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().VoiceClose();
        }

    }
    public void VoiceOpenOnclick()
    {
        PlayerPrefs.SetInt("Voice", 0);
        _voiceOpen.SetActive(true);
        _voiceClose.SetActive(false);
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().VoiceOpen();
    }


    public void VoiceCloseOnclick()
    {
        PlayerPrefs.SetInt("Voice", 1);
        _voiceOpen.SetActive(false);
        _voiceClose.SetActive(true);
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().VoiceClose();
    }


    public void ChangeLangua()
    { 
        SingletonMono<UIRoot>.Instance.SoloClose(() => {
            // The language flips while the screen is covered, between the close and open
            // transitions.
            UnityCallSDK.Instance.isEnglish = !UnityCallSDK.Instance.isEnglish; 
            //调取隐藏动画
            SingletonMono<UIRoot>.Instance.SoloOpen(null,0.5f);
        },0.5f);
    }

    #region 版权反馈

    public void FuwuTiaokuan(string _url = "www.baidu.com")
    {
        Application.OpenURL(_url);
    }

    public void YonghuQuanyi(string _url = "www.baidu.com")
    {
        Application.OpenURL(_url);
    }
    #endregion

    #region 去广告 + 恢复购买+分享功能 

    public void RemoveADs()
    {
        Debug.Log("去除广告");
        //触发统计
        UnityCallSDK.UnitySendMessage("10", string.Empty, "game_progress", string.Empty, string.Empty);
        UnityCallSDK.U3dCallSDK(ADsID.RemoveADs);
    }

    /// <summary>
    /// 恢复购买
    /// </summary>
    public void RebackBuy()
    {
        Debug.Log("恢复购买");
        // The flag is set before the SDK request is made.
        UnityCallSDK.Instance.isReturnBack = true;
        UnityCallSDK.U3dCallSDK(ADsID.RebackBuy);
    }

    /// <summary>
    /// 分享功能
    /// </summary>
    public void ShareFunc()
    {
        Debug.Log("分享功能");
        UnityCallSDK.U3dCallSDK(ADsID.Share);
    }

    /// <summary>
    /// 评价功能
    /// </summary>
    public void PingJia()
    {
        Debug.Log("评价功能");
        UnityCallSDK.U3dCallSDK(ADsID.Pingjie);

    }

    public void MoreGame()
    {
        UnityCallSDK.U3dCallSDK(ADsID.GengDuoJingCai);
    }

    #endregion

}
