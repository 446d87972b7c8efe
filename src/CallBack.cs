/// <summary>
/// A delayed call for MyInvoke.
/// </summary>
public delegate void CallBack();
