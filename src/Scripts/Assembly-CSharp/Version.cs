using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Version : MonoBehaviour
{
    /// <summary>
    /// Shows the SDK version string each time the object is enabled.
    /// </summary>
    void OnEnable()
    {
        GetComponent<Text>().text = UnityCallSDK.Instance.Version;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
