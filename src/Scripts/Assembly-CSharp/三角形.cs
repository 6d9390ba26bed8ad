using UnityEngine;

public class 三角形 : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector. This class itself only stores it.
	/// </summary>
	public UIDragCommon _info;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
