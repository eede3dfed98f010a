using UnityEngine;

public class LoadingSlither : MonoBehaviour
{
}
