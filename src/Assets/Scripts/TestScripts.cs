/*
 * Empty MonoBehaviour; attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestScripts : MonoBehaviour
{
}
