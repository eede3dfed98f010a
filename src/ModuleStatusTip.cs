using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The red-point values of the lobby's modules (a value above 0 shows the module's red point).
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

    private readonly Dictionary<GameMessages.ModuleType, int> m_Values = new Dictionary<GameMessages.ModuleType, int>();

    public void SetValue(GameMessages.ModuleType type, int value)
    {
        m_Values[type] = value;
    }
}
