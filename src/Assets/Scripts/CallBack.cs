/// <summary>
/// Void callback delegate types taking zero, one or two arguments.
/// </summary>
public delegate void CallBack();

public delegate void CallBack<T>(T arg1);

public delegate void CallBack<T, K>(T arg1, K arg2);
