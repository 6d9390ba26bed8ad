/*
 * Lays out the level-selection wheel. Each child carrying SelectLevelItem sits on a circle of
 * radius 720, 15 degrees from its neighbours, and positions are recomputed every frame from one
 * rotation angle, so items wrap around the ring. UpdateNumByItem makes a given item the selection,
 * renumbers the others relative to it within 1..90, and refreshes the progress text, lock image
 * and difficulty. The JumpToNum coroutine turns the wheel half a step per frame until a target
 * level is on top; starting a newer jump ends any older one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选关圆盘：子物体 SelectLevelItem 排在半径 720 的圆上，最上面的为选中关卡
/// </summary>
public class CircleButtonMenu : MonoBehaviour
{
    public GameObject SelectedItem;
    [Header("章节进度")]
    public Text currentText;
    [Header("上次显示的关卡 -1/0 强制刷新")]
    public int hisID = -1;

    private const float radius = 720f;
    private const float step = 15f;//相邻关卡的角度
    private List<SelectLevelItem> items = new List<SelectLevelItem>();
    private float angle;//圆盘转过的角度
    private int jumpID;

    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            SelectLevelItem item = transform.GetChild(i).GetComponent<SelectLevelItem>();
            if (item != null)
                items.Add(item);
        }
        // Picks the middle child as the first selection, so Awake needs at least one
        // SelectLevelItem child; with seven items this is index 3.
        SelectedItem = items[items.Count / 2].gameObject;
        PlaceItems();
    }

    void Update()
    {
        PlaceItems();
    }

    //按角度摆放，弯曲和缩放由 SelectLevelItem 自己处理
    void PlaceItems()
    {
        for (int i = 0; i < items.Count; i++)
        {
            float rad = ItemAngle(i) * Mathf.PI / 180f;
            RectTransform rect = items[i].GetComponent<RectTransform>();
            // Sine for x and cosine for y put angle 0 straight up at (0, 720), with positive
            // angles to the right.
            rect.anchoredPosition = new Vector2(radius * Mathf.Sin(rad), radius * Mathf.Cos(rad));
            rect.localScale = Vector3.one;
        }
    }

    float ItemAngle(int i)
    {
        // Wraps each item's angle into [-span/2, span/2). With 7 items the span is 105: at angle
        // 0, item 3 gives 52.5 mod 105 - 52.5 = 0 (the top), and item 0 gives -45.
        float span = step * items.Count;
        float shifted = (i - items.Count / 2) * step + angle + span / 2;
        return ((shifted % span) + span) % span - span / 2;
    }

    int TopIndex()
    {
        int top = 0;
        for (int i = 1; i < items.Count; i++)
        {
            if (Mathf.Abs(ItemAngle(i)) < Mathf.Abs(ItemAngle(top)))
                top = i;
        }
        return top;
    }

    static int Wrap(int level)
    {
        // Maps any integer onto 1..90, e.g. 91 becomes 1, 0 becomes 90 and -1 becomes 89.
        return ((level - 1) % 90 + 90) % 90 + 1;
    }

    public void UpdateNumByItem(SelectLevelItem item)
    {
        int zhangjie = UnityCallSDK.Instance._zhangJie;
        currentText.text = PlayerPrefs.GetInt("max" + zhangjie, 0) + "/90";
        // Setting hisID to -1 or 0 makes this check fail, which forces a refresh.
        if (item.gameObject == SelectedItem && item._currentLevel == hisID)
            return;
        SelectedItem = item.gameObject;
        hisID = Wrap(item._currentLevel);
        float selAngle = ItemAngle(items.IndexOf(item));
        for (int i = 0; i < items.Count; i++)
        {
            // Numbers every item by its whole-step offset from the selection, e.g. with 90
            // selected, the item 15 degrees further round gets Wrap(91) = 1.
            items[i]._currentLevel = Wrap(hisID + Mathf.RoundToInt((ItemAngle(i) - selAngle) / step));
        }

        //选中关卡的锁和难度
        LevelStateData data = new LevelStateData();
        UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.LevelState, hisID, ref data);
        // The key counts levels across chapters, e.g. chapter 2 level 5 reads "lock95"; a stored 0
        // or a missing key means locked.
        bool isLock = PlayerPrefs.GetInt("lock" + ((zhangjie - 1) * 90 + hisID), 0) == 0;
        SingletonMono<UIRoot>.Instance.selectPanel._lockImage.SetActive(isLock);
        SingletonMono<UIRoot>.Instance.suoluo.gameObject.SetActive(!isLock);
        SingletonMono<UIRoot>.Instance.SetNanduColor(data.state - 1);
    }

    //一格一格转动，直到 num 关在最上面
    public IEnumerator JumpToNum(int num)
    {
        int target = Wrap(num);
        // Each call takes a new id, so an earlier JumpToNum sees a mismatch and stops on its next
        // pass.
        int myJump = ++jumpID;
        while (myJump == jumpID && SelectedItem.GetComponent<SelectLevelItem>()._currentLevel != target)
        {
            // Goes the short way round the 90-level ring, e.g. from 88 to 2 the raw diff is -86,
            // which becomes +4.
            int diff = target - SelectedItem.GetComponent<SelectLevelItem>()._currentLevel;
            if (diff > 45) diff -= 90;
            if (diff < -45) diff += 90;
            // Two half-steps over two frames add up to one full step; after them the item now
            // nearest the top becomes the selection.
            for (int i = 0; i < 2; i++)
            {
                angle += diff > 0 ? -step / 2 : step / 2;
                yield return null;
            }
            UpdateNumByItem(items[TopIndex()]);
        }
    }
}
