/*
 * Keeps the coin total in PlayerPrefs under Game_Coins (0 when unset) and writes it to this
 * object's Text every frame and after AddMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
    public int totalCoins
    {
        get { return PlayerPrefs.GetInt("Game_Coins", 0); }
    }

    public void AddMoney(int amount)
    {
        PlayerPrefs.SetInt("Game_Coins", totalCoins + amount);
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
