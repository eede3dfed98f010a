using UnityEngine;

public class AccountManageUI : MonoBehaviour
{
}
