/// <summary>
/// Void delegate type taking two int arguments.
/// </summary>
public delegate void MyAction(int _a, int b);
