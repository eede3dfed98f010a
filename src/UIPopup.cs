using UnityEngine;

/// <summary>
/// A popup window, opened through UILobby.Popup and closed through UILobby.GoBack.
/// </summary>
public class UIPopup : MonoBehaviour
{
    // Runs when the popup next closes, then is cleared.
    public Delegates.VoidCallback OnCloseOnce;
}
