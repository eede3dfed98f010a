/// <summary>
/// Callback signatures used across the code: no argument, an int, a uint, or one or two typed
/// values.
/// </summary>
public static class Delegates
{
    public delegate void VoidCallback();
    public delegate void IntCallback(int value);
    public delegate void UIntCallback(uint value);
    public delegate void ObjectCallback<T>(T value);
    public delegate void ObjectCallback2<T1, T2>(T1 value1, T2 value2);
}
