/*
 * Shows frames per second on this object's Text. Update counts frames, and once at least one
 * second of game time has passed since the last report, it writes the count and starts counting
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTest : MonoBehaviour {

    Text fpsText;
    float lastTime;
    int Fps;
    int frameCount;

    private void Start()
    {
        fpsText = GetComponent<Text>();


    }

    private void Update()
    {
        if (Time.time - lastTime >= 1)
        {
            lastTime = Time.time;
            Fps = frameCount;
            frameCount = 1;
            fpsText.text = Fps.ToString();
        }
        else
        {
            frameCount++;
        }
    }
}
