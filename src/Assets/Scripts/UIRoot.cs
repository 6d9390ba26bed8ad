/*
 * Holds references to the panels, popups and menu widgets that other scripts reach through
 * SingletonMono<UIRoot>.Instance, and keeps itself alive across scene loads. Start initialises
 * both panels and shows either the main panel or the select panel, depending on GameController's
 * isLogin flag. Scene transitions fade the full-screen donghua image between opaque black and
 * transparent. Each transition stores a callback and fires it by name with Invoke after the fade
 * time. SetNanduColor drives the difficulty badge, light and stars and sets the hint interval.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class UIRoot : SingletonMono<UIRoot> {

    public void Init()
    {
        
       
    }
    #region 界面缓存
    public UIMainPanel mainPanel;
    public UISelectPanel selectPanel;
    public GameObject vectoryObj;
    public Text vectoryTime;
    [Header("主界面loading引用")]
    public GameObject loading;

    [Header("选关界面关卡用时(关卡中的)")]
    public Text selectTimeLevel;
    [Header("关卡中的倒计时(关卡中的)")]
    public GameObject _levelTime;
    [Header("缩略图")]
    public Image suoluo;
    public Text _timeText;
    [Header("是否尝试UI")]
    public GameObject changshiUI;
    [Header("提示按钮 呼吸效果")]
    public GameObject _remaindEffect;

    public GameObject SuiLie;
    public GameObject xinshouSelect;

    [Header("关卡难度颜色")]
    public Image guanqianNandu;
    public Sprite[] sprites_nandu;
    public GameObject guanqianLight;
    public GameObject StarObjParent;
    public Sprite[] guanqianLightList;
    public Sprite[] LevelItemSprite;
    #endregion
    #region 过场动画
    private Tween sequence;
    /// <summary>
    /// Callback for the next OpenSuccess; SoloOpen and StartGameOpen overwrite it, so if a second
    /// open starts before the first delay ends, both pending invokes call the newer callback.
    /// </summary>
    private System.Action openSuccess;
    private System.Action closeSuccess;
    /// <summary>
    /// Opaque black; endColor is the same black at zero alpha, so fading between them covers or
    /// reveals the screen.
    /// </summary>
    private Color startColor = new Color(0f, 0f, 0f, 1f);
    private Color endColor = new Color(0f, 0f, 0f, 0f);
    [Header("放入过场动画")]
    public Image donghua;
    private RawImage rawImage;
    #endregion
    #region 一级弹窗
    [Header("放入体力不足")]
    public GameObject 体力不足;
    #endregion
    #region 二级弹窗
    [Header("放入提示二级弹窗")]
    public GameObject UI_Remaind;
    [Header("获取广告失败UI")]
    public GameObject _getADsDefault;
    public GameObject payDefault;
    public GameObject buySuccess;
    public GameObject resumeSuccess;
    public GameObject loading_new;
    #endregion
    #region 评价UI
    public GameObject _rateUs;
    [Header("放入提示角标")]
    public GameObject _remaind_jiaobiao;
    public GameObject _exitUI;
    #endregion

    #region 胜利后怎么显示
    [Header("放入显示UI")]
    public ShowMessageController _showMessage;
    #endregion

    #region 现金界面
    #region 免费金币
    [Header("放入关卡提示的金币文本框")]
    public Text remain_ShowCoin;
    [Header("放入免费金币界面")]
    public GameObject freeCoinUI;
    [Header("AD Break")]
    public GameObject _ADBreak;
    #endregion
    #region 去除广告
    [Header("放入去除广告UI")]
    public GameObject removeAD_UI;
    [Header("显示去除广告价格")]
    public Text moneyNum;
    public GameObject doubleButton;
    public Text addCoins_new;
    #endregion
    #endregion

    public void SetNanduColor(int nandu)
    {
        // Only difficulties 0 to 2 are handled: values above 2 return with no change, and negative
        // values are treated as 0.
        if (nandu>2)
        {
            return ;
        }
        if (nandu<0)
        {
            nandu = 0;
        }
        guanqianNandu.overrideSprite = sprites_nandu[nandu];
        guanqianLight.SetActive(nandu>0);
        int starNum;
  
        // Difficulty 1 shows three stars and light sprite 0; difficulty 2 shows five stars and
        // light sprite 1. StarObjParent needs at least five children for the loop below.
        if (nandu == 1)
        {
            starNum = 3;
            
        }
        else
        {
         
            starNum = 5;
            
        }
        if (nandu>0)
        {
            guanqianLight.GetComponent<Image>().overrideSprite = guanqianLightList[nandu == 1 ? 0 : 1];
            for (int i = 0; i < 5; i++)
            {

                StarObjParent.transform.GetChild(i).gameObject.SetActive(i < starNum);
            }
        }
        // At difficulty 0 the light and the star group are hidden, and the individual star states
        // are left as they were.
        StarObjParent.transform.parent.gameObject.SetActive(nandu > 0);
        // The hint interval grows with difficulty: 10, 20 or 30 for difficulty 0, 1 or 2.
        UnityCallSDK.Instance.remindTimeDelta = 10 + 10 *nandu;

    }
    #region 通用过场动画
    public void SoloOpen(System.Action success = null,float _time = 0.4f)
    {
        // A zero-duration fade snaps the image to opaque black first, so the reveal always starts
        // from a covered screen, whatever the image showed before.
        donghua.CrossFadeColor(startColor, 0f, false, true);
        donghua.CrossFadeColor(endColor, _time, false, true);
        if (success != null)
        {
            openSuccess = success;
            // The callback fires after the fade time; with no callback nothing is scheduled and
            // openSuccess keeps its old value.
            Invoke("OpenSuccess", _time);
        }
    }
    public void SoloOpen(System.Action success, float _time,float funcTime)
    {
        donghua.CrossFadeColor(startColor, 0f, false, true);
        donghua.CrossFadeColor(endColor, _time, false, true);
        if (success != null)
        {
            openSuccess = success;
            // Same fade, but the callback waits funcTime, which may differ from the fade length.
            Invoke("OpenSuccess", funcTime);
        }
    }
    private void OpenSuccess()
    {
        openSuccess();
    }
    public void SoloClose(System.Action success = null, float _time = 0.4f)
    {
        // Stored even when null, unlike in SoloOpen; the invoke is only scheduled for a non-null
        // callback.
        closeSuccess = success;
        donghua.CrossFadeColor(endColor, 0f, false, true);
        donghua.CrossFadeColor(startColor, _time, false, true);
        if (closeSuccess != null)
        {
            Invoke("CloseSuccess", _time);
        }
    }
    private void CloseSuccess()
    {
       closeSuccess();
    }

    public void StartGameOpen(System.Action success = null, float _time = 0.4f)
    {
        // Starts from mid grey instead of black before fading out.
        donghua.CrossFadeColor(new Color(0.5f, 0.5f, 0.5f, 1f), 0f, false, true);
        donghua.CrossFadeColor(endColor, _time, false, true);
        if (success != null)
        {
            openSuccess = success;
            Invoke("OpenSuccess", _time);
        }
    }
    #endregion
    private void Awake()
    {
        donghua.CrossFadeColor(endColor, 0f, false, true);
        // Keeps this component across scene loads, so the fade image and panel references outlive
        // SceneManager.LoadScene calls.
        DontDestroyOnLoad(this);
    }
    void Start()
    {
        mainPanel.Init();
        selectPanel.Init();
        // isLogin is cleared after the main panel is shown, so later loads of this scene open the
        // select panel.
        if (SingletonMono<GameController>.Instance.isLogin)
        {
            mainPanel.gameObject.SetActive(true);
            selectPanel.gameObject.SetActive(false);
            SingletonMono<GameController>.Instance.isLogin = false;
        }
        else
        {
            mainPanel.gameObject.SetActive(false);
            selectPanel.gameObject.SetActive(true);
        }

    }

    #region UI End 退出
    public void ExitFunc()
    {
        Application.Quit();
    }
    #endregion
}
