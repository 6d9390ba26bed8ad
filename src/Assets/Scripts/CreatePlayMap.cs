/*
 * Builds the playable level from the AssetLevelData asset at Resources "Maps/<currentLevel>".
 * Clear destroys whatever mapObjects holds, whether that is _mapParent or the object found by
 * name, and creates a fresh "MapObjects" root. The "Canvas_model" prefab is instantiated under
 * that root and gets a VectoryCheck. Each record's prefab then goes under canvas child 1 if its
 * parentName is "TargetArea", otherwise under child 2, and receives its stored sibling index, rect
 * values, drag offsets and size. Finally the last child of child 2 supplies limitImage.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CreatePlayMap : MonoBehaviour
{
    public GameObject _mapParent;
    private GameObject mapObjects;
    void Awake()
    {
        Debug.Log("加载的是 " + SingletonMono<GameController>.Instance.currentLevel);
        System.GC.Collect();
        // StartCoroutine runs LoadLevel synchronously up to its only yield, which is at the end.
        // The whole map is therefore built inside this Awake call.
        StartCoroutine(LoadLevel());
    }

    void OnDestroy()
    {
    }

    System.Collections.IEnumerator LoadLevel()
    {
        mapObjects = _mapParent;
        if (mapObjects == null)
        {
            Debug.Log("MapObjects Not Found !!");
            mapObjects = GameObject.Find("MapObjects");
        }
        // The path is the level number as text; for example, level 7 loads Resources/Maps/7.
        AssetLevelData data = Resources.Load<AssetLevelData>("Maps/" + SingletonMono<GameController>.Instance.currentLevel.ToString());
        Debug.Log(data);

        Clear();
        GameObject canvas = Instantiate(Resources.Load<GameObject>( "Canvas_model"));
        Debug.Log(canvas.name);
        canvas.transform.SetParent(mapObjects.transform);
        canvas.name = "Canvas";

        VectoryCheck _check = canvas.AddComponent<VectoryCheck>();
        // Records must split evenly between targets and operates. With 10 records each array gets
        // 5 slots, and a sixth TargetArea record would index past the end of arrTarget.
        _check.arrTarget = new Transform[data.GetAllObjects().Count / 2];
        _check.arrOpreate = new Transform[data.GetAllObjects().Count / 2];

        // Child order in Canvas_model matters: index 1 holds target items and index 2 holds
        // operable items.
        Transform target = canvas.transform.GetChild(1);
        Transform operate = canvas.transform.GetChild(2);

        int _targetIndex = 0;
        int _operateIndex = 0;
        if(data == null)
        {
            Debug.Log("加载数据失败");
        }
        if(data.GetAllObjects() == null)
        {
            Debug.Log("加载的数据为空");
        }
        foreach (LevelObject levelObject in data.GetAllObjects())
        {

            Debug.Log("创建了：" + levelObject.prefab.name);
            GameObject _item =  Instantiate(levelObject.prefab);

            if(levelObject.parentName == "TargetArea")
            {
                _item.transform.SetParent(target);
                _check.arrTarget[_targetIndex] = _item.transform;
                 _targetIndex++;
            }
            else
            {
                _item.transform.SetParent(operate);
                _check.arrOpreate[_operateIndex] = _item.transform;
                _operateIndex++;
            }

            // SetParent appends the item as the last child, so the stored sibling index is applied
            // afterwards to restore the saved order.
            _item.transform.SetSiblingIndex(levelObject.index);
            RectTransform rect = _item.GetComponent<RectTransform>();
            rect.anchoredPosition = levelObject.position2D;
            rect.sizeDelta = levelObject.sizeData;

            rect.localScale = levelObject.scale;


            // Every prefab must carry RectTransform and UIDragCommon, otherwise these lines throw.
            UIDragCommon dragComp = _item.GetComponent<UIDragCommon>();
            dragComp.xOffset = levelObject.x_offset;
            dragComp.yOffset = levelObject.y_offset;

            dragComp.width = levelObject.width;
            dragComp.height = levelObject.height;
        }

        int totalCount =  canvas.transform.GetChild(2).childCount;
        // This is read after all items are placed and ordered, so it takes whichever child ended
        // last in the operate container.
        _check.limitImage = canvas.transform.GetChild(2).GetChild(totalCount -1).GetComponent<RawImage>();
        yield return new WaitForEndOfFrame();
    }
#region 销毁物体
    void Clear()
    {
        if (mapObjects != null)
        {
            // DestroyImmediate removes the old root within this frame, before the new "MapObjects"
            // is created.
            DestroyImmediate(mapObjects);
        }

        mapObjects = new GameObject("MapObjects");
    }
#endregion
}
