/*
 * Copies m_Target's offsetMin and offsetMax onto this RectTransform after each frame's updates,
 * only on frames when the target's hasChanged flag is set.
 */
using UnityEngine;

public class MatchRectTransform : MonoBehaviour 
{
    public RectTransform m_Target;

    RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    
    void LateUpdate () 
    {
        Match();
    }

    void Match()
    {
        if (m_Target.hasChanged)
        {
            rectTransform.offsetMin = m_Target.offsetMin;
            rectTransform.offsetMax = m_Target.offsetMax;
        }
    }
}
