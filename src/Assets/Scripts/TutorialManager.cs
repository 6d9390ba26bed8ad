/*
 * Shows the level-one tutorial once and steps through its pages. Start activates it only when
 * PlayerPrefs "isStart" is 0 and the current level is 1. It then wires the three hint components
 * to fixed children of this object: hint 1 to two children of child 2, and hints 2 and 3 to
 * children 3 and 4. ButtonClickEvent swaps pages from the sprite array for the current language
 * until the tutorial closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    
    public GameObject tutorial;

    public Sprite[] _sprites;

    public Sprite[] _spritesEnglish;

    Image tutorialImage;

    int 要速度不要质量 = 1;

    void Start()
    {
        
       int tutorialDone = PlayerPrefs.GetInt("isStart",0);
       tutorialImage = tutorial.GetComponent<Image>();

       if (tutorialDone == 0 && SingletonMono<GameController>.Instance.currentLevel == 1)
       {
            tutorial.SetActive(true);

            操作新手教程1_zip tutorial1 =  tutorial.GetComponent<操作新手教程1_zip>();
           
               
            tutorial1._a = transform.GetChild(2).GetChild(1);
            tutorial1._b = transform.GetChild(2).GetChild(2);

            操作新手教程2_zip tutorial2 =  tutorial1._2.GetComponent<操作新手教程2_zip>();
           
           
            tutorial2._target = transform.GetChild(3);


            操作新手教程3_zip tutorial3 =  tutorial2._3.GetComponent<操作新手教程3_zip>();
            

            tutorial3._target = transform.GetChild(4);
            
        }
        else
        {
            tutorial.SetActive(false);
        }

    }



    public void CloseTutorial()
    {
        tutorial.SetActive(false);
        Debug.Log("上传执行了");
        // Reports tutorial completion as a game_progress event through the SDK bridge.
        UnityCallSDK.UnitySendMessage("1","2","game_progress",string.Empty,string.Empty);
    }

    public void ButtonClickEvent()
    {
        // The counter starts at 1, so the first two clicks show sprites 1 and 2, and the third
        // click closes the tutorial. Each array therefore needs at least 3 entries.
        if(要速度不要质量 == 3 )
        {
            CloseTutorial();
            return;
        }
        if(UnityCallSDK.Instance.isEnglish)
        {
            tutorialImage.overrideSprite = _spritesEnglish[要速度不要质量];
        }
        else
        {
               tutorialImage.overrideSprite = _sprites[要速度不要质量];
        }
      
        要速度不要质量 ++;
    }
}
