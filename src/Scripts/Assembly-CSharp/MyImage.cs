/*
 * Each LateUpdate, swaps this Image's override sprite between _china and _en when the SDK language
 * flag changes. isEnglishShown remembers the last language applied, so the sprite is set only on a
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyImage : MonoBehaviour
{
    private bool isEnglishShown;
    public Sprite _china;
    public Sprite _en;
    void LateUpdate()
    {
        if (UnityCallSDK.Instance.isEnglish && !isEnglishShown)
        {
            GetComponent<Image>().overrideSprite = _en;
            isEnglishShown = !isEnglishShown;

        }

        if (!UnityCallSDK.Instance.isEnglish && isEnglishShown)
        {
            GetComponent<Image>().overrideSprite = _china;
            isEnglishShown = !isEnglishShown;

        }
    }

}
