using UnityEngine;

public class AssetBundleUpdater : MonoBehaviour
{
}
