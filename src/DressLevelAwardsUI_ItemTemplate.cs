/// <summary>
/// Binds a list row by reading the integer "level" entry from the data and passing it to
/// m_ItemTemplate.SetInfo.
/// </summary>
class DressLevelAwardsUI_ItemTemplate
    {
            public LightUI.UIDataBinder m_Host;
            public DressLevelAwardItem m_ItemTemplate;

            public void Bind(LightUI.CommonDataCollection args)
            {
                int level = (int)args["level"];
                m_ItemTemplate.SetInfo(level);
            }
    }
