/*
 * Shows one level entry in one of three states (unlocked, passed or locked) and starts that level
 * when clicked. The state is read from PlayerPrefs, using the level number as the key. Awake and
 * OnEnable cache the first three children as the three visuals, and UpdateItemUI turns on exactly
 * one of them through UISetActive. A click shows the shared loading screen and asks the SDK for an
 * ad. The ad's callback plays a sound, loads the level scene and hides the loading screen half a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelItem : MonoBehaviour {

    public int Level;

    private Transform Unlock;
    private Transform Pass;
    private Transform Locked;


    private void Awake()
    {
        // Child order is required: 0 is the unlocked visual, 1 the passed one, 2 the locked one.
        Unlock = transform.GetChild(0);
        Pass = transform.GetChild(1);
        Locked = transform.GetChild(2);

        // Only the unlocked and passed visuals get a LoadLevel button here; the locked visual gets
        // none.
        Unlock.gameObject.AddComponent<Button>().onClick.AddListener(LoadLevel);
        Pass.gameObject.AddComponent<Button>().onClick.AddListener(LoadLevel);
    }

    private void OnEnable()
    {
        if (Unlock == null)
            Unlock = transform.GetChild(0);
        if (Pass == null)
            Pass = transform.GetChild(1);
        if (Locked == null)
            Locked = transform.GetChild(2);
        UpdateItemUI();
    }

    void UpdateItemUI()
    {
        // A Level of 0 or below leaves all three children as they were.
        if (Level > 0)
        {
            if (PlayerPrefs.HasKey(Level.ToString()))//有这个key
            {
                string state = PlayerPrefs.GetString(Level.ToString());
                if (state == "pass")
                    UISetActive(Pass);
                else if (state == "unlock")
                    UISetActive(Unlock);
                else
                    UISetActive(Locked);
            }
            else
            {
                // With no saved state, level 1 is shown unlocked and "unlock" is saved for it; any
                // other level without a saved state shows as locked.
                if (Level == 1)//第一个关卡
                {
                    UISetActive(Unlock);
                    PlayerPrefs.SetString(Level.ToString(), "unlock");

                }
                else
                    UISetActive(Locked);
            }
        }
    }

    void UISetActive(Transform open)
    {
        // Matching is by name, so the three children need distinct names, or more than one would
        // be shown.
        Unlock.gameObject.SetActive(Unlock.name == open.name);
        Pass.gameObject.SetActive(Pass.name == open.name);
        Locked.gameObject.SetActive(Locked.name == open.name);
    }

    void LoadLevel()
    {
        SingletonMono<UIRoot>.Instance.loading.SetActive(true);
        UnityCallSDK.Instance.InsertAD_08(LoadingSuccess);
    }

    void LoadingSuccess()
    {
        Debug.Log("进入游戏");
        GameObject audios = GameObject.FindGameObjectWithTag("Audio");
        AudioSourceManager _source = audios.GetComponent<AudioSourceManager>();
        _source.PlayButtonVoice();
        SingletonMono<GameController>.Instance.LoadLevelScene(Level);
        Invoke("CloseLoadingUI", 0.5f);//要在场景销毁前关闭，不然会报错

    }
    void CloseLoadingUI()
    {
        SingletonMono<UIRoot>.Instance.loading.SetActive(false);
    }

}
