/*
 * Lets a UI shape be dragged under the pointer, snapped to a 60-unit grid on release, and sent
 * back to where it was pressed if its outline lands outside the allowed area. A pointer press
 * stores the current local position and lifts the piece. Drag events then move it under the
 * pointer. At drag end it is snapped, its vertices are tested against a distance limit from
 * zeroPoint, VectoryCheck is asked for a win, and a matching sound plays. A failed test sets
 * startMove, and Update eases the piece back while fading VectoryCheck's limit image;
 * GetPlaneVertexList exposes the same outline to other code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 界面控件拖拽
/// </summary>
public class UIDragCommon : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler , IPointerDownHandler
{
    //拖动片是否须要精确跟踪拖动点:开启此选项UI，避免拖动边沿，不是自己想要的感觉；位置跳跃比较厉害。
    [HideInInspector]
    public bool m_isPrecision;//跟随选项

    /// <summary>
    /// Local position the piece returns to after a failed area test; set in Awake and again at each
    /// pointer press.
    /// </summary>
    private Vector3 hisPosition;
    /// <summary>
    /// World-space vector from the pointer's hit point to the pivot, added to every dragged
    /// position; zero when m_isPrecision is off.
    /// </summary>
    private Vector3 m_offset;   //偏移量
    private RectTransform m_rt;
    //更换图形相关
    [Header("设置拖动片的 位置偏移量")]
    public float xOffset;
    public float yOffset;

    /// <summary>
    /// Set when a snapped position fails the area test; while true, Update pulls the piece back,
    /// and it is cleared on arrival.
    /// </summary>
    private bool startMove;

    [Header("设置图形的长款")]
    public int width = 5;
    [Header("设置图形的长款")]
    public int height = 5;
    /// <summary>
    /// Selects which vertices make up the outline in MoveAreaLimit and GetPlaneVertexList, and
    /// which distance limit applies.
    /// </summary>
    public SideType _sideType = SideType.Center;
    /// <summary>
    /// Reference point for the area test: every checked vertex must lie within a fixed distance of
    /// it.
    /// </summary>
    private Vector3 zeroPoint=new Vector3(0f, -420f, 0f);
    /// <summary>
    /// Reused buffer returned by GetPlaneVertexList; each call clears and refills it, so a list
    /// returned earlier changes as well.
    /// </summary>
    private List<Vector3> _pointList=new List<Vector3>();
    private Vector3 tempVector3;
    private void Awake()
    {
        m_rt = GetComponent<RectTransform>();

        if (m_rt == null)
            m_rt = this.GetComponent<RectTransform>();
        // Only pixels with alpha of at least 0.5 receive pointer events, so transparent parts of
        // the sprite don't start drags; requires an Image on the same object.
        transform.GetComponent<Image>().alphaHitTestMinimumThreshold = 0.5f;
        hisPosition = this.transform.localPosition;

        // Snaps the starting position after 0.21 s; the string must match the method name. If this
        // first snap fails the area test, the return animation starts too.
        Invoke("DelayStart",0.21f);
    }

    void DelayStart() {
        CorrectPosition(m_rt);
    }

    #region IBeginDragHandler implementation
    //开始拖动
    public void OnBeginDrag(PointerEventData eventData)
    {
        // With precision on, the grab point stays under the pointer; without it the pivot jumps to
        // the pointer.
        if (m_isPrecision)//UI拖动选择 是否精确跟随
        {
            RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out m_offset);
            m_offset = transform.position - m_offset; //计算偏移量
        }
        else
        {
            m_offset = Vector3.zero;
        }

        // Applying the position here moves the piece at drag start, not only at the first drag
        // event.
        SetDraggedPosition(eventData);
    }
    #endregion

    #region IDragHandler implementation
    //拖动过程
    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }
    #endregion

    #region IEndDragHandler implementation
    //拖动结束
    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData,true);
    }
    #endregion

    //设置拖动位置
    private void SetDraggedPosition(PointerEventData eventData, bool isEndDrag=false)
    {
        Vector3 globalMousePos;

        // Moves only when the pointer ray hits the piece's plane; otherwise the piece keeps its
        // position for this event.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            m_rt.position = globalMousePos + m_offset;
        }
        if (isEndDrag)
        {
            bool isRightPos= CorrectPosition(m_rt);
            // Runs after snapping so the win test sees the final grid position. A win plays the
            // victory sound even if this piece failed the area test; a valid non-winning drop
            // plays the move sound, anything else the error sound.
            bool isVictory = VectoryCheck.instance.Check();
            if (isRightPos && !isVictory)
            {
                // Each sound call searches for the object tagged Audio, which must exist and carry
                // an AudioSourceManager.
                GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayMoveEndVoice();
            }  
            else if (isVictory)
            {
                GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayVectoryVoice();
            }
            else
            {
                GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSourceManager>().PlayErrorVoice();
            }

        }


    }

    //修正位置，为了吸附
    /// <summary>
    /// 修正位置
    /// </summary>
    /// <param name="_rt"></param>
    private bool CorrectPosition(RectTransform _rt)
    {
        Vector3 localPos = _rt.localPosition;

        float x = localPos.x;
        float y = localPos.y;
        float z = localPos.z;

        int gridX;

        // Odd and even widths use different rounding helpers for x, so their snapped x grids can
        // differ.
        if (width % 2 == 1)
        {
            gridX = Util.YFloat2Int((x - xOffset) / 60);
        }
        else {
            gridX = Util.Float2Int((x - xOffset) / 60);
        }

        // y always uses the same helper, whatever the height.
        int gridY = Util.YFloat2Int((y - yOffset) / 60);

        // Back to local units: if the helper yields 2 for x, x becomes 120 + xOffset.
        x = 60 * gridX + xOffset;
        y = 60 * gridY + yOffset;
        _rt.localPosition = new Vector3(x, y, z);

        //判断是否在区域内
        bool isRightPos = MoveAreaLimit();
        // A failed test makes the limit image fully opaque and starts the return; Update then
        // fades the image out again.
        if (isRightPos == false)   //如果不再合格位置里面，闪烁一下
        {
            Color clr = VectoryCheck.instance.limitImage.color;
            VectoryCheck.instance.limitImage.color = new Color(clr.r, clr.g, clr.b,1f);
            startMove = true;
        }

        return isRightPos;
    }

    //判断是否在区域内
    private bool MoveAreaLimit()
    {
        // Half-extents in cells; each vertex lies 60 * w or 60 * h units from the piece's centre.
        float w = width / 2f;
        float h = height / 2f;
        // Vertices a shape doesn't assign stay at zeroPoint, at distance 0, so they can never fail
        // the test.
        Vector3 p1 = new Vector3(0f, -420f, 0f);
        Vector3 p2 = new Vector3(0f, -420f, 0f);
        Vector3 p3 = new Vector3(0f, -420f, 0f);
        Vector3 p4 = new Vector3(0f, -420f, 0f);
        if (_sideType == SideType.Center_Rotate45)
        {
            p1 = m_rt.localPosition + new Vector3(0f, 60f * h, 0f);
            p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
            p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
            p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
        }
        else if (_sideType == SideType.Triangle_RotateTop)
        {
            p1 = m_rt.localPosition + new Vector3(0f, 60f * h, 0f);
            p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
            p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
        }
        else if (_sideType == SideType.Triangle_RotateBotton)
        {
            p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
            p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
            p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
        }
        else if (_sideType == SideType.Triangle_RotateLeft)
        {
            p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
            p3 = m_rt.localPosition + new Vector3(0, 60f * h, 0f);
            p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
        }
        else if (_sideType == SideType.Triangle_RotateRight)
        {
            p2 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
            p3 = m_rt.localPosition + new Vector3(0, 60f * h, 0f);
            p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
        }
        else
        {
            // Corner types and Center use all four box corners; the corner types then test only
            // three of them.
            p1 = m_rt.localPosition + new Vector3(-60f * w, 60f * h, 0f);
            p2 = m_rt.localPosition + new Vector3(-60f * w, -60f * h, 0f);
            p3 = m_rt.localPosition + new Vector3(60f * w, 60f * h, 0f);
            p4 = m_rt.localPosition + new Vector3(60f * w, -60f * h, 0f);
        }

        // Corner and triangle types check three vertices against 465; Center and Center_Rotate45
        // fall through to 480 on four. Example: Center with width = height = 5 centred on
        // zeroPoint has corners about 212 units away, so it passes.
        if (_sideType == SideType.LeftTop || _sideType == SideType.Triangle_RotateTop)
        {
            if (Vector3.Distance(zeroPoint, p1) > 465f || Vector3.Distance(zeroPoint, p2) > 465f || Vector3.Distance(zeroPoint, p3) > 465f)
            {
                return false;
            }
            else return true;
        }
        else if (_sideType == SideType.LeftBotton)
        {
            if (Vector3.Distance(zeroPoint, p1) > 465f || Vector3.Distance(zeroPoint, p2) > 465f || Vector3.Distance(zeroPoint, p4) > 465f)
            {
                return false;
            }
            else return true;
        }
        else if (_sideType == SideType.RightTop)
        {
            if (Vector3.Distance(zeroPoint, p1) > 465f || Vector3.Distance(zeroPoint, p4) > 465f || Vector3.Distance(zeroPoint, p3) > 465f)
            {
                return false;
            }
            else return true;
        }
        else if (_sideType == SideType.RightBotton ||_sideType == SideType.Triangle_RotateBotton || _sideType == SideType.Triangle_RotateLeft || _sideType == SideType.Triangle_RotateRight)
        {
            if (Vector3.Distance(zeroPoint, p4) > 465f || Vector3.Distance(zeroPoint, p2) > 465f || Vector3.Distance(zeroPoint, p3) > 465f)
            {
                return false;
            }
            else return true;
        }
        else
        {
            if (Vector3.Distance(zeroPoint, p1) > 480f || Vector3.Distance(zeroPoint, p2) > 480f || Vector3.Distance(zeroPoint, p3) > 480f || Vector3.Distance(zeroPoint, p4) > 480f)
            {
                return false;
            }
            else return true;
        }
    }


    /// <summary>
    /// Drives the return animation that a failed CorrectPosition starts; does nothing otherwise.
    /// </summary>
    void Update()
    {
        if (startMove)
        {

            // Covers 13% of the remaining distance each frame, so the motion slows near the end;
            // the 5-unit check then snaps exactly and stops.
            this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, hisPosition, 0.13f);
            // Fades the limit image toward transparent white at 10% per frame, alongside the
            // return.
            VectoryCheck.instance.limitImage.color = Color.Lerp(VectoryCheck.instance.limitImage.color, new Color(1f, 1f, 1f, 0f), 0.1f);
            if (Vector3.Distance(this.transform.localPosition, hisPosition) <= 5f)
            {
                this.transform.localPosition = hisPosition;
                startMove = false;

            }
        }
    }


    //根据形状 来返回 上左下右 坐标点
    public List<Vector3> GetPlaneVertexList()
    { //坐标单位 .height为图形高度,Width为图形宽度

        float w = width / 2f;
        float h = height / 2f;
        //            (-1,1)                (1,1)
        //          (0,Height/2)
        //        /  |  \
        //       /   |   \
        //(-Width/2,0)---(Width/2,0)
        //      \    |   /
        //       \   |  /
        //  (0.-Height/2)
        //            \  /
        //(-1,-1)                  (1,-1)
        if (m_rt == null)
        {
            // Covers a call made before Awake has set m_rt.
            m_rt = this.GetComponent<RectTransform>();
        }

        // Box corners are the default vertices; the rotated and triangle cases overwrite some of
        // them below.
        Vector3 p1 = m_rt.localPosition + new Vector3(-60f * w, 60f * h, 0f);
        Vector3 p2 = m_rt.localPosition + new Vector3(-60f * w, -60f * h, 0f);
        Vector3 p3 = m_rt.localPosition + new Vector3(60f * w, 60f * h, 0f);
        Vector3 p4 = m_rt.localPosition + new Vector3(60f * w, -60f * h, 0f);

        //用于碰撞判定
        _pointList.Clear();
        switch (_sideType)
        {
            case SideType.LeftTop:
                _pointList.Add(p1);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            case SideType.LeftBotton:
                _pointList.Add(p1);
                _pointList.Add(p2);
                _pointList.Add(p4);
                break;
            case SideType.RightTop:
                _pointList.Add(p1);
                _pointList.Add(p4);
                _pointList.Add(p3);
                break;
            case SideType.RightBotton:
                _pointList.Add(p4);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            case SideType.Center:
                _pointList.Add(p1);
                _pointList.Add(p2);
                _pointList.Add(p3);
                _pointList.Add(p4);
                break;
            case SideType.Center_Rotate45:
                p1 = m_rt.localPosition + new Vector3(0f, 60f * h, 0f);
                p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
                p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
                p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
                _pointList.Add(p1);
                _pointList.Add(p2);
                _pointList.Add(p3);
                _pointList.Add(p4);
                break;
            case SideType.Triangle_RotateTop:
                p1 = m_rt.localPosition + new Vector3(0f, 60f * h, 0f);
                p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
                p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
                _pointList.Add(p1);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            case SideType.Triangle_RotateBotton:
                p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
                p3 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
                p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
                // Lists p4 first, the same order RightBotton uses, followed by p2 and p3.
                _pointList.Add(p4);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            case SideType.Triangle_RotateLeft:
                p2 = m_rt.localPosition + new Vector3(-60f * w, 0, 0f);
                p3 = m_rt.localPosition + new Vector3(0, 60f * h, 0f);
                p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
                _pointList.Add(p4);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            case SideType.Triangle_RotateRight:
                p2 = m_rt.localPosition + new Vector3(60f * w, 0, 0f);
                p3 = m_rt.localPosition + new Vector3(0, 60f * h, 0f);
                p4 = m_rt.localPosition + new Vector3(0f, -60f * h, 0f);
                _pointList.Add(p4);
                _pointList.Add(p2);
                _pointList.Add(p3);
                break;
            // An unmatched type leaves the list empty.
            default:
                Debug.Log("Type unknow");
                break;
        }

        return _pointList;
    }


    //多形状验证专用
    List<Vector3> SortList(List<Vector3> _source)
    {
        return _source;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Recorded before the lift, so a failed drop returns to the spot before the press, not the
        // lifted one.
        hisPosition = this.transform.localPosition;
        // The lift is applied to the world position, while snapping and the area test work in
        // local units.
        this.transform.position = this.transform.position + new Vector3(0f, 100f, 0f);
    }
}
