/*
 * Runs one puzzle level: it lays out the level UI, decides whether the player's pieces match the
 * target figure, animates hints, and records progress and best times when a level is cleared or
 * skipped. Awake adjusts the UI and schedules DelayStart, which pairs arrOpreate with arrTarget by
 * name. Start builds the target's outline vertices, and Check later builds the same outline from
 * the current pieces and compares the two by relative offsets. The hint methods snapshot piece
 * positions and queue the pieces still off target; Update moves them one at a time, and GuiweiFunc
 * later restores the snapshot. Progress is kept in PlayerPrefs under level-number keys, "lock"
 * keys and chapter keys in blocks of 90 levels, which CheckLevelIsOver reads to decide where
 * NextLevel goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//全体图形的验证 文件夹区分

public class VectoryCheck : MonoBehaviour
{
    /// <summary>
    /// Each hint frame in Update moves a piece by 15 * moveSpeed = 6 local units, whatever the
    /// frame time, so a piece 60 units from its target needs 10 moving frames.
    /// </summary>
    private float moveSpeed = 0.4f;

    //设置 初始化地点 和 目标点

    public Transform[] arrTarget; //需要放的目标地点 ！！！！！！！！！！！！！！！！！！  重要

    /// <summary>
    /// Slot i here must hold the same-named piece as arrTarget[i]. CheckOrder enforces that
    /// pairing, and the hint queue and ReturnBackPos rely on it.
    /// </summary>
    public Transform[] arrOpreate; //初始化的地点。。 ！！！验证图形相同 ！！！！   重要

    /// <summary>
    /// Outline vertices of the target figure. They are built once in Start, sorted by SortList_2,
    /// and compared against operateVertexList on every check.
    /// </summary>
    private List<Vector3> targetVertexList = new List<Vector3>();
    /// <summary>
    /// Rebuilt from scratch on each NewCheckIsVectory call from the pieces' current positions.
    /// </summary>
    private List<Vector3> operateVertexList = new List<Vector3>();

    /// <summary>
    /// Target pieces grouped by equal side type, width and height, filled by
    /// FindSameSideAndSameSize. Groups with a single member go to singleShapeList instead.
    /// </summary>
    private List<List<Transform>> sameShapeGroups = new List<List<Transform>>();
    private List<Transform> singleShapeList = new List<Transform>(); //存储所有图形类型 相同的图形集合

    private SideType[] _sideTypes = new SideType[]
    {
        SideType.LeftTop,
        SideType.LeftBotton,
        SideType.RightTop,
        SideType.RightBotton,
        SideType.Center,
        SideType.Center_Rotate45,
        SideType.Triangle_RotateTop,
        SideType.Triangle_RotateBotton,
        SideType.Triangle_RotateLeft,
        SideType.Triangle_RotateRight
    };
    /// <summary>
    /// Cached language entry. The id test means entry 4002 is read from the XML data only until it
    /// has been fetched once.
    /// </summary>
    private LanguageData victoryTimeLanguage = new LanguageData();

    /// <summary>
    /// Scratch slot for the swap in CheckOrder.
    /// </summary>
    private Transform _swapTransform;

    /// <summary>
    /// Set in Awake. GuiweiFunc and ReloadGame reach the live component through it.
    /// </summary>
    public static VectoryCheck instance;

    public RawImage limitImage;

    /// <summary>
    /// Copied from UnityCallSDK in DelayStart. While true, OnClickRemind gives a hint without
    /// opening the coin panel.
    /// </summary>
    [HideInInspector]
    public bool canFreeUseRemaind;

    private VectoryCheck()
    {
    }

    #region 开发模式设置

    private void Awake()
    {
        Debug.Log("修改圆盘 显隐");

        // Find returns null when TargetArea has no child named RawImage, hence the check.
        // TargetArea itself must exist, or GameObject.Find fails first.
        Transform targetRawImage = GameObject.Find("TargetArea").transform.Find("RawImage");
        if (targetRawImage != null)
            targetRawImage.GetComponent<RawImage>().raycastTarget = true;


        //修改UI界面的位置
        RectTransform reloadRect = GameObject.Find("Button_ReLoad").GetComponent<RectTransform>();
        // Pins the reload button to the top-right corner (anchor 1,1) and the back button to the
        // top-left (anchor 0,1), each 95 units square and inset by 90.
        reloadRect.sizeDelta = new Vector2(95, 95);
        reloadRect.anchorMax = new Vector2(1, 1);
        reloadRect.anchorMin = new Vector2(1, 1);
        reloadRect.anchoredPosition = new Vector2(-90, -90);

        RectTransform back2MainRect = GameObject.Find("Button_Back2Main").GetComponent<RectTransform>();
        back2MainRect.sizeDelta = new Vector2(95, 95);
        back2MainRect.anchorMax = new Vector2(0, 1);
        back2MainRect.anchorMin = new Vector2(0, 1);
        back2MainRect.anchoredPosition = new Vector2(90, -90);

        Transform remindButton = GameObject.Find("Button_Remind").transform;
        GameObject remindBadge = Instantiate(UIRoot.Instance._remaind_jiaobiao);
        remindBadge.transform.SetParent(remindButton);
        remindBadge.GetComponent<RectTransform>().anchoredPosition = new Vector2(-30, -45);

        // A height/width ratio below 1.38 is a wide screen for this layout, for example 2048 by
        // 1536 gives 1.33. In that case the play area shrinks to 0.8 and the target preview
        // shrinks to 0.3 and moves up. A 1080 by 1920 portrait screen gives 1.78 and keeps the
        // defaults.
        if ((float)Screen.height / Screen.width < 1.38f)
        {
            Debug.Log("屏幕缩放异常");
            GameObject operationArea = GameObject.Find("OperationArea");
            operationArea.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

            RectTransform targetRect = GameObject.Find("TargetArea").GetComponent<RectTransform>();
            targetRect.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            targetRect.anchoredPosition = new Vector2(0, 540);
        }


        GameObject audioObj = GameObject.FindGameObjectWithTag("Audio");
        audioObj.transform.position = Camera.main.transform.position;

        UIRoot.Instance.selectPanel.gameObject.SetActive(false);
        instance = this;
        // A blank price marks the remove-ads offer as already shown, so it never opens. Otherwise
        // the offer opens once, and only when the stored InsertNum count is exactly 3.
        if (string.IsNullOrEmpty(UnityCallSDK.Instance.ADs_price.Trim()))
        {
            UnityCallSDK.Instance.hasShowRemove = true;
        }
        else if (PlayerPrefs.GetInt("InsertNum", 0) == 3 && !UnityCallSDK.Instance.hasShowRemove)
        {
            UnityCallSDK.Instance.hasShowRemove = true;
            UIRoot.Instance.removeAD_UI.SetActive(true);
            UIRoot.Instance.moneyNum.text = UnityCallSDK.Instance.ADs_price;
        }


        // DelayStart runs 0.2 s later, by which time Start has already built targetVertexList.
        Invoke("DelayStart", 0.2f);
    }

    private void DelayStart()
    {
        // Must run before anything pairs arrOpreate[i] with arrTarget[i].
        CheckOrder();

        //找到所有 side 相同的 id 集合       Start中初始化判定条件
        FindSameSideAndSameSize(); //归类 --只适用于操作中的这些数据

        // The SDK flag is consumed here, so a free hint applies to this level load only.
        // ReloadGame writes the saved value back so that a restart keeps it.
        canFreeUseRemaind = UnityCallSDK.Instance.CanUseRemaind;
        UnityCallSDK.Instance.CanUseRemaind = false;

        UnityCallSDK.Instance.OpenBanner();
        OpenFreeCoin();

        // Sends a progress event tagged "7" with the level number; hints send "8" and finishing
        // sends "9" on the same channel.
        UnityCallSDK.UnitySendMessage("7", GameController.Instance.currentLevel.ToString(), "game_progress");
    }

    private void CheckOrder()
    {
        // When a slot's names differ, the later slots are scanned and the one carrying
        // arrTarget[i]'s name is swapped into i. Example: targets A,B,C and pieces C,A,B. At i=0,
        // A is found at j=1, giving A,C,B. At i=1, B is found at j=2, giving A,B,C. This assumes
        // each target name appears in arrOpreate.
        for (int i = 0; i < arrTarget.Length; i++)
        {
            //判断 开始数据集合 和 完成数据集合 保持相同顺序

            if (arrTarget[i].name != arrOpreate[i].name)
            {
                for (int j = i; j < arrTarget.Length; j++)
                {
                    if (arrTarget[i].name == arrOpreate[j].name)
                    {
                        _swapTransform = arrOpreate[i];
                        arrOpreate[i] = arrOpreate[j];
                        arrOpreate[j] = _swapTransform;
                    }
                }
            }
        }
    }

    private void Start()
    {
        // Only TiaoGuoFunc clears this. While it is true, RememberData stores best times and shows
        // the finish time.
        IsSave = true;

        Debug.Log("保存开启+++++++++++++++++++++++++");

        // The loaded SuiLie prefab is parented beside this object and handed to UIRoot.
        GameObject suiLie = Instantiate(Resources.Load("SuiLie")) as GameObject;
        suiLie.transform.parent = transform.parent;
        UIRoot.Instance.SuiLie = suiLie;

        // Builds the outline by toggling vertices: a vertex within 9 units of one already listed
        // removes that one, otherwise it is added. Two squares sharing an edge give 8 vertices.
        // The two shared corners each appear twice and cancel, leaving the 4 outer corners.
        for (int i = 0; i < arrTarget.Length; i++)
        {
            List<Vector3> squareVertexList = arrTarget[i].GetComponent<UIDragCommon>().GetPlaneVertexList();
            for (int j = 0; j < squareVertexList.Count; j++)
            {
                // Find returns a zero vector when nothing is near, so Exists decides the branch,
                // and matchedVertex is removed only when a real match exists.
                Vector3 matchedVertex = targetVertexList.Find(p => Vector3.Distance(p, squareVertexList[j]) < 9);

                if (targetVertexList.Exists(p => Vector3.Distance(p, squareVertexList[j]) < 9))
                {
                    Debug.Log("删除了一个顶点");
                    targetVertexList.Remove(matchedVertex);
                }
                else
                {
                    targetVertexList.Add(squareVertexList[j]);
                }
            }
        }

        if (UIRoot.Instance._levelTime != null)
        {
            UIRoot.Instance._levelTime.SetActive(true);
        }

        UnityCallSDK.Instance.StartJishi();
        
        // The coroutine's first step, including the sort, runs synchronously up to its yield.
        StartCoroutine(startSort());
        
        
    }

    #endregion


    private void OnDestroy()
    {
        // UIRoot.Instance is tested because it may already be gone when this object is destroyed.
        if (UIRoot.Instance != null && UIRoot.Instance._levelTime != null)
        {
            UIRoot.Instance._levelTime.SetActive(false);
        }
    }


    //胜利判断

    private IEnumerator startSort()
    {
        // The target outline is sorted the same way as the live outline, so NewCheckIsVectory can
        // pair their vertices by index.
        targetVertexList = SortList_2(targetVertexList);

        yield return 0;
    }

    private void FindSameSideAndSameSize()
    {
        List<Transform> groupList = new List<Transform>(arrTarget);
        // The loop ends because each pass removes at least groupList[0]: findList always contains
        // that piece, since it matches itself.
        while (groupList.Count > 0)
        {
            UIDragCommon temp = groupList[0].GetComponent<UIDragCommon>();
            List<Transform> findList = groupList.FindAll(p => p.GetComponent<UIDragCommon>()._sideType == temp._sideType
                                                              && p.GetComponent<UIDragCommon>().width == temp.width &&
                                                              p.GetComponent<UIDragCommon>().height == temp.height);
            // Two or more pieces with the same side type, width and height form a group; a lone
            // piece goes to singleShapeList.
            if (findList.Count > 1)
            {
                findList.OrderBy(p => Vector3.Distance(p.localPosition, findList[0].localPosition)); //排序
                sameShapeGroups.Add(findList);
                for (int i = 0; i < findList.Count; i++)
                {
                    Debug.Log(findList[i].name + "  : " + findList[i].position);
                    groupList.Remove(findList[i]);
                }
            }
            else
            {
                singleShapeList.Add(groupList[0]);
                groupList.Remove(groupList[0]);
            }
        }
    }

    //判定操作列表是否符合要求
    private bool CheckisVectory()
    {
        //如果是每种类型的图形都只有一个 ，只需要检测 他们之间的位移

        if (sameShapeGroups.Count == 0)
        {
            Debug.Log("没有相同形状的");
            for (int i = 1; i < arrOpreate.Length; i++)
            {
                Vector3 operateVector3 = arrOpreate[i].localPosition - arrOpreate[0].localPosition;
                Vector3 targetVector3 = arrTarget[i].localPosition - arrTarget[0].localPosition;
                if (Vector3.Distance(operateVector3, targetVector3) > 0.2f)
                {
                    return false;
                }
            }
        }
        else
        {
            Debug.Log("需要判断相同形状位置");

            //获取 上正方形 上平面 ，下正方形 下平面
            List<Transform> tempAll = new List<Transform>(arrOpreate);

            #region 相同形状组

            bool zOrder = false;
            for (int i = 0; i < sameShapeGroups.Count; i++)
            {
                sameShapeGroups[i].OrderBy(p => Vector3.Distance(p.localPosition, Vector3.up * 1000));
                UIDragCommon temp = sameShapeGroups[i][0].GetComponent<UIDragCommon>();
                List<Transform> checkList = tempAll.FindAll(p =>
                                                                p.GetComponent<UIDragCommon>()._sideType ==
                                                                temp._sideType
                                                                && p.GetComponent<UIDragCommon>().width ==
                                                                temp.width && p.GetComponent<UIDragCommon>().height ==
                                                                temp.height);
                checkList.OrderBy(p => Vector3.Distance(p.localPosition, Vector3.up * 1000));
                Transform zeroTran = checkList[0];
                for (int j = 1; j < sameShapeGroups[i].Count; j++)
                {
                    Vector3 targetVector3 = sameShapeGroups[i][j].localPosition - sameShapeGroups[i][0].localPosition;
                    Vector3 operateVector3 = checkList[j].localPosition - zeroTran.localPosition;
                    Debug.Log(targetVector3 + "  = =  " + operateVector3 + " == " + -1 * operateVector3);
                    if (Vector3.Distance(targetVector3, operateVector3) < 0.2f)
                    {
                        zOrder = false;
                    }
                    else if (Vector3.Distance(targetVector3, -1 * operateVector3) < 0.2f)
                    {
                        zOrder = true;
                    }
                    else
                    {
                        Debug.Log("检测 失败2");
                        return false;
                    }
                }

                for (int m = 0; m < checkList.Count; m++)
                {
                    Debug.Log(checkList[m].name);
                    tempAll.Remove(checkList[m]);
                }
            }

            Debug.Log("已经全部 检测通过");

            if (tempAll.Count > 0)
            {
                Debug.Log("开始检测 不重复单元");
                singleShapeList.OrderBy(p => Vector3.Distance(p.localPosition, Vector3.up * 1000));
                Transform samePlaneTemp = singleShapeList[0]; //如果相同的不止一个 ，需要判断他们之间的交叉

                #region 第一条

                tempAll.OrderBy(p => Vector3.Distance(p.localPosition, Vector3.up * 1000));
                List<Transform> controlTran = new List<Transform>(arrOpreate);
                UIDragCommon firstSameDrag = sameShapeGroups[0][0].GetComponent<UIDragCommon>();
                List<Transform> checkPlane = controlTran.FindAll(p => p.GetComponent<UIDragCommon>()._sideType == firstSameDrag._sideType
                                                                      && p.GetComponent<UIDragCommon>().width == firstSameDrag.width && p.GetComponent<UIDragCommon>().height == firstSameDrag.height);
                checkPlane.OrderBy(p => Vector3.Distance(p.localPosition, Vector3.up * 1000));
                Transform findPlane = tempAll[0];
                Transform samePlane;
                if (!zOrder)
                {
                    samePlane = checkPlane[0];
                }
                else
                {
                    samePlane = checkPlane[1];
                }

                if (Vector3.Distance(
                    samePlaneTemp.localPosition - firstSameDrag.transform.localPosition,
                    findPlane.localPosition - samePlane.localPosition) < 0.2f)
                {
                }
                else
                {
                    Debug.Log("检测 失败3");
                    return false;
                }

                #endregion

                if (tempAll.Count > 1)
                {
                    tempAll.OrderBy(p => Vector3.Distance(p.localPosition, findPlane.localPosition));
                    singleShapeList.OrderBy(p => Vector3.Distance(p.localPosition, samePlaneTemp.localPosition));

                    Debug.Log(tempAll.Count + "  ---  " + singleShapeList.Count);
                    for (int i = 1; i < tempAll.Count; i++)
                    {
                        if (Vector3.Distance(
                            tempAll[i].localPosition - tempAll[0].localPosition,
                            singleShapeList[i].localPosition - singleShapeList[0].localPosition) > 0.2f)
                        {
                            Debug.Log("检测 失败4");
                            return false;
                        }
                    }
                }
            }

            #endregion
        }

        return true;
    }

    //新的检测方式，只检测 顶点位置的坐标 不检测类型
    private bool NewCheckIsVectory()
    {
        // Clearing first keeps vertices from an earlier check out of this one.
        operateVertexList.Clear();
        // Uses the same toggling as Start, so the list holds the current pieces' exposed corners.
        // Pieces pulled apart stop their shared corners from cancelling, which adds vertices.
        for (int i = 0; i < arrOpreate.Length; i++)
        {
            List<Vector3> squareVertexList = arrOpreate[i].GetComponent<UIDragCommon>().GetPlaneVertexList();
            for (int j = 0; j < squareVertexList.Count; j++)
            {
                Vector3 matchedVertex = operateVertexList.Find(p => Vector3.Distance(p, squareVertexList[j]) < 9.0f);
                if (operateVertexList.Exists(p => Vector3.Distance(p, squareVertexList[j]) < 9.0f))
                {
                    operateVertexList.Remove(matchedVertex);
                }
                else
                {
                    operateVertexList.Add(squareVertexList[j]);
                }
            }
        }

        // Sorted like targetVertexList so that equal figures line up index by index.
        operateVertexList = SortList_2(operateVertexList);
        // A different count means a different outline, for example a gap between two pieces leaves
        // uncancelled corners.
        if (operateVertexList.Count != targetVertexList.Count)
        {
            return false;
        }

        // Offsets from the first vertex make the test independent of where the figure is built;
        // each offset may differ from the target's by up to 20 units. Example: target
        // (0,0),(100,0) and live (300,50),(400,52) give offsets (100,0) and (100,2), which differ
        // by 2 and pass.
        for (int i = 1; i < operateVertexList.Count; i++)
        {
            if (Vector3.Distance(operateVertexList[i] - operateVertexList[0], targetVertexList[i] - targetVertexList[0]) > 20.0f)
            {
                return false;
            }
        }

        return true;
    }

    #region 检测完成关卡

    public bool Check()
    {
        // On a match, the level is recorded, the victory panel opens, 10 coins are added to the
        // stored Game_Coins total, and a "9" progress event is sent with the total time.
        if (NewCheckIsVectory())
        {
            RememberData();
            UIRoot.Instance.vectoryObj.SetActive(true);
            PlayerPrefs.SetInt("Game_Coins", (PlayerPrefs.GetInt("Game_Coins", 0) + 10));
            UnityCallSDK.UnitySendMessage("9", GameController.Instance.currentLevel.ToString(), "game_progress", UnityCallSDK.Instance.totalTime.ToString());
            int rightTime = UnityCallSDK.Instance.totalTime;

            if (victoryTimeLanguage.id != 4002)
            {
                UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, 4002, ref victoryTimeLanguage);
            }

            if (UnityCallSDK.Instance.isEnglish)
            {
                // totalTime is split into zero-padded minutes and seconds: 125 gives "02:05" and
                // 3600 gives "60:00".
                UIRoot.Instance.vectoryTime.text = victoryTimeLanguage.english + "：" + (rightTime / 60).ToString().PadLeft(2, '0') + ":" + (rightTime % 60).ToString().PadLeft(2, '0');
            }
            else
            {
                UIRoot.Instance.vectoryTime.text = victoryTimeLanguage.china + "：" + (rightTime / 60).ToString().PadLeft(2, '0') + ":" + (rightTime % 60).ToString().PadLeft(2, '0');
            }


            return true;
        }
        else
        {
            return false;
        }
    }

    #endregion

    #region 关闭

    public void CloseVectory()
    {
        UIRoot.Instance.vectoryObj.SetActive(false);
    }

    #endregion


    #region 提示

    public void OnClickRemind() //免费即可使用
    {
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();
        // The free path goes straight to the hint. Otherwise the coin panel opens showing the
        // stored coin count.
        if (canFreeUseRemaind)
        {
            RemindSuccess();
        }
        else
        {
            //弹出  3金币
            UIRoot.Instance.UI_Remaind.SetActive(true);
            UIRoot.Instance.remain_ShowCoin.text = PlayerPrefs.GetInt("Game_Coins", 0).ToString();
        }
    }

    public void OnClickRemindNew() //广告后即可使用
    {
        string[] mStr = UnityCallSDK.U3dCallSDKReturnString(ADsID.InsertAD_03);

        // The ad plays only when the SDK's first returned field is "1" or "3", with RemindSuccess
        // as its completion callback. Any other value opens the fallback panel.
        if (mStr[0] == "1" || mStr[0] == "3")
        {
            UnityCallSDK.Instance.InsertAD_03(RemindSuccess);
        }
        else
        {
            UIRoot.Instance._getADsDefault.SetActive(true);
        }
    }

    public void RemindSuccess()
    {
        Debug.Log("提示成功");

        UnityCallSDK.UnitySendMessage("8", GameController.Instance.currentLevel.ToString(), "game_progress");
        
        // The snapshot and queues are rebuilt so a new hint never reuses pieces from an earlier
        // one.
        beforeRemind.Clear();
        int j = 0;
        needMove.Clear();
        targetMove.Clear();

        // Every piece's position goes into beforeRemind in arrOpreate order, which ReturnBackPos
        // relies on. Only pieces not exactly on their target (distance above 0) are queued, under
        // keys 0,1,2,... so Update can fetch them by _remainCount.
        for (int i = 0; i < arrOpreate.Length; i++)
        {
            beforeRemind.Add(arrOpreate[i].localPosition);
            if (Vector3.Distance(arrOpreate[i].localPosition, arrTarget[i].localPosition) > 0)
            {
                needMove.Add(j, arrOpreate[i]);
                targetMove.Add(j, arrTarget[i]);
                j++;
            }
        }

        Debug.Log(needMove.Count);
        // Update begins animating on its next frame.
        startRemind = true;
    }

    public void Remind_UseCoin()
    {
        // Same snapshot and queueing as RemindSuccess, but without the "8" progress event.
        Debug.Log("提示成功");
        beforeRemind.Clear();
        int j = 0;
        needMove.Clear();
        targetMove.Clear();

        for (int i = 0; i < arrOpreate.Length; i++)
        {
            beforeRemind.Add(arrOpreate[i].localPosition);
            if (Vector3.Distance(arrOpreate[i].localPosition, arrTarget[i].localPosition) > 0)
            {
                needMove.Add(j, arrOpreate[i]);
                targetMove.Add(j, arrTarget[i]);
                j++;
            }
        }

        Debug.Log(needMove.Count);
        startRemind = true;
    }

    /// <summary>
    /// True while Update is moving queued pieces.
    /// </summary>
    private bool startRemind;

    /// <summary>
    /// Piece being animated and its target.
    /// </summary>
    private Transform currentMove;
    private Transform currentTarget;
    /// <summary>
    /// Key of the queued piece being animated; reset to 0 when the queue is finished.
    /// </summary>
    private int _remainCount = 0;

    private List<Vector3> beforeRemind = new List<Vector3>();
    private Dictionary<int, Transform> needMove = new Dictionary<int, Transform>();
    private Dictionary<int, Transform> targetMove = new Dictionary<int, Transform>();
    /// <summary>
    /// True means the next frame fetches the next queued pair instead of moving a piece.
    /// </summary>
    private bool isNear = true;

    private void Update()
    {
        if (startRemind)
        {
            // Pieces move one after another. A frame that fetches a pair moves nothing, and later
            // frames step that piece until it lands.
            if (_remainCount < needMove.Count)
            {
                if (isNear)
                {
                    currentMove = needMove[_remainCount];
                    currentTarget = targetMove[_remainCount];
                    isNear = false;
                }
                else
                {
                    currentMove.localPosition = Vector3.MoveTowards(currentMove.localPosition, currentTarget.localPosition, 15f * moveSpeed);
                    // MoveTowards lands exactly on the target once the piece is within one step,
                    // so the distance does reach 0; the assignment below pins it there either way.
                    if (Vector3.Distance(currentMove.localPosition, currentTarget.localPosition) <= 0f)
                    {
                        currentMove.localPosition = currentTarget.localPosition;
                        _remainCount++;
                        isNear = true;
                    }
                    else
                    {
                        isNear = false;
                    }
                }
            }
            else
            {
                // With the queue exhausted, the state resets for the next hint, the follow-up
                // panel opens, and the level timer pauses until GuiweiFunc resumes it.
                Debug.Log("停止提示");
                startRemind = false;
                isNear = true;
                _remainCount = 0;

                UIRoot.Instance.changshiUI.SetActive(true);
                UnityCallSDK.Instance.PauseJishi();
                Debug.Log("提示完成后归位");
            }
        }
    }

    //继续游戏
    public void GuiweiFunc()
    {
        // After 0.5 s, ReturnBackPos puts every piece back where it was before the hint, so the
        // hint only shows the answer. The timer resumes at once.
        instance.Invoke("ReturnBackPos", 0.5f);
        UnityCallSDK.Instance.ContinueJishi();
    }

    //跳过此关
    public void TiaoGuoFunc()
    {
        // With IsSave false, RememberData neither stores a best time nor shows the finish time. It
        // still unlocks the next level and updates chapter keys, and the 10 coins are still paid.
        IsSave = false;

        Debug.Log("保存关闭----------------------");
        UIRoot.Instance.vectoryObj.SetActive(true);
        UnityCallSDK.UnitySendMessage("9", GameController.Instance.currentLevel.ToString(), "game_progress", UnityCallSDK.Instance.totalTime.ToString());

        RememberData();
        UIRoot.Instance.vectoryObj.SetActive(true);
        PlayerPrefs.SetInt("Game_Coins", (PlayerPrefs.GetInt("Game_Coins", 0) + 10));

        int rightTime = UnityCallSDK.Instance.totalTime;
        if (victoryTimeLanguage.id != 4002)
        {
            UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, 4002, ref victoryTimeLanguage);
        }

        if (UnityCallSDK.Instance.isEnglish)
        {
            UIRoot.Instance.vectoryTime.text = victoryTimeLanguage.english + "：" + (rightTime / 60).ToString().PadLeft(2, '0') + ":" + (rightTime % 60).ToString().PadLeft(2, '0');
        }
        else
        {
            UIRoot.Instance.vectoryTime.text = victoryTimeLanguage.china + "：" + (rightTime / 60).ToString().PadLeft(2, '0') + ":" + (rightTime % 60).ToString().PadLeft(2, '0');
        }
    }

    private void ReturnBackPos()
    {
        // Needs beforeRemind filled by a hint first, with one entry per arrOpreate slot in the
        // same order.
        for (int i = 0; i < arrOpreate.Length; i++)
        {
            arrOpreate[i].localPosition = beforeRemind[i];
        }
    }

    #endregion

    #region 重新开始


    public void ReloadGame()
    {
        Debug.Log("点击了重新开始");
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();
        GameController.Instance.LoadLevelScene(GameController.Instance.currentLevel);
        UIRoot.Instance.vectoryObj.SetActive(false);
        // Hands the unused free-hint flag back to the SDK, so DelayStart in the reloaded level
        // reads it again.
        UnityCallSDK.Instance.CanUseRemaind = instance.canFreeUseRemaind;

        // The interstitial is considered only when ads are open and not removed. It plays only
        // when the availability query's first field is "1" or "3".
        if (!UnityCallSDK.Instance.isADsOpen)
        {
            return;
        }

        if (UnityCallSDK.Instance.removeADs)
        {
            return;
        }


        string[] callBack = UnityCallSDK.U3dCallSDKReturnString(ADsID.InterstitialAD_Again);
        if (callBack[0] == "1" || callBack[0] == "3")
        {
            UnityCallSDK.U3dCallSDK(ADsID.InterstitialAD_Again);
        }
    }

    #endregion

    #region 下一关

    public void NextLevel()
    {
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayButtonVoice();

        // NewNextLevel runs as the callback of UIRoot.SoloClose rather than directly.
        UIRoot.Instance.SoloClose(NewNextLevel);
    }

    /// <summary>
    /// Result of CheckLevelIsOver: None continues to the next level, while Curr and Next go back to
    /// the level select.
    /// </summary>
    private enum IsOver
    {
        None,
        Curr,
        Next,
    }

    private void NewNextLevel()
    {
        int count_level = GameController.Instance.currentLevel;

        // Levels below 450 advance. From 450 on, currentLevel resets to 0 and the game goes home.
        if (count_level < 450f)
        {
            switch (CheckLevelIsOver())
            {
                // None loads the following level straight away.
                case IsOver.None:
                    GameController.Instance.currentLevel++;
                    UnityCallSDK.Instance._guanqian++;
                    GameController.Instance.LoadLevelScene(GameController.Instance.currentLevel);
                    UIRoot.Instance.vectoryObj.SetActive(false);
                    Debug.Log("继续下一关");

                    break;
                // Curr means this is the last level of its 90-level block while some level in the
                // block still lacks a stored time. The select screen reopens at position 1.
                case IsOver.Curr:
                    UnityCallSDK.Instance._guanqian = 1;
                    NewLoadBack();
                    Debug.Log("当前关卡第一关");

                    
                    break;
                // Next means every level in the block has a stored time, so the chapter counter
                // and the level both advance before the select screen opens.
                case IsOver.Next:
                    UnityCallSDK.Instance._zhangJie++;

                    GameController.Instance.currentLevel++;
                    UnityCallSDK.Instance._guanqian = 1;
                    NewLoadBack();

                    Debug.Log("下一关卡第一关");

                    break;
            }
        }
        else
        {
            GameController.Instance.currentLevel = 0;
            UIRoot.Instance.SoloOpen(BackHome);
        }
    }

    private void OpenFreeCoin()
    {
        // The SDK flag is cleared so the free-coin panel opens once. Setting timeScale to 0
        // freezes time-scaled updates while the panel is shown.
        if (UnityCallSDK.Instance.isOpenFreeCoin)
        {
            UnityCallSDK.Instance.isOpenFreeCoin = false;
            UIRoot.Instance.freeCoinUI.SetActive(true);
            Time.timeScale = 0;
        }
    }

    #endregion

    #region 关卡翻转和检测通过关卡

    /// <summary>
    /// Cached entry 1007, loaded on first use as in Check.
    /// </summary>
    private LanguageData languageData = new LanguageData();
    private string useLanguage = string.Empty;

    public void PassLevelBackReStoreData()
    {
        // RememberData runs first, so a new best time is already stored when bestTime is read
        // back.
        RememberData();
        int bestTime = PlayerPrefs.GetInt(GameController.Instance.currentLevel.ToString(), 0);

        if (languageData.id != 1007)
        {
            UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, 1007, ref languageData);
        }

        useLanguage = UnityCallSDK.Instance.isEnglish ? languageData.english : languageData.china;

        // A stored time of 0, or no stored time, shows "--:--".
        if (bestTime > 0)
        {
            UIRoot.Instance.selectTimeLevel.text = useLanguage + "：" + (bestTime / 60).ToString().PadLeft(2, '0') + ":" + (bestTime % 60).ToString().PadLeft(2, '0');
        }
        else
        {
            UIRoot.Instance.selectTimeLevel.text = useLanguage + "：--:--";
        }
    }

    public bool IsSave = true;

    private void RememberData()
    {
        int currLevel = GameController.Instance.currentLevel;
        // Pausing first keeps totalTime fixed while it is stored and displayed.
        UnityCallSDK.Instance.PauseJishi();

        Debug.Log("保存状态----------------------" + IsSave);

        UIRoot.Instance.vectoryTime.gameObject.SetActive(IsSave);

        // The 10000 default makes the first clear of a level count as a best time whenever
        // totalTime is below it.
        int levelTimeData = PlayerPrefs.GetInt(GameController.Instance.currentLevel.ToString(), 10000);

        //只保留最佳
        if (IsSave && levelTimeData > UnityCallSDK.Instance.totalTime)
        {
            PlayerPrefs.SetInt(GameController.Instance.currentLevel.ToString(), UnityCallSDK.Instance.totalTime);
        }

        // Unlocks the following level: clearing 12 sets "lock13".
        PlayerPrefs.SetInt("lock" + (GameController.Instance.currentLevel + 1), 1);

        //玩家 进度达到这一关 解锁这一章节
        int tempCurr = GameController.Instance.currentLevel;
        // Levels come in blocks of 90. Level 95 sets "zhangjieLock2", and level 90 also sets
        // "zhangjieLock2", since 90/90+1 = 2.
        string chapterLockKey = "zhangjieLock" + ((tempCurr / 90) + 1);

        PlayerPrefs.SetInt(chapterLockKey, 1);

        // Each block keeps its highest cleared offset in "max1" to "max5". Level 200 takes the
        // branch above 180 and raises "max3" to 20 if it was lower. Level 90 takes the last branch
        // and writes 90 to "max1".
        if (tempCurr > 360)
        {
            int tempRecord = PlayerPrefs.GetInt("max5", 0);
            if (tempRecord < tempCurr - 360)
            {
                PlayerPrefs.SetInt("max5", tempCurr - 360);
            }

            PlayerPrefs.SetInt("zhangjieLock5", 1);
        }
        else if (tempCurr > 270)
        {
            int tempRecord = PlayerPrefs.GetInt("max4", 0);
            if (tempRecord < tempCurr - 270)
            {
                PlayerPrefs.SetInt("max4", tempCurr - 270);
            }

            PlayerPrefs.SetInt("zhangjieLock4", 1);
        }
        else if (tempCurr > 180)
        {
            int tempRecord = PlayerPrefs.GetInt("max3", 0);
            if (tempRecord < tempCurr - 180)
            {
                PlayerPrefs.SetInt("max3", tempCurr - 180);
            }

            PlayerPrefs.SetInt("zhangjieLock3", 1);
        }
        else if (tempCurr > 90)
        {
            int tempRecord = PlayerPrefs.GetInt("max2", 0);
            if (tempRecord < tempCurr - 90)
            {
                PlayerPrefs.SetInt("max2", tempCurr - 90);
            }

            PlayerPrefs.SetInt("zhangjieLock2", 1);
            Debug.Log("保存了第二章节的数据 " + tempCurr + "  " + UnityCallSDK.Instance._myItem._currentLevel);
        }
        else
        {
            int tempRecord = PlayerPrefs.GetInt("max1", 0);
            if (tempRecord < tempCurr)
            {
                PlayerPrefs.SetInt("max1", tempCurr);
            }

            Debug.Log("保存了第一章节的数据 " + tempCurr + "  " + UnityCallSDK.Instance._myItem._currentLevel);
        }
    }


    private IsOver CheckLevelIsOver()
    {
        int tempLevel = GameController.Instance.currentLevel;

        int limit_number = 0;
        // limit_number becomes the smallest multiple of 90 not below the level: 95 gives 180, and
        // 90 gives 90.
        while (tempLevel > limit_number)
        {
            limit_number += 90; //每个章节的最大值
        }

        IsOver outTypeLv = IsOver.None;

        int count_timeNew;

        bool canNext = true;
        // Scans keys limit_number-89 to limit_number, for example 91 to 180. The first key without
        // a positive stored time stops the scan. A skipped level stays unset unless an earlier
        // clear stored a time for it.
        for (int i = limit_number - 89; i <= limit_number; i++) //向后找一个章节 所有是否大于
        {
            count_timeNew = PlayerPrefs.GetInt(i.ToString(), 0); //大于为是 ，

            if (count_timeNew <= 0)
            {
                canNext = false;
                break;
            }
        }

        if (canNext)
        {
            outTypeLv = IsOver.Next;
        }
        else
        {
            // With gaps left in the block, only the block's last level returns Curr; any other
            // level returns None.
            outTypeLv = tempLevel == limit_number ? IsOver.Curr : IsOver.None;
        }

        return outTypeLv;
    }

    #endregion

    //返回主页

    #region 返回页面

    public void LoadBack()
    {
        GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayBackVoice();
        // NewLoadBack runs as SoloClose's callback.
        UIRoot.Instance.SoloClose(NewLoadBack);
    }

    void BackHome()
    {
        // Loads scene 0 and shows the main panel with the select panel hidden, whereas NewLoadBack
        // shows the select panel.
        SceneManager.LoadScene(0);

        UIRoot.Instance.loading.SetActive(true);

        UIRoot.Instance.selectPanel.gameObject.SetActive(false);
        UIRoot.Instance.vectoryObj.SetActive(false);
        UIRoot.Instance.mainPanel.gameObject.SetActive(true);
        LoadingSuccess();
        UIRoot.Instance.SoloOpen(null);
    }
    
    private void NewLoadBack()
    {
        //根据当前玩家游戏进度打开合适的 要打开的一级界面
        SceneManager.LoadScene(0);

        UIRoot.Instance.loading.SetActive(true);

        UIRoot.Instance.selectPanel.gameObject.SetActive(true);
        UIRoot.Instance.vectoryObj.SetActive(false);


        LoadingSuccess();
        UIRoot.Instance.SoloOpen(null);

        // _guanqian is set by NewNextLevel before this runs, for example to 1 for the Curr and
        // Next cases.
        int count_level = UnityCallSDK.Instance._guanqian;

        // The jump coroutine runs on UnityCallSDK.Instance rather than on this component, so it is
        // not tied to this level object.
        UnityCallSDK.Instance.StartCoroutine(UIRoot.Instance.selectPanel._circleMenu.JumpToNum(count_level));
    }

    #endregion

    private void LoadingSuccess()
    {
        UIRoot.Instance.loading.SetActive(false);
    }

    public List<Vector3> SortList(List<Vector3> _source)
    {
        // Selection sort by ascending x+y that swaps in place and returns the same list.
        if (_source.Count == 0)
        {
            return _source;
        }

        for (int i = 0; i < _source.Count; i++)
        {
            int index = i;
            for (int j = i + 1; j < _source.Count; j++)
            {
                // A strictly smaller sum wins. Otherwise, a sum within 0.5 of the current pick
                // wins only with a larger x, so near-ties put the larger x first.
                if (_source[j].x + _source[j].y < _source[index].x + _source[index].y)
                {
                    index = j;
                }
                else if (Mathf.Abs((_source[index].x + _source[index].y) - (_source[j].x + _source[j].y)) <= 0.5f)
                {
                    Debug.Log("存在xy 和 是相同的");
                    if (_source[j].x > _source[index].x)
                    {
                        index = j;
                    }
                }
            }

            if (index != i)
            {
                Debug.Log("替换了");
                Vector3 temp = _source[index];
                _source[index] = _source[i];
                _source[i] = temp;
            }
        }

        return _source;
    }

    public List<Vector3> SortList_2(List<Vector3> _source)
    {
        if (_source.Count == 0)
        {
            return _source;
        }

        // Insertion-style sort into a new list; the source list is left unchanged.
        List<Vector3> newList = new List<Vector3>();

        for (int i = 0; i < _source.Count; i++)
        {
            Vector3 temp = _source[i];
            if (i == 0)
            {
                newList.Add(temp);
            }
            else
            {
                // Each new vertex walks the sorted list. It swaps into any slot whose x+y is
                // within 5 of its own and has a larger x, or whose x+y is larger by more than
                // that. It then carries the displaced vertex onward, and whatever remains is
                // appended.
                for (int j = 0; j < newList.Count; j++)
                {
                    // Example: (10,0) then (0,0). The sums differ by 10 and 0 is smaller, so (0,0)
                    // takes slot 0 and (10,0) is appended. With (3,0) then (1,2), both sums are 3
                    // and 1 < 3, so the order becomes (1,2),(3,0).
                    if (Mathf.Abs((temp.x + temp.y) - (newList[j].x + newList[j].y)) <= 5.0f)
                    {
                        if (temp.x < newList[j].x)
                        {
                            Vector3 newtemp = newList[j];
                            newList[j] = temp;
                            temp = newtemp;
                        }
                    }
                    else if (temp.x + temp.y < newList[j].x + newList[j].y)
                    {
                        Vector3 newtemp = newList[j];
                        newList[j] = temp;
                        temp = newtemp;
                    }
                }

                newList.Add(temp);
            }
        }

        return newList;
    }
}
