using UnityEngine;

/// <summary>
/// Shared yield instructions, so coroutines don't allocate one each frame.
/// </summary>
public static class Yielders
{
    public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();
}
