/*
 * Applies m_Rotation as world Euler angles at Start and in each LateUpdate while
 * m_UpdateEveryFrame is set, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixedRotation : MonoBehaviour
{
	public Vector3 m_Rotation;
    public bool m_UpdateEveryFrame = true;

	void Start()
	{
		SetRotation();
	}

    void LateUpdate()
    {
        if(m_UpdateEveryFrame)
        {
            SetRotation();
        }
    }

	void SetRotation()
	{
        transform.rotation = Quaternion.Euler(m_Rotation);
	}
}
