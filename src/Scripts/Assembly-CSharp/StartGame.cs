/*
 * Runs the startup sequence. When the SDK reports it is not initialized, Start shows HealthPage,
 * initializes the SDK with StartFunc as the callback, and seeds the starting coins once. StartFunc
 * picks one of two visuals by Package, then calls Hide at once for package 0 or after three
 * seconds otherwise. Hide notifies the SDK, spawns the Canvas prefab from Resources, hides
 * HealthPage, adds a banner component and opens the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{


    public GameObject HealthPage;
    public GameObject HealthJK;
    public GameObject HealthLoad;
    private void Awake()
    {
        // Awake shows HealthPage only when the SDK object exists and is uninitialized; Start
        // repeats the check and returns early if the SDK is initialized.
        if (UnityCallSDK.Instance && !UnityCallSDK.Instance.isInitSDK)
        {
            HealthPage.SetActive(true);
        }
        if (UnityCallSDK.Instance == null)
        {
            Debug.Log("wF !!");
        }
    }

    void StartFunc()
    {
        HealthJK.SetActive(UnityCallSDK.Instance.Package != 0);
        HealthLoad.SetActive(UnityCallSDK.Instance.Package == 0);
        if (UnityCallSDK.Instance.Package == 0)
        {
            Hide();
        }
        else
        {
            Invoke("Hide", 3f);
        }

    }
    void Hide()
    {
        UnityCallSDK.U3dCallSDK(ADsID.AgeClose);
        GameObject canvasPrefab = Resources.Load<GameObject>("Canvas");
        Instantiate(canvasPrefab);
        Debug.Log("生产" + canvasPrefab);
        HealthPage.SetActive(false);
        var banner = transform.gameObject.AddComponent<NewBannerStyle>();
        banner.ForUnityCallSDK();

        SingletonMono<UIRoot>.Instance.StartGameOpen(null, 0.7f);
    }

    // Use this for initialization
    void Start()
    {
        if (UnityCallSDK.Instance.isInitSDK)
        {//说明有sdk初始化了，直接退出这个函数
            return;
        }
        HealthPage.SetActive(true);

        Debug.Log("初始化？？？？？？？？？？？？？？？？？？？？？");
        UnityCallSDK.Instance.Init(StartFunc);
        UnityCallSDK.Instance.transform.position = Camera.main.transform.position;

        GameObject audio = GameObject.FindGameObjectWithTag("Audio");
        audio.transform.position = Camera.main.transform.position;
        // PlayerFirst records that the 200 starting coins were granted, so they are given only
        // once per saved profile.
        if (PlayerPrefs.GetInt("PlayerFirst", 0) == 0)
        {
            PlayerPrefs.SetInt("PlayerFirst", 1);
            PlayerPrefs.SetInt("Game_Coins", 200);
        }
    }

}
