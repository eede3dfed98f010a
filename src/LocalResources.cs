using System.Collections.Generic;

/// <summary>
/// A config table: its rows in file order, looked up by Id.
/// </summary>
public class LocalTable<T> : List<T> where T : IdBased
{
    public LocalTable() { }

    public LocalTable(IEnumerable<T> rows) : base(rows) { }

    /// <summary>
    /// The first row with this Id, or null when there is none.
    /// </summary>
    public T Get(int id)
    {
        for (int i = 0; i < Count; i++)
            if (this[i].Id == id)
                return this[i];
        return null;
    }

    public T Find(int id)
    {
        return Get(id);
    }
}

/// <summary>
/// The game's config tables, filled by GameSettings.ReLoadLocalResources.
/// </summary>
public static class LocalResources
{
    public static LocalTable<SkinInfo> SkinTable = new LocalTable<SkinInfo>();
    public static LocalTable<GuideInfo> GuideTable = new LocalTable<GuideInfo>();
    public static LocalTable<DropItem> DropItemTable = new LocalTable<DropItem>();
    public static LocalTable<ResidenceInfo> ResidenceTable = new LocalTable<ResidenceInfo>();
    public static LocalTable<ResidenceAwardInfo> ResidenceAwardTable = new LocalTable<ResidenceAwardInfo>();
    public static LocalTable<HangWidgetInfo> HangWidgetTable = new LocalTable<HangWidgetInfo>();
    public static LocalTable<GoodsInfo> GoodsTable = new LocalTable<GoodsInfo>();
    public static LocalTable<GradeInfo> GradeTable = new LocalTable<GradeInfo>();
    public static LocalTable<GradeMappingInfo> GradeMappingTable = new LocalTable<GradeMappingInfo>();
    public static LocalTable<SkillInfo> SkillTable = new LocalTable<SkillInfo>();
    public static LocalTable<DecorationInfo> DecorationTable = new LocalTable<DecorationInfo>();
    public static List<StoreInfo> StoreTable = new List<StoreInfo>();
    public static LocalTable<SkinActivityInfo> SkinActivityTable = new LocalTable<SkinActivityInfo>();
    public static LocalTable<WingsInfo> m_WingsTable = new LocalTable<WingsInfo>();
    public static LocalTable<TailPipeInfo> m_TailPipeTable = new LocalTable<TailPipeInfo>();
    public static LocalTable<SkinEvolutionInfo> m_SkinEvolutionTable = new LocalTable<SkinEvolutionInfo>();
    public static LocalTable<ErrorInfo> ErrorInfoTable = new LocalTable<ErrorInfo>();
    public static LocalTable<NotificationLocalInfo> NotificationLocalTable = new LocalTable<NotificationLocalInfo>();

    /// <summary>
    /// A player's grade is an Id of GradeMappingTable, whose GradeId names the GradeInfo row. A grade
    /// past the last mapping row gets the last row, one before the first row gets the first.
    /// </summary>
    public static GradeInfo GetGradeInfo(int grade, out GradeMappingInfo mappingInfo)
    {
        mappingInfo = null;
        foreach (GradeMappingInfo info in GradeMappingTable)
        {
            if (mappingInfo == null || info.Id <= grade)
                mappingInfo = info;
        }
        return mappingInfo == null ? null : GradeTable.Find(mappingInfo.GradeId);
    }
}
