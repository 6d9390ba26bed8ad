using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
    public int totalCoins
    {
        get { return PlayerPrefs.GetInt("Game_Coins", 0); }
    }

    public void AddMoney(int num)
    {
        PlayerPrefs.SetInt("Game_Coins", totalCoins + num);
        ShowCoins();
    }

    void Update()
    {
        ShowCoins();
    }

    void ShowCoins()
    {
        GetComponent<Text>().text = totalCoins.ToString();
    }
}
