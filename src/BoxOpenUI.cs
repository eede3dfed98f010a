using UnityEngine;

public class BoxOpenUI : MonoBehaviour
{
}
