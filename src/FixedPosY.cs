/*
 * Pins the world Y position to m_PosY while keeping X and Z, at Start and in each LateUpdate while
 * m_UpdateEveryFrame is set, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixedPosY : MonoBehaviour
{
    public float m_PosY;
    public bool m_UpdateEveryFrame = true;

    void Start()
    {
        SetHeight();
    }

    void LateUpdate()
    {
        if (m_UpdateEveryFrame)
        {
            SetHeight();
        }
    }

    void SetHeight()
    {
        Vector3 pos = transform.position;
        pos.y = m_PosY;
        transform.position = pos;
    }
}
