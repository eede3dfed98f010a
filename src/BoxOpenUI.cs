using UnityEngine;

/// <summary>
/// The box opening window: shows the box that was opened (LocalPlayerDatabase.BoxID).
/// </summary>
public class BoxOpenUI : MonoBehaviour
{
    // The server grants the box as the bottle ad's award (the one box type its callers open).
    public static void OpenBoxByTypeID(BoxOpenUI ui, int typeID, GameMessages.BoxType boxType, Delegates.VoidCallback onComplete)
    {
        LocalPlayerDatabase.ReceiveAdAward((int)GameMessages.ADawardType.AD_BOTTLE, delegate
        {
            LocalPlayerDatabase.BoxID = typeID;
            if (ui != null)
            {
                ui.gameObject.SetActive(true);
            }
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
}
