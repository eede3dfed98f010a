using UnityEngine;

public class FixedBallInCircle : MonoBehaviour
{
    public Vector3 m_Center;
    public int m_Radius;
    public int m_BallRadius;

    void LateUpdate()
    {
        if(Vector2.Distance(m_Center,transform.localPosition) > m_Radius - m_BallRadius)
        {
            // Pulls the object back to m_Radius minus m_BallRadius, so the ball's edge stays inside.
            // For example, with radius 100, ball 20 and offset 90, the offset becomes 80.
            Vector3 endPos = m_Center + (transform.localPosition - m_Center).normalized * (m_Radius - m_BallRadius);
            transform.localPosition = endPos;
        }
    }

}
