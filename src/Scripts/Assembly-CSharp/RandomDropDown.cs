/*
 * Fills this UI parent with random shape prefabs: seven when it wakes, then one at each randomly
 * timed interval while enabled. Each shape gets a prefab index from 0 to 2, a random offset from a
 * base position, and x and y scales between 0.65 and 0.9.
 */
using UnityEngine;

public class RandomDropDown : MonoBehaviour
{
    //0：三角形，1为矩形，2为圆
    public GameObject[] 基础图形;

    //生成图片时间间隔
    public float 生成图片时间间隔 = 0.1f;
    bool start;
    /// <summary>
    /// Starts at the default interval, so with that default the first enabled Update spawns a shape
    /// at once.
    /// </summary>
    private float elapsedTime = 0.1f;

    private int type;

    /// <summary>
    /// Base for timed spawns: with x offsets 0–900 and y offsets 0–260, shapes land between
    /// (-450,987) and (450,1247).
    /// </summary>
    Vector2 pos = new Vector2(-450, 987);
    Vector2 initPos = new Vector2(-450, 400);

    float xOffset;
    float yOffset;

    float xScale = 1;
    float yScale = 1;

    void Awake()
    {
        for (int i = 0; i < 7; i++)
        {
            InitCreate();
        }
    }
    private void OnEnable()
    {
        start = true;
    }
    private void OnDisable()
    {
        start = false;
    }

    void Update()
    {
        if (!start)
        {
            return;
        }
        if (elapsedTime >= 生成图片时间间隔)
        {
            elapsedTime = 0;
            CreateShape();
        }
        else
        {
            elapsedTime += Time.deltaTime;
        }
    }
    void CreateShape()
    {
        // The integer Random.Range excludes its max, so type is 0, 1 or 2 and 基础图形 needs at least
        // three entries.
        type = Random.Range(0, 3);
        xOffset = Random.Range(0f, 900f);
        yOffset = Random.Range(0f, 260f);
        xScale = Random.Range(0.65f, 0.9f);
        yScale = Random.Range(0.65f, 0.9f);
        GameObject shape = Instantiate(基础图形[type], transform);
        shape.GetComponent<RectTransform>().anchoredPosition = pos + new Vector2(xOffset, yOffset);
        shape.transform.localScale = new Vector3(xScale, yScale, 1);
        // After the first timed spawn, the interval becomes 0.5–1 seconds and replaces the
        // inspector value.
        生成图片时间间隔 = Random.Range(0.5f, 1f);
    }

    void InitCreate()
    {
        type = Random.Range(0, 3);
        xOffset = Random.Range(0f, 900f);
        yOffset = Random.Range(0f, 400f);
        xScale = Random.Range(0.65f, 0.9f);
        yScale = Random.Range(0.65f, 0.9f);
        GameObject shape = Instantiate(基础图形[type], transform);
        shape.GetComponent<RectTransform>().anchoredPosition = initPos + new Vector2(xOffset, yOffset);
        shape.transform.localScale = new Vector3(xScale, yScale, 1);
    }
}
