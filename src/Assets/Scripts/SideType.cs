/// <summary>
/// Ten side or shape kinds with fixed integer values 0 through 9.
/// </summary>
public enum SideType
{
    LeftTop = 0,
    LeftBotton = 1,
    RightTop = 2,
    RightBotton = 3,
    Center = 4,
    Center_Rotate45 = 5,
    Triangle_RotateTop = 6,
    Triangle_RotateBotton = 7,
    Triangle_RotateLeft = 8,
    Triangle_RotateRight = 9,
}
