/*
 * Drives one level button on a circular level menu: it places itself along the arc each frame,
 * scales up near the top, and loads its level when clicked there. The level shown is _currentLevel
 * within the current chapter; chapter and level combine as (chapter - 1) * 90 + level to form
 * PlayerPrefs keys and GameController.currentLevel. LoadLevel checks the level lock, the chapter
 * lock and stamina, then fades out through UIRoot.SoloClose and runs LoadScene. Items near the top
 * record themselves in UnityCallSDK as _myItem, which ReturnMaxlevel falls back to, and set
 * _upPos.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class SelectLevelItem : MonoBehaviour, IPointerClickHandler
{
    public int _currentLevel;
    private Text _text;
    private RectTransform _rect;
    private Button _btn;
    private CircleButtonMenu _myMenu;
    private Image _sprite;
    [Header("控制放大的倍数")]
    public float beishu = 1.07f;
    private float y;
    private float _xOffset;
    private float circleX;
    private float _tempX;
    private float _myX;
    private float _myTempX;
    /// <summary>
    /// Lets LateUpdate record _upPos only the first time this item sits at y 760.
    /// </summary>
    private bool needSetUpPos = true;
    public LevelStateData levelData = new LevelStateData();
    private int OldLevel;
    /// <summary>
    /// Frames since the last refresh of sprite and text; a refresh happens every 31 frames or when
    /// the level changes.
    /// </summary>
    private int _frameCount;
    private int time;
    void Awake()
    {
        _btn = GetComponent<Button>();
        _sprite = GetComponent<Image>();
        // Clicking runs LoadLevel; only an item at the top is interactable, so clicks on other
        // items reach OnPointerClick instead.
        _btn.onClick.AddListener(LoadLevel);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A non-interactable item is not at the top, so a click rotates the menu to bring this
        // level up instead of loading it.
        if (!_btn.interactable)
        {
            StartCoroutine(_myMenu.JumpToNum(_currentLevel));
        }
    }
    /// <summary>
    /// 加载关卡
    /// </summary>
    public void LoadLevelButtonEvent()
    {
        LoadLevel();
    }
    private void LoadLevel()
    {
        // The lock key is lock plus the combined number, so chapter 2 level 5 reads lock95; a
        // missing key counts as locked.
        int jiesuo = PlayerPrefs.GetInt("lock" + ((UnityCallSDK.Instance._zhangJie - 1) * 90 + _currentLevel).ToString(), 0);
        if (jiesuo == 0)
        {
            GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayErrorVoice();
            Debug.Log("此关卡还没有解锁");

            // A locked chapter opens the chapter unlock panel with its ad progress out of 3 and
            // sends a progress message; an unlocked chapter with a locked level opens the level
            // unlock panel with the coin total instead.
            if (PlayerPrefs.GetInt("zhangjieLock" + UnityCallSDK.Instance._zhangJie, 0) == 0)
            {
                SingletonMono<UIRoot>.Instance.selectPanel._章节解锁.SetActive(true);
                SingletonMono<UIRoot>.Instance.selectPanel._lockPrograss.text = PlayerPrefs.GetInt(UnityCallSDK.Instance._zhangJie + "_ADsTime", 0) + "/3";
                UnityCallSDK.UnitySendMessage("5", UnityCallSDK.Instance._zhangJie.ToString(), "game_progress", "", "");//打开章节解锁
            }
            else
            {
                SingletonMono<UIRoot>.Instance.selectPanel._解锁关卡.SetActive(true);
                SingletonMono<UIRoot>.Instance.selectPanel.coinNum.text = SingletonMono<UIRoot>.Instance.selectPanel._coinController.totalCoins.ToString();
            }
            return;
        }
        // Needs at least one stamina point; the fade to black lasts 0.7 s before LoadScene runs.
        if (UnityCallSDK.Instance._tili > 0)
        {
            GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();
            SingletonMono<UIRoot>.Instance.SoloClose(LoadScene, 0.7f);
        }
        else
        {
            Debug.Log("体力不足");
            GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayErrorVoice();
            SingletonMono<UIRoot>.Instance.体力不足.SetActive(true);
        }

    }

    public void LoadScene()
    {
        Debug.Log("加载场景");
        int currentZhangjie = UnityCallSDK.Instance._zhangJie;
        // Chapter 2 level 5 gives 90 * 1 + 5 = 95.
        SingletonMono<GameController>.Instance.currentLevel =90 * (currentZhangjie - 1) + _currentLevel;
        Debug.Log(SingletonMono<GameController>.Instance.currentLevel + "  当前关卡是");
        // LoadScene finishes on the next frame, so the lines after it still run here, and the
        // UIRoot fade carries over because that object is kept across loads.
        SceneManager.LoadScene(1);
        UnityCallSDK.Instance._guanqian = _currentLevel;
        SingletonMono<UIRoot>.Instance.SoloOpen(null, 0.5f);
    }
    //对缩放的处理
    void Start()
    {
        _btn = GetComponent<Button>();
        _rect = GetComponent<RectTransform>();
        _text = transform.GetComponentInChildren<Text>();
        _sprite = GetComponent<Image>();
        _myMenu = transform.GetComponentInParent<CircleButtonMenu>();
        Invoke("InitPos", 0.01f);
    }
    void InitPos()
    {
        // An item that starts in the top band records a point 40 units above itself as _upPos.
        if (_rect.anchoredPosition.y >= 700)
        {
            UnityCallSDK.Instance._upPos = transform.position + Vector3.up * 40;
        }
    }

    void Update()
    {
        _frameCount++;
        // Refreshes the look when the level changes or every 31 frames: a positive saved time
        // under the combined key picks LevelItemSprite[0] with white text, otherwise
        // LevelItemSprite[1] with black text.
        if (OldLevel != _currentLevel || _frameCount > 30)
        {
            _frameCount = 0;
            time = PlayerPrefs.GetInt(((UnityCallSDK.Instance._zhangJie - 1) * 90 + _currentLevel).ToString(), 0);
            _sprite.sprite = time > 0 ? SingletonMono<UIRoot>.Instance.LevelItemSprite[0] : SingletonMono<UIRoot>.Instance.LevelItemSprite[1];
            _text.color = time > 0 ? Color.white : Color.black;
            _text.text = _currentLevel.ToString();
            OldLevel = _currentLevel;
        }
        if (_rect == null)
        {
            _rect = GetComponent<RectTransform>();
        }
        // Level 0 never loads XML data; other levels reload only when levelData holds a different
        // level.
        if (levelData.level != _currentLevel && _currentLevel != 0)
        {
            UnityCallSDK.Instance.allXmlData.GetXmlData<LevelStateData>(ConfigFilesName.LevelState, _currentLevel, ref levelData);
        }
        // Between y 509.1 and 700 the item is pinned to a circle of radius 720 (518400 = 720 *
        // 720) and pushed outward by (y - 509.1) * 0.1905 on its own side. At y 600, sqrt(518400 -
        // 360000) is about 398.0, plus about 17.3, so x becomes ±415.3.
        if (_rect.anchoredPosition.y > 509.1f + 0)//边框离脚底的距离：509.1f
        {
            if (_rect.anchoredPosition.y < 700)
            {
                circleX = GetXvalue(_rect.anchoredPosition.y);
                _xOffset = CalcXpianyi(_rect.anchoredPosition.y);
                if (_rect.anchoredPosition.x < 0)
                {
                    _rect.anchoredPosition = new Vector2(-circleX - _xOffset, _rect.anchoredPosition.y);
                }
                else
                {
                    _rect.anchoredPosition = new Vector2(circleX + _xOffset, _rect.anchoredPosition.y);
                }

            }

        }
        if (_rect.anchoredPosition.y >= 700)
        {
            var sqrDistance = _rect.anchoredPosition.x * _rect.anchoredPosition.x +
                     _rect.anchoredPosition.y * _rect.anchoredPosition.y;
            // The top-band adjustment runs only while the item lies on the radius-720 circle,
            // within 2 on the squared distance. Once x is stretched by 1.238 and y raised by
            // CalcYpianyi, the item is off that circle, so later frames skip it unless it is moved
            // back onto the circle.
            if (sqrDistance >= 518400 - 2 && sqrDistance <= 518400 + 2)
            {
                ScaleByYvalue(_rect.anchoredPosition.y);
                _xOffset = CalcXpianyi(_rect.anchoredPosition.y);
                if (_rect.anchoredPosition.x < 0)
                {
                    _rect.anchoredPosition = new Vector2(1.238f * _rect.anchoredPosition.x, CalcYpianyi(_rect.anchoredPosition.x) + _rect.anchoredPosition.y);
                }
                else
                {
                    _rect.anchoredPosition = new Vector2(1.238f * _rect.anchoredPosition.x, CalcYpianyi(_rect.anchoredPosition.x) + _rect.anchoredPosition.y);
                }
            }
            else
            {
                return;
            }
        }
    }
    void LateUpdate()
    {
        // Any item above y 758 claims _myItem; when several are there, the last LateUpdate to run
        // wins.
        if (_rect.anchoredPosition.y > 758f)
        {
            UnityCallSDK.Instance._myItem = this;
        }
        if (_rect.anchoredPosition.y == 760f)
            if (needSetUpPos == true)
            {
                needSetUpPos = false;
                UnityCallSDK.Instance._upPos = transform.position;
            }

    }
    private float GetNewYvalue(float x)
    {
        //此代码用于解方程级 偏差
        return Mathf.Sqrt(525625 - x * x);
    }
    private float CalcYpianyi(float x)
    {
        // Lift for the top band: 40 at x 0, falling by 0.238 per unit of |x|, so x 100 gives 16.2.
        return 1 * 40 - 0.238f * Mathf.Abs(x);
    }
    //计算x 轴的偏移量
    private float CalcXpianyi(float y)
    {
        // Zero at y 509.1, growing by 0.1905 per unit of height, so y 700 gives about 36.4.
        return (y - 509.1f) * 0.1905f;
    }
    private float niCalcXpianyi(float x)
    {
        return 0f;
    }
    //此代码用于解方程 
    private float GetXvalue(float y)
    {
        // Gives x on the radius-720 circle for height y; Update only calls this with y between
        // 509.1 and 700, so the square root's argument stays positive.
        return Mathf.Sqrt(518400 - y * y);
    }
    //根据当前 Y 值 仅用于放大缩小
    private void ScaleByYvalue(float _y)
    {
        if (_y >= 700)
        {

            // From y 719 the item is at full size, beishu * 1.7 (1.819 with the default 1.07),
            // becomes clickable and sets the menu's number. Between 700 and 719 the scale is
            // beishu * (y - 680) / 20, so y 710 gives 1.605, and clicks are off.
            if (_y >= 719)
            {

                transform.localScale = beishu * 0.85f * 2f * Vector3.one;//最高处放大
                _myMenu.UpdateNumByItem(this);
                _btn.interactable = true;
            }
            else
            {
                _btn.interactable = false;
                transform.localScale = beishu * ((_y - 680f) / 20f) * Vector3.one;
            }
        }

    }
}
