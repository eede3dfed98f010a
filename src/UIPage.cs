using UnityEngine;

/// <summary>
/// A full-screen page of the lobby, shown through UILobby.GoToPage and left when another page is shown.
/// </summary>
public class UIPage : MonoBehaviour
{
}
