/*
 * Toggles a button group between shown and hidden by sliding it by its parent's height with a 0.3
 * s DOTween move and swapping the button sprite. Awake stores the shown position and starts the
 * group hidden. Disabling the object while the group is open runs the toggle once, so _state is
 * closed again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class XialaController : MonoBehaviour {
    [Header("放 加号跟减号")]
    public Sprite _out;
    [Header("放 加号跟减号")]
    public Sprite _in;
    private bool _state = false;
    [Header("放入按钮的 Image组件")]
    public Image buttonImage;
    public Transform groupButton;
    private Vector3 targetPos;
    private Vector3 distance;
    // Use this for initialization
    private void Awake()
    {
        buttonImage.sprite = _out;
        // An offset equal to the parent's height; the hidden position is targetPos plus this
        // offset.
        distance = new Vector3(0, groupButton.parent.GetComponent<RectTransform>().rect.height, 0);
        targetPos = groupButton.localPosition;
        groupButton.localPosition = groupButton.localPosition + distance;
        GetComponent<Button>().onClick.AddListener(ButtonEvent);
    }
    void OnDestroy()
    {
        GetComponent<Button>().onClick.RemoveAllListeners();
    }
    private void OnDisable()
    {
        if (_state)
        {
            ButtonEvent();
        }
    }
    private void ButtonEvent()
    {
        _state = !_state;
        if (_state)
        {
            buttonImage.sprite = _in;
            groupButton.DOLocalMove(targetPos, 0.3f);
        }
        else
        {
            buttonImage.sprite = _out;
            groupButton.DOLocalMove(targetPos + distance, 0.3f);
        }
    }
}
