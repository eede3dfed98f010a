using System;

/// <summary>
/// Grows and shrinks the arrays that server responses hold. A null array counts as empty.
/// </summary>
public static class ArrayUtility
{
    public static void Add<T>(ref T[] array, T item)
    {
        int count = array == null ? 0 : array.Length;
        Array.Resize(ref array, count + 1);
        array[count] = item;
    }

    /// <summary>
    /// Removes the first element equal to item; false when there is none.
    /// </summary>
    public static bool Remove<T>(ref T[] array, T item)
    {
        int index = array == null ? -1 : Array.IndexOf(array, item);
        if (index < 0)
            return false;
        RemoveAt(ref array, index);
        return true;
    }

    public static void RemoveAt<T>(ref T[] array, int index)
    {
        T[] result = new T[array.Length - 1];
        Array.Copy(array, 0, result, 0, index);
        Array.Copy(array, index + 1, result, index, array.Length - index - 1);
        array = result;
    }
}
