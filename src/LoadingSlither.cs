using UnityEngine;

/// <summary>
/// The snake crawling on the loading screen; its look is art, which the plain view has none of.
/// </summary>
public class LoadingSlither : MonoBehaviour
{
}
