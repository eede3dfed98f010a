using UnityEngine;

public class UIPage : MonoBehaviour
{
}
