/// <summary>
/// Parameterless void delegate type.
/// </summary>
public delegate void TimeHandler();
