/*
 * Turns float coordinates into integers: Float2Int rounds to nearest, with halves going to the
 * even number (2.5 gives 2); YFloat2Int floors.
 */
using UnityEngine;

public static class Util
{
    //四舍五入：偶数宽度对齐网格线
    public static int Float2Int(float value)
    {
        return Mathf.RoundToInt(value);
    }

    //向下取整：奇数宽度落在格子里
    public static int YFloat2Int(float value)
    {
        return Mathf.FloorToInt(value);
    }
}
