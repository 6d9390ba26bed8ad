using UnityEngine;
using UnityEngine.UI;

public class MyImage : MonoBehaviour
{
    private bool hisState;
    public Sprite _china;
    public Sprite _en;
    void LateUpdate()
    {
        if (UnityCallSDK.Instance.isEnglish && !hisState)
        {
            GetComponent<Image>().overrideSprite = _en;
            hisState = !hisState;

        }

        if (!UnityCallSDK.Instance.isEnglish && hisState)
        {
            GetComponent<Image>().overrideSprite = _china;
            hisState = !hisState;

        }
    }

}
