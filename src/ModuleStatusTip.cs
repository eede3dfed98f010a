using UnityEngine;

/// <summary>
/// The lobby modules' red points (a value above 0 shows the module's red point); they are art, which the plain
/// view does not draw, so the values are not kept.
/// </summary>
public class ModuleStatusTip : MonoBehaviour
{
    static ModuleStatusTip m_Inst;

    // Made on first use and kept across scenes.
    public static ModuleStatusTip Inst
    {
        get
        {
            if (m_Inst == null)
            {
                var go = new GameObject("ModuleStatusTip");
                DontDestroyOnLoad(go);
                m_Inst = go.AddComponent<ModuleStatusTip>();
            }
            return m_Inst;
        }
    }

    public void SetValue(GameMessages.ModuleType type, int value)
    {
    }
}
