/*
 * Forces the attached Camera's aspect to m_Aspect at Start and, while m_UpdateEveryFrame is set,
 * after each frame's updates, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixedCameraAspect : MonoBehaviour
{
    public bool m_UpdateEveryFrame = true;
    public float m_Aspect = 1;

    void Start()
    {
        SetAspect();
    }

    void LateUpdate()
    {
        if(m_UpdateEveryFrame)
        {
            SetAspect();
        }
    }
     
    private void SetAspect()
    {
        GetComponent<Camera>().aspect = m_Aspect;
    }
}
