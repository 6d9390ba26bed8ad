using UnityEngine;
using UnityEngine.UI;

public class LevelTest : MonoBehaviour {

    Text leve;
    float lastTime;
    int Fps;
    int number;

    private void Start()
    {
        leve = GetComponent<Text>();


    }

    private void Update()
    {
        if (Time.time - lastTime >= 1)
        {
            lastTime = Time.time;
            Fps = number;
            number = 1;
            leve.text = Fps.ToString();
        }
        else
        {
            number++;
        }
    }
}
