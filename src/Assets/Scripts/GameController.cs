/*
 * LoadLevelScene records the chosen level in currentLevel before it loads the scene at build index
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : SingletonMono<GameController>
{
    public int currentLevel = 1;//当前关卡 1..450

    public bool isLogin = true;//第一次进入显示主界面

    public void LoadLevelScene(int level)
    {
        currentLevel = level;
        SceneManager.LoadScene(1);
    }
}
