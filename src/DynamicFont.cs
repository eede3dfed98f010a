/*
 * Persistent singleton that swaps a UI Text's font for an assigned replacement when the current
 * font's name matches one of two fixed names; any other font is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicFont : MonoBehaviour
{
    public Font m_Replace_Bold;
    public Font m_Replace_Narrow;

    private string m_BoldStr = "Replace_Bold";
    private string m_NarrowStr = "Replace_Narrow";

    public static DynamicFont Inst;

    private void Awake()
    {
        // A later copy destroys its own GameObject, so Inst keeps the first instance.
        if(Inst != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Inst = this;

        DontDestroyOnLoad(this);
    }

    public void ReplaceFont(Text text)
    {
        if(text.font.name == m_BoldStr)
        {
            text.font = m_Replace_Bold;
        }
        else if(text.font.name == m_NarrowStr)
        {
            text.font = m_Replace_Narrow;
        }
    }
}
