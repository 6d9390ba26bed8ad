/*
 * Stores a level layout as a ScriptableObject asset: a serialized list of LevelObject records.
 * Each record snapshots a prefab's RectTransform anchored position, size delta and scale, plus its
 * parent name, offsets, collision size and sibling index. Add creates the list on first use and
 * appends to it. GetAllObjects returns the stored list itself rather than a copy, so edits through
 * it change the asset's data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class AssetLevelData : ScriptableObject
{
    [SerializeField]
    private List<LevelObject> levelObjects;

    public void Add(LevelObject levelObject)
    {
        if (levelObjects == null)
        {
            levelObjects = new List<LevelObject>();
            Debug.Log("创建列表成功");
        }
        levelObjects.Add(levelObject);

    }

    public List<LevelObject> GetAllObjects()
    {
        return levelObjects;
    }
}

[Serializable]
public class LevelObject
{

    public GameObject prefab;  // 预设

    public Vector2 position2D; // 相对父物体的坐标

    public Vector2 sizeData; 

    public Vector3 scale;

    public string parentName;

    public float x_offset;    // X 轴偏移
    public float y_offset;    // Y 轴偏移

    public int width;   // 碰撞时的宽度
    public int height;  // 碰撞时的高度

    public int index;   // 物体的索引


    /// <summary>
    /// Reads anchoredPosition, sizeDelta and localScale from rect when called. Omitted optional
    /// values become an empty name or zero.
    /// </summary>
    public static LevelObject Create(GameObject prefab, RectTransform rect,string _parentName = "",float xOffset = 0,float yOffset = 0 ,int _width = 0, int _height = 0,int _index = 0)
    {
        return new LevelObject
        {
            prefab = prefab,
            position2D = rect.anchoredPosition,
            sizeData = rect.sizeDelta,
            scale = rect.localScale,
            parentName = _parentName,
            x_offset = xOffset,
            y_offset = yOffset,
            width = _width,
            height = _height,
            index = _index
        };
    }
}
