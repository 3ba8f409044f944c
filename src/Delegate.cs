/// <summary>
/// Global-namespace void callbacks with zero, one or two generic arguments.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg1);

public delegate void Callback<T, T2>(T arg1, T2 arg2);
