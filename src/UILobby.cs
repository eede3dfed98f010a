using UnityEngine;

public class UILobby : MonoBehaviour
{
}
