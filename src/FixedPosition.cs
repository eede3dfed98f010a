/*
 * Holds the world position at m_WorldPosition, set at Start and again in each LateUpdate while
 * m_UpdateEveryFrame is on, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixedPosition : MonoBehaviour
{
    public Vector3 m_WorldPosition;
    public bool m_UpdateEveryFrame = true;

    void Start()
    {
        SetPosition();
    }

    void LateUpdate()
    {
        if (m_UpdateEveryFrame)
        {
            SetPosition();
        }
    }

    void SetPosition()
    {
        transform.position = m_WorldPosition;
    }
}
