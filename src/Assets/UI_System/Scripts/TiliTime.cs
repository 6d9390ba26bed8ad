/*
 * Shows the current stamina count on this Text each frame, and a mm:ss countdown from
 * currentTiliTime only while stamina is below 30.
 */
using UnityEngine;
using UnityEngine.UI;
public class TiliTime : MonoBehaviour {
    public Text _time;
    private Text tiliNum;
    

    // Use this for initialization
    void Start () {
        tiliNum = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        _time.gameObject.SetActive(UnityCallSDK.Instance._tili < 30);
        // Seconds are split into zero-padded minutes and seconds, so 125 gives 02:05.
        _time.text =((int)UnityCallSDK.Instance.currentTiliTime / 60).ToString().PadLeft(2, '0') + ":" + ((int)UnityCallSDK.Instance.currentTiliTime % 60).ToString().PadLeft(2, '0');
        tiliNum.text = UnityCallSDK.Instance._tili.ToString();
	}
}
