/*
 * Drives the level selection panel: back navigation, starting the selected level, chapter
 * navigation, and unlocking a level by event, payment or coins. An unlock saves 1 under "lock"
 * plus a global level number, (chapter − 1) × 90 + level within the chapter. After an event or
 * coin unlock, the level loads if UnityCallSDK.Instance._tili is above zero; otherwise an error
 * sound plays and the 体力不足 object opens. Every unlock path hides the lock image, shows suoluo and
 * sets the difficulty color from the selected item's data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UISelectPanel : MonoBehaviour
{
    [Header("金币控制器")]
    public CoinsController _coinController;
    public Button back;
    [Header("放入锁的图片")]
    public GameObject _lockImage;
    [Header("放入圆盘菜单")]
    public CircleButtonMenu _circleMenu;
    [Header("放入解锁关卡 UI")]
    public GameObject _解锁关卡;
    [Header("放入金币UI")]
    public Text coinNum;
    [Header("章节解锁UI")]
    public GameObject _章节解锁;
    public SliderController _sliderContro;
    public Text _lockPrograss;


    private void OnEnable()
    {
        UnityCallSDK.Instance.OpenBanner();
        // Paired with the removal in OnDisable, so OpenLevelSuccess reacts only while the panel is
        // enabled and repeated enables do not stack listeners.
        Messager.AddListener(GameEvent.UnLockLevel, OpenLevelSuccess);
    }
    private void OnDisable()
    {
        Messager.RemoveListener(GameEvent.UnLockLevel, OpenLevelSuccess);
    }
    /// <summary>
    /// Each call adds another Back2Main listener, so call it once.
    /// </summary>
    public void Init()
    {
        back.onClick.AddListener(Back2Main);
    }
    void Back2Main()
    {
        GameObject audios = GameObject.FindGameObjectWithTag("Audio");
        AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
        _source.PlayBackVoice();
        // BacktoMain is passed to SoloClose as its callback, so the panel swap runs through
        // UIRoot's close step.
        SingletonMono<UIRoot>.Instance.SoloClose(BacktoMain, 0.5f);
    }
    void BacktoMain()
    {
        if (SingletonMono<UIRoot>.Instance == null)
        {
            Debug.Log("a");
        }
        SingletonMono<UIRoot>.Instance.mainPanel.gameObject.SetActive(true);
        SingletonMono<UIRoot>.Instance.selectPanel.gameObject.SetActive(false);
        SingletonMono<UIRoot>.Instance.SoloOpen(null, 0.5f);
    }

    public void LoadLevel()
    {
        // Without a selection on the circle menu, this falls back to the SDK's _myItem.
        if (_circleMenu.SelectedItem != null)
            _circleMenu.SelectedItem.GetComponent<SelectLevelItem>().LoadLevelButtonEvent();
        else
        {
            UnityCallSDK.Instance._myItem.LoadLevelButtonEvent();

        }
    }

    public void ContinuePassLevel()
    {
        _sliderContro.ReturnMaxlevel();
    }

    void OpenLevelSuccess()
    {
        // Requires _circleMenu.SelectedItem to be set, as do FufeiSuccess and UseCoinSuccess.
        var _data = _circleMenu.SelectedItem.GetComponent<SelectLevelItem>();

        // Example: chapter 2, level 5 gives (2−1)×90+5 = 95, so the key is "lock95".
        PlayerPrefs.SetInt("lock" + ((UnityCallSDK.Instance._zhangJie - 1) * 90 + _data._currentLevel).ToString(), 1);

        if (UnityCallSDK.Instance._tili > 0)
        {
            GameObject audios = GameObject.FindGameObjectWithTag("Audio");
            AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
            _source.PlayButtonVoice();
            SingletonMono<UIRoot>.Instance.SoloClose(_data.LoadScene, 0.7f);//解锁成功后进入关卡加载
        }
        else
        {
            Debug.Log("体力不足");
            GameObject audios = GameObject.FindGameObjectWithTag("Audio");
            AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
            _source.PlayErrorVoice();
            SingletonMono<UIRoot>.Instance.体力不足.SetActive(true);
        }
        SingletonMono<UIRoot>.Instance.suoluo.gameObject.SetActive(true);
        SingletonMono<UIRoot>.Instance.selectPanel._lockImage.gameObject.SetActive(false);
        // SetNanduColor receives levelData.state minus one, so a state of 1 passes 0.
        SingletonMono<UIRoot>.Instance.SetNanduColor(_data.levelData.state - 1);
    }


    public void ClickADsOpenLevel()
    {
        UnityCallSDK.Instance.JiesuoGuanqia(null);
    }

    public void ContinueZhangjie()
    {
        Debug.Log("点击了继续章节");
        // Each pass moves the slider forward. While the zhangjieLock key for the current _zhangJie
        // is 0, the method calls itself again after 0.03 seconds via WaitTimeContinue. Once that
        // key is nonzero, it jumps to the max level.
        _sliderContro.向前移动();
        if (PlayerPrefs.GetInt("zhangjieLock" + UnityCallSDK.Instance._zhangJie, 0) == 0)
        {//说明没有此章节
            StartCoroutine(WaitTimeContinue());

        }
        else
        {//有此章节直接打开
            int lastLevel = PlayerPrefs.GetInt("max" + UnityCallSDK.Instance._zhangJie.ToString(), 1);
            Debug.Log(lastLevel + " " + UnityCallSDK.Instance._zhangJie);
            _sliderContro.ReturnMaxlevel();
        }
    }

    IEnumerator WaitTimeContinue()
    {
        yield return new WaitForSeconds(0.03f);
        ContinueZhangjie();
    }

    public void ClickFufeiZhangjie()
    {
        Debug.Log("付费解锁章节");
        UnityCallSDK.Instance.JiesuoZhangjie(FufeiSuccess);
        // The chapter is saved under fufeizhangjie right after the request is made, whether or not
        // FufeiSuccess runs later.
        PlayerPrefs.SetInt("fufeizhangjie", UnityCallSDK.Instance._zhangJie);

    }

    /// <summary>
    /// Saves the unlock and updates the UI like OpenLevelSuccess, but without the _tili check or a
    /// scene load.
    /// </summary>
    void FufeiSuccess()
    {
        var _data = _circleMenu.SelectedItem.GetComponent<SelectLevelItem>();
        PlayerPrefs.SetInt("lock" + ((UnityCallSDK.Instance._zhangJie - 1) * 90 + _data._currentLevel).ToString(), 1);
        SingletonMono<UIRoot>.Instance.suoluo.gameObject.SetActive(true);
        SingletonMono<UIRoot>.Instance.selectPanel._lockImage.gameObject.SetActive(false);
        SingletonMono<UIRoot>.Instance.SetNanduColor(_data.levelData.state - 1);
    }


    public void UseCoins(int cost)
    {
        // Deducts coins only when the balance covers the cost. For example, 200 coins with a cost
        // of 150 leaves 50 and unlocks; a cost of 250 shows text row 3005 in the current language
        // instead.
        if (_coinController.totalCoins >= cost)
        {
            _coinController.AddMoney(-cost);//扣除金币
            UseCoinSuccess();
        }
        else
        {
            LanguageData languageData = new LanguageData();
            UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, 3005, ref languageData);
            string text = UnityCallSDK.Instance.isEnglish ? languageData.english : languageData.china;
            SingletonMono<UIRoot>.Instance._showMessage.ShowText(text);//文字提示
        }
    }
    void UseCoinSuccess()
    {
        var _data = _circleMenu.SelectedItem.GetComponent<SelectLevelItem>();
        PlayerPrefs.SetInt("lock" + ((UnityCallSDK.Instance._zhangJie - 1) * 90 + _data._currentLevel).ToString(), 1);

        if (UnityCallSDK.Instance._tili > 0)
        {
            GameObject audios = GameObject.FindGameObjectWithTag("Audio");
            AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
            _source.PlayButtonVoice();
            SingletonMono<UIRoot>.Instance.SoloClose(_data.LoadScene, 0.7f);//成功后加载关卡
        }
        else
        {
            Debug.Log("体力不足");
            GameObject audios = GameObject.FindGameObjectWithTag("Audio");
            AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
            _source.PlayErrorVoice();
            SingletonMono<UIRoot>.Instance.体力不足.SetActive(true);
        }
        SingletonMono<UIRoot>.Instance.suoluo.gameObject.SetActive(true);
        SingletonMono<UIRoot>.Instance.selectPanel._lockImage.gameObject.SetActive(false);
        SingletonMono<UIRoot>.Instance.SetNanduColor(_data.levelData.state - 1);
        // Of the unlock paths here, only the coin path also hides _解锁关卡.
        _解锁关卡.SetActive(false);

    }

    public void ADsLock()
    {
        Debug.Log("点击了视频看广告");
    }



}
