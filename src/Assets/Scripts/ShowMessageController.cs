/*
 * Shows a text popup that hides itself 1.5 seconds after the latest ShowText call, because each
 * call restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowMessageController : MonoBehaviour
{
    public void ShowText(string text)
    {
        gameObject.SetActive(true);
        GetComponent<Text>().text = text;
        CancelInvoke("Hide");
        Invoke("Hide", 1.5f);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
