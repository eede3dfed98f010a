using UnityEngine;

public class UIPopup : MonoBehaviour
{
}
