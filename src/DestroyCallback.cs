/*
 * Gives callers, such as animation or UI events, a way to destroy this component's whole
 * GameObject, either deferred or at once.
 */
using UnityEngine;

public class DestroyCallback : MonoBehaviour {

    public void DestroyThis()
    {
        Destroy(this.gameObject);
    }

    public void DestroyThisImmediate()
    {
        DestroyImmediate(this.gameObject);
    }
}
