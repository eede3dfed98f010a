/*
 * Holds one callback set by InitEvent and runs it from PlayEnd if it is set. A later InitEvent
 * replaces the callback.
 */
using UnityEngine;
/// <summary>
/// 宝箱或瓶子飞出后飞入的主动效代理
/// </summary>
public class BoxFlyEvent : MonoBehaviour
{
    private Delegates.VoidCallback m_OnSuccess;

    public void PlayEnd()
    {
        if (m_OnSuccess != null)
        {
            m_OnSuccess();
        }
    }

    public void InitEvent(Delegates.VoidCallback onEnd)
    {
        m_OnSuccess = onEnd;
    }
}
