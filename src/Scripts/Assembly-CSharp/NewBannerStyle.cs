/*
 * Assigns UnityCallSDK's OpenBanner and CloseBanner to its reactiveBanner and cancleReactiveBanner
 * members.
 */
using UnityEngine;

public class NewBannerStyle : MonoBehaviour
{
    public void ForUnityCallSDK()
    {
        UnityCallSDK.Instance.reactiveBanner = UnityCallSDK.Instance.OpenBanner;
        UnityCallSDK.Instance.cancleReactiveBanner = UnityCallSDK.Instance.CloseBanner;
    }
}
