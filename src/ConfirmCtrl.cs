using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the confirm windows of the directional gifts. Plain view: Shown lists each confirm opened, oldest first.
/// </summary>
public class ConfirmCtrl : MonoBehaviour
{
    static ConfirmCtrl m_Inst;

    // Made on first use and kept across scenes.
    public static ConfirmCtrl Inst
    {
        get
        {
            if (m_Inst == null)
            {
                var go = new GameObject("ConfirmCtrl");
                DontDestroyOnLoad(go);
                m_Inst = go.AddComponent<ConfirmCtrl>();
            }
            return m_Inst;
        }
    }

    public readonly List<KeyValuePair<GameMessages.ConfirmType, GameMessages.DirectionalGiftEnum>> Shown =
        new List<KeyValuePair<GameMessages.ConfirmType, GameMessages.DirectionalGiftEnum>>();

    public void ShowConfirmUI(GameMessages.ConfirmType type, GameMessages.DirectionalGiftEnum gift)
    {
        Debugger.Log("ShowConfirmUI " + type + " " + gift);
        Shown.Add(new KeyValuePair<GameMessages.ConfirmType, GameMessages.DirectionalGiftEnum>(type, gift));
    }
}
