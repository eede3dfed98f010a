using UnityEngine;

/// <summary>
/// The box opening window: shows the box that was opened (LocalPlayerDatabase.BoxID).
/// </summary>
public class BoxOpenUI : MonoBehaviour
{
    /// <summary>
    /// Opens a box of the given type id: the server grants it, the window (when given) shows it, then onComplete
    /// runs. A bottle is the award of the bottle ad; nothing runs when the server refuses.
    /// </summary>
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
