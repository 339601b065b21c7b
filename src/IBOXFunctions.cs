/// <summary>
/// Generic delegates that return T from zero, one or two arguments.
/// </summary>
public delegate T Function<T>();
public delegate T Function<T, U>(U arg1);
public delegate T Function<T, U, W>(U arg1, W arg2);
