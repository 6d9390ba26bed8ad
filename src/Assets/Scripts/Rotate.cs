/*
 * Animates a UI image as a drifting particle. Every frame it spins, sways sideways along a sine of
 * its anchored y, and fades with height. It destroys itself once y drops below 100. Start picks a
 * random spin axis, a random sine phase and one gray shade shared by r, g and b.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotate : MonoBehaviour
{
    private float _speed = 100;

    private Vector3 axis;
    private float x;
    private float y;
    private float z;

    RectTransform rect;
    private float 偏移幅度 = 1.2f;

    Image image;
    private float r, g, b;

    private float myAlpha = 1;
    private float sinRandom;

    void Start()
    {
        x = UnityEngine.Random.Range(0f, 1f);
        y = UnityEngine.Random.Range(0f, 1f);
        z = UnityEngine.Random.Range(0f, 1f);

        axis = new Vector3(x, y, z);

        rect = GetComponent<RectTransform>();
        sinRandom = UnityEngine.Random.Range(0f, 336f);

        image = GetComponent<Image>();

        r = UnityEngine.Random.Range(0.4f, 0.9f);
        g = r;
        b = r;
    }

    void Update()
    {
        // Rotate reads this vector as Euler angles. Each component is 0 to 1, so each axis turns
        // at up to 100 degrees per second, and the rate differs per instance.
        transform.Rotate(axis * _speed * Time.deltaTime);
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x + GetXOffset(rect.anchoredPosition.y), rect.anchoredPosition.y);

        if (rect.anchoredPosition.y < 100)
        {
            Destroy(gameObject);
        }

        ColorAlphaChange(rect.anchoredPosition.y);
    }

    #region 三角函数偏移
    // f(x) = A*sin(wx + b) + k;

    float GetXOffset(float y)
    {
        // The period is 670 units of y, since y/335*π advances by 2π over 670. The result is added
        // every frame, so x shifts by at most 1.2 per frame.
        return Mathf.Sin((y + 266 + sinRandom) / 335 * Mathf.PI) * 偏移幅度;
    }

    #endregion
    #region 改变透明度
    void ColorAlphaChange(float y)
    {
        // Alpha is 0 at y=110 and reaches 1 at y=483. For example, y=296.5 gives 186.5/373 = 0.5.
        myAlpha = (y - 110) / 373;
        myAlpha = Mathf.Clamp(myAlpha, 0, 1);
        image.color = new Color(r, g, b, myAlpha);
    }
    #endregion
}
