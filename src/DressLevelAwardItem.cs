using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the dress level awards list.
/// </summary>
public class DressLevelAwardItem : MonoBehaviour
{
    public Text m_Level;

    public void SetInfo(int level)
    {
        m_Level.text = level.ToString();
    }
}
