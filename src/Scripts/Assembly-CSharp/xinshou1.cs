/*
 * Keeps beijing's active state in step with this object: shown on enable, hidden on disable.
 */
using UnityEngine;

public class xinshou1 : MonoBehaviour
{
    public GameObject beijing;

    private void OnEnable()
    {
        beijing.SetActive(true);
    }

    private void OnDisable()
    {
        beijing.SetActive(false);
    }

}
