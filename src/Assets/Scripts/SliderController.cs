/*
 * Moves a horizontal chapter strip between six snap positions on a Scrollbar, 0, 0.2, 0.4, 0.6,
 * 0.8 and 1, where the zero-based chapter index times 0.2 gives the position. OnEnable, a pointer
 * release, the arrow buttons and 向前移动 each set mTargetValue and raise mNeedMove. Update then
 * glides the Scrollbar there with SmoothDamp until it is within 0.001. The shared level field
 * holds the current index. The button paths also write the one-based chapter into
 * UnityCallSDK.Instance._zhangJie, swap the background image and toggle the arrows, the circle
 * menu and the 正在施工 object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SliderController : MonoBehaviour {

    public Scrollbar m_Scrollbar;
    public ScrollRect m_ScrollRect;
    [Header("放入左右两边按钮")]
    public GameObject leftButtonGo;
    [Header("放入左右两边按钮")]
    public GameObject rightButtonGo;
    [Header("放入圆盘菜单")]
    public CircleButtonMenu _circleMenu;
    public GameObject 正在施工;
    /// <summary>
    /// Scrollbar value that the glide in Update heads for; every assignment sets it to one of the
    /// six 0.2 steps.
    /// </summary>
    private float mTargetValue;
    /// <summary>
    /// Set when a glide should run; Update clears it on arrival, and OnPointerDown clears it so the
    /// glide does not fight a drag.
    /// </summary>
    private bool mNeedMove;

    /// <summary>
    /// 滑动速度
    /// </summary>
    private const float MOVE_SPEED = 1;

    /// <summary>
    /// 滑动时间
    /// </summary>
    private const float SMOOTH_TIME = 0.2F;

    /// <summary>
    /// 滑动过程中的速度参数
    /// </summary>
    private float mMoveSpeed = 0;
    public Image[] BgImageList;
    /// <summary>
    /// Index into BgImageList of the background currently faded in; starting at 0 means image 0 is
    /// taken as the visible one at launch.
    /// </summary>
    private int CurrBg = 0;
    /// <summary>
    /// Zero-based chapter index, 0 to 5 after every clamp, shared by the arrow buttons, 向前移动 and
    /// the snap on pointer release.
    /// </summary>
    private int level = 0;
    /// <summary>
    /// Time.time of the last accepted arrow press; presses within clickTime (0.5 s) of it are
    /// ignored, while 向前移动 uses 0.1 s instead.
    /// </summary>
    private float hisTime = 0f;
    private float clickTime = 0.5f;
    void Start () {

    }
    private void OnEnable()
    {
        // _zhangJie is one-based, so clamping to 0..5 and subtracting one gives -1..4; for
        // example, chapter 3 becomes level 2 and target 0.4. This local shadows the field and is
        // copied into it below.
        int level = Mathf.Clamp(UnityCallSDK.Instance._zhangJie, 0, 5) - 1;
        Debug.Log("检查同步"+ level);
        this.level=level;
        
        switch (level)
        {
            case 0:
                mTargetValue = 0f;
                leftButtonGo.SetActive(false);
                break;
            case 1:
                mTargetValue = 0.2f;
                leftButtonGo.SetActive(true);
                break;
            case 2:
                mTargetValue = 0.4f;
                break;
            case 3:
                mTargetValue = 0.6f;
                rightButtonGo.SetActive(true);
                _circleMenu.transform.parent.gameObject.SetActive(true);
                正在施工.SetActive(false);
                break;
            case 4:
                mTargetValue = 0.8f;
                rightButtonGo.SetActive(false);
                break;
            case 5:
                mTargetValue = 1f;
                rightButtonGo.SetActive(false);
                _circleMenu.transform.parent.gameObject.SetActive(false);
                _circleMenu.currentText.text = "0/0";
                正在施工.SetActive(true);
                break;
            default:
                Debug.LogError("!!!!!");
                break;
        }
        // Runs after the switch with the same index, even when the default branch was taken.
        SwitchBg(level);
        mNeedMove = true;
    }
    /// <summary>
    /// Cross-fades over 0.2 s from the current background to BgImageList[targetLevel]; when the
    /// index is unchanged nothing is tweened, so repeat calls for the same chapter do nothing.
    /// </summary>
    private void SwitchBg(int targetLevel = 0)
    {
        if (CurrBg != targetLevel)
        {
            BgImageList[CurrBg].DOFade(0,0.2f);
            BgImageList[targetLevel].DOFade(1,0.2f);
            CurrBg = targetLevel;
        }
    }

    /// <summary>
    /// 回到上次进度
    /// </summary>
    private void ReturnBack()
    {
    }

    /// <summary>
    /// 回到最高现有进度
    /// </summary>
    private void ReturnMax()
    {
    }
    private void test()
    {
        StartCoroutine(_circleMenu.JumpToNum(90));
    }
    private void test_1()
    {
        // Saved furthest level for the current chapter, defaulting to 1 when none is stored.
        int maxLevel = PlayerPrefs.GetInt("max" + UnityCallSDK.Instance._zhangJie, 1);
        StartCoroutine(_circleMenu.JumpToNum(maxLevel));
    }

    /// <summary>
    /// ScrollRect中真正滑动的是content，所以Viewport区域默认是不可拖动的
    /// 需要像trigger中添加对应的eventtrigger的拖拽事件
    /// 默认Viewport位置存在一个与Viewport相同大小的白色透明背景 用来响应相应的事件使用
    /// 鼠标按下时立即停止自动滑动
    /// </summary>
    public void OnPointerDown()
    {
        // Stops the glide at once so the user's drag alone controls the Scrollbar.
        mNeedMove = false;
    }

    /// <summary>
    /// 鼠标抬起的时候进行自动滑动 四舍五入
    /// </summary>
    public void OnPointerUp()
    {
        // Snaps to the nearest 0.2 step using midpoint thresholds: a release at 0.35 falls in the
        // 0.3..0.5 band and targets 0.4.
        if (m_Scrollbar.value <= 0.1f)
        {
            mTargetValue = 0f;
        }
        else if (m_Scrollbar.value <= 0.3f)
        {
            mTargetValue = 0.2f;
        }
        else if (m_Scrollbar.value <= 0.5f)
        {
            mTargetValue = 0.4f;
        }
        else if (m_Scrollbar.value <= 0.7f)
        {
            mTargetValue = 0.6f;
        }
        else if (m_Scrollbar.value <= 0.9f)
        {
            mTargetValue = 0.8f;
        }
        else
        {
            mTargetValue = 1f;
        }
        // Converts the step back to an index (0.4 * 5 = 2), so the arrow buttons continue from the
        // snapped chapter; unlike the button paths, this does not change _zhangJie or the
        // background.
        level = Mathf.RoundToInt(mTargetValue * 5);

        mNeedMove = true;
        // Clears leftover SmoothDamp velocity so the new glide starts from rest.
        mMoveSpeed = 0;
    }

    public void LeftButton()
    {
        // Debounce: ignores presses closer than clickTime to the last accepted one.
        if (Time.time - hisTime < clickTime)
        {
            return;
        }
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayZhangjieVoice();
        hisTime = Time.time;
        level--;
        // Checks the one-based chapter being moved to (index 1 becomes chapter 2) before clamping;
        // a locked chapter only opens the unlock panel, and the move still goes ahead.
        CheckZhangjieLocked(level + 1);
        level = Mathf.Clamp(level, 0, 5);
        OnButtonClick(level);
    }

    public void RightButton()
    {
        if (Time.time - hisTime < clickTime)
        {
            return;
        }
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayZhangjieVoice();
        hisTime = Time.time;
        level++;
        // At index 5 this checks chapter 7, which CheckZhangjieLocked skips, and the clamp then
        // keeps the index at 5.
        CheckZhangjieLocked(level + 1);
        level = Mathf.Clamp(level, 0, 5);
        OnButtonClick(level);
    }
    public void 向前移动()
    {
        // Uses a shorter 0.1 s debounce with no sound and no lock check, and moves one chapter
        // back through OnButtonClick_2, which does not call ReturnMaxlevel.
        if (Time.time - hisTime < 0.1f)
        {
            return;
        }
        hisTime = Time.time;
        level--;
        level = Mathf.Clamp(level, 0, 5);
        OnButtonClick_2(level);
    }
    /// <summary>
    /// 按钮按下事件
    /// 设置要移动的目标值并设置开始滑动的标志
    /// </summary>
    /// <param name="value"></param>
    private void OnButtonClick(int value)
    {
        // Each case sets the snap target and stores the one-based chapter in _zhangJie (index 0
        // stores 1), then ReturnMaxlevel re-centres the circle menu for that chapter; case 5
        // leaves _zhangJie as it was.
        switch (value)
        {
            case 0:
                mTargetValue = 0f;
                UnityCallSDK.Instance._zhangJie = 1;
                leftButtonGo.SetActive(false);
                ReturnMaxlevel();
                break;
            case 1:
                mTargetValue = 0.2f;
                UnityCallSDK.Instance._zhangJie = 2;
                leftButtonGo.SetActive(true);
                ReturnMaxlevel();
                break;
            case 2:
                mTargetValue = 0.4f;
                UnityCallSDK.Instance._zhangJie = 3;
                ReturnMaxlevel();
                break;
            case 3:
                mTargetValue = 0.6f;
                UnityCallSDK.Instance._zhangJie = 4;
                // From index 3 the right arrow and circle menu are shown and 正在施工 hidden; index 5
                // reverses this and sets the menu text to 0/0.
                rightButtonGo.SetActive(true);
                _circleMenu.transform.parent.gameObject.SetActive(true);
                正在施工.SetActive(false);
                ReturnMaxlevel();
                break;
            case 4:
                mTargetValue = 0.8f;
                UnityCallSDK.Instance._zhangJie = 5;
                rightButtonGo.SetActive(false);
                ReturnMaxlevel();
                break;
            case 5:
                mTargetValue = 1f;
                rightButtonGo.SetActive(false);
                _circleMenu.transform.parent.gameObject.SetActive(false);
                _circleMenu.currentText.text = "0/0";
                正在施工.SetActive(true);
                ReturnMaxlevel();
                break;
            default:
                Debug.LogError("!!!!!");
                break;
        }
        SwitchBg(value);
        mNeedMove = true;
    }
    private void OnButtonClick_2(int value)
    {
        // Uses the same targets and chapter numbers as OnButtonClick but without ReturnMaxlevel;
        // here the right arrow and circle menu are re-shown at index 4 rather than 3.
        switch (value)
        {
            case 0:
                mTargetValue = 0f;
                UnityCallSDK.Instance._zhangJie = 1;
                leftButtonGo.SetActive(false);
               
                break;
            case 1:
                mTargetValue = 0.2f;
                UnityCallSDK.Instance._zhangJie = 2;
                leftButtonGo.SetActive(true);
             
                break;
            case 2:
                mTargetValue = 0.4f;
                UnityCallSDK.Instance._zhangJie = 3;
         
                break;
            case 3:
                mTargetValue = 0.6f;
                UnityCallSDK.Instance._zhangJie = 4;
          
                break;
            case 4:
                mTargetValue = 0.8f;
                UnityCallSDK.Instance._zhangJie = 5;
                rightButtonGo.SetActive(true);
                _circleMenu.transform.parent.gameObject.SetActive(true);
                正在施工.SetActive(false);
             
                break;
            case 5:
                mTargetValue = 1f;
                rightButtonGo.SetActive(false);
                _circleMenu.transform.parent.gameObject.SetActive(false);
                _circleMenu.currentText.text = "0/0";
                正在施工.SetActive(true);
               
                break;
            default:
                Debug.LogError("!!!!!");
                break;
        }
        SwitchBg(value);
        mNeedMove = true;
    }
    private void CheckZhangjieLocked(int zhangjie)
    {
        // Chapters above 5 have no lock entry and are skipped.
        if (zhangjie > 5)
        {
            return;
        }
        // A saved 1 under zhangjieLock<n> marks the chapter unlocked; any other value, including
        // the default 0, opens the unlock panel.
        int isJiesuo = PlayerPrefs.GetInt("zhangjieLock" + zhangjie.ToString(), 0);
        if (isJiesuo == 1)
        {
            return;
        }
        Debug.Log("本章没有解锁 " + zhangjie);
        SingletonMono<UIRoot>.Instance.selectPanel._章节解锁.gameObject.SetActive(true);
        // Shows the chapter's ad progress as a count out of 3, e.g. 2/3.
        SingletonMono<UIRoot>.Instance.selectPanel._lockPrograss.text = PlayerPrefs.GetInt( zhangjie + "_ADsTime", 0) + "/3";
    }
    public void ReturnMaxlevel()
    {
        // The start level is the saved maximum minus 15, wrapped into the chapter's 90 levels: max
        // 40 gives 25, max 10 gives -5 and then 85, and max 15 gives 0, which is turned into 1.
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
        CircleButtonMenu circleMenu = SingletonMono<UIRoot>.Instance.selectPanel._circleMenu;
        // Writes the start level into the selected menu item, or into UnityCallSDK's _myItem when
        // nothing is selected, then resets hisID and has the menu refresh its numbers from that
        // same item.
        if (circleMenu.SelectedItem != null)
        {
            circleMenu.SelectedItem.GetComponent<SelectLevelItem>()._currentLevel = startLevel;
        }
        else
        {
            UnityCallSDK.Instance._myItem._currentLevel = startLevel;
        }
        circleMenu.hisID = -1;
        if (circleMenu.SelectedItem != null)
        {
            circleMenu.UpdateNumByItem(circleMenu.SelectedItem.GetComponent<SelectLevelItem>());
        }
        else
        {
            circleMenu.UpdateNumByItem(UnityCallSDK.Instance._myItem);
        }

        // The jump targets the saved maximum itself, not the start level; the coroutine is started
        // on UnityCallSDK.Instance, so it belongs to that object rather than to this one.
        int maxLevel = PlayerPrefs.GetInt("max" + UnityCallSDK.Instance._zhangJie.ToString(), 1);
        UnityCallSDK.Instance.StartCoroutine(SingletonMono<UIRoot>.Instance.selectPanel._circleMenu.JumpToNum(maxLevel));
    }
    void Update()
    {
        if (mNeedMove)
        {
            // Within 0.001 of the target the value is snapped exactly and the glide ends;
            // otherwise SmoothDamp eases toward it over about SMOOTH_TIME, carrying the velocity
            // in mMoveSpeed between frames.
            if (Mathf.Abs(m_Scrollbar.value - mTargetValue) < 0.001f)
            {
                m_Scrollbar.value = mTargetValue;
                mNeedMove = false;
                return;
            }
            m_Scrollbar.value = Mathf.SmoothDamp(m_Scrollbar.value, mTargetValue, ref mMoveSpeed, SMOOTH_TIME);
        }
    }
}
