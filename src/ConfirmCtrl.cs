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
        // A gift's offer opens once: the gift is marked shown, and the first recharge offer's expiry is kept so that
        // LocalPlayerDatabase finds the same offer shown after a restart.
        if (type == GameMessages.ConfirmType.DirectionalGift)
        {
            GameMessages.DirectionalGift info =
                gift == GameMessages.DirectionalGiftEnum.LuckyToy ? LocalPlayerDatabase.LuckyToyGift :
                gift == GameMessages.DirectionalGiftEnum.RandomStore ? LocalPlayerDatabase.RandomStoreGift :
                gift == GameMessages.DirectionalGiftEnum.Evolution ? LocalPlayerDatabase.EvolutionGift : LocalPlayerDatabase.FirstRechargeGift;
            info.isShowed = true;
            if (gift == GameMessages.DirectionalGiftEnum.FirstRecharge)
            {
                PlayerPrefs.SetInt("FirstRechargeGiftLastExpiredTime", info.expiredTimeStamp);
                PlayerPrefs.Save();
            }
        }
    }
}
