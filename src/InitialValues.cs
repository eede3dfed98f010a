/*
 * Stores an active flag and local position, rotation and scale as serialized data.
 */
using UnityEngine;

public class InitialValues : MonoBehaviour
{
    public bool m_Active;
    public Vector3 m_LocalPosition; 
    public Quaternion m_LocalRotation;
    public Vector3 m_LocalScale;
}
