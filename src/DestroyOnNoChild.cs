/*
 * Destroys its GameObject on the first frame it has no child transforms.
 */
using UnityEngine;

public class DestroyOnNoChild : MonoBehaviour 
{
	void Update () 
	{
		if(this.transform.childCount == 0)
		{
			Destroy(this.gameObject);
		}
	}
}
