/*
 * Serializable record of five string fields; it has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AndroidMessage
{
    public string id;
    public string state;
    public string timeInterval;
    public string totalClickTime;
    public string act;
}
