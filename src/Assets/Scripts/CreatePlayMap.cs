using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CreatePlayMap : MonoBehaviour
{
    public GameObject _mapParent;
    private GameObject gameObjects;
    void Awake()
    {
        Debug.Log("加载的是 " + SingletonMono<GameController>.Instance.currentLevel);
        System.GC.Collect();
        StartCoroutine(LoadLevel());
    }

    void OnDestroy()
    {
    }

    System.Collections.IEnumerator LoadLevel()
    {
        gameObjects = _mapParent;
        if (gameObjects == null)
        {
            Debug.Log("MapObjects Not Found !!");
            gameObjects = GameObject.Find("MapObjects");
        }
        AssetLevelData data = Resources.Load<AssetLevelData>("Maps/" + SingletonMono<GameController>.Instance.currentLevel.ToString());
        Debug.Log(data);

        Clear();
        GameObject canvas = Instantiate(Resources.Load<GameObject>( "Canvas_model"));
        Debug.Log(canvas.name);
        canvas.transform.SetParent(gameObjects.transform);
        canvas.name = "Canvas";

        VectoryCheck _check = canvas.AddComponent<VectoryCheck>();
        _check.arrTarget = new Transform[data.GetAllObjects().Count / 2];
        _check.arrOpreate = new Transform[data.GetAllObjects().Count / 2];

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
        foreach (LevelObject _level in data.GetAllObjects())
        {

            Debug.Log("创建了：" + _level.prefab.name);
            GameObject _item =  Instantiate(_level.prefab);

            if(_level.parentName == "TargetArea")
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

            _item.transform.SetSiblingIndex(_level.index);
            RectTransform rect = _item.GetComponent<RectTransform>();
            rect.anchoredPosition = _level.position2D;
            rect.sizeDelta = _level.sizeData;

            rect.localScale = _level.scale;


            UIDragCommon dragComp = _item.GetComponent<UIDragCommon>();
            dragComp.xOffset = _level.x_offset;
            dragComp.yOffset = _level.y_offset;

            dragComp.width = _level.width;
            dragComp.height = _level.height;
        }

        int totalCount =  canvas.transform.GetChild(2).childCount;
        _check.limitImage = canvas.transform.GetChild(2).GetChild(totalCount -1).GetComponent<RawImage>();
        yield return new WaitForEndOfFrame();
    }
#region 销毁物体
    void Clear()
    {
        if (gameObjects != null)
        {
            DestroyImmediate(gameObjects);
        }

        gameObjects = new GameObject("MapObjects");
    }
#endregion
}
