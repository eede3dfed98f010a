/*
 * Destroys its GameObject m_Time seconds after Start runs.
 */
using UnityEngine;

public class DestroyOnTime : MonoBehaviour {

    public float m_Time = 1f;

    private void Start()
    {
        Destroy(this.gameObject, m_Time);
    }
}
