using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The red-point values of the lobby's modules (a value above 0 shows the module's red point).
/// </summary>
public class ModuleStatusTip : MonoBehaviour
{
    static ModuleStatusTip s_Inst;

    // Made on first use and kept across scenes.
    public static ModuleStatusTip Inst
    {
        get
        {
            if (s_Inst == null)
            {
                var go = new GameObject("ModuleStatusTip");
                DontDestroyOnLoad(go);
                s_Inst = go.AddComponent<ModuleStatusTip>();
            }
            return s_Inst;
        }
    }

    private readonly Dictionary<GameMessages.ModuleType, int> m_Values = new Dictionary<GameMessages.ModuleType, int>();

    public void SetValue(GameMessages.ModuleType type, int value)
    {
        m_Values[type] = value;
    }

    public int GetValue(GameMessages.ModuleType type)
    {
        int value;
        return m_Values.TryGetValue(type, out value) ? value : 0;
    }
}
