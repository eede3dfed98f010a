using UnityEngine;

public class DressLevelAwardItem : MonoBehaviour
{
}
