using UnityEngine;

/// <summary>
/// A full-screen page of the lobby, shown and left through UILobby.GoToPage and GoBack.
/// </summary>
public class UIPage : MonoBehaviour
{
}
