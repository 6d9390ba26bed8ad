/*
 * Sets this Text from the localized row for language_id, picking English or Chinese from the SDK
 * flag. The row is fetched into data only when its id differs from language_id, so later enables
 * and language switches reuse it. OnEnable writes the text, and LateUpdate rewrites it each time
 * the flag flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyText : MonoBehaviour
{
    private LanguageData data = new LanguageData();
    public int language_id;
    bool isEnglishShown;
    void OnStart()
    {
        // A language_id of 0 equals the fresh row's default id, so no lookup happens and the row's
        // fields stay unset.
        if (data.id != language_id)
        {
            UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, language_id, ref data);
        }
        GetComponent<Text>().text = UnityCallSDK.Instance.isEnglish ? data.english : data.china;
    }
    private void OnEnable()
    {
        if (data.id != language_id)
        {
            UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, language_id, ref data);
        }
        GetComponent<Text>().text = UnityCallSDK.Instance.isEnglish ? data.english : data.china;
    }
    private void LateUpdate()
    {
        if (UnityCallSDK.Instance.isEnglish && !isEnglishShown)
        {
            if (data.id != language_id)
            {
                UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, language_id, ref data);
            }
            GetComponent<Text>().text = data.english;
            isEnglishShown = !isEnglishShown;

        }

        if (!UnityCallSDK.Instance.isEnglish && isEnglishShown)
        {
            if (data.id != language_id)
            {
                UnityCallSDK.Instance.allXmlData.GetXmlData(ConfigFilesName.Language, language_id, ref data);
            }
            GetComponent<Text>().text = data.china;
            isEnglishShown = !isEnglishShown;

        }
    }

}
