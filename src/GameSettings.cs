/*
 * Holds one lazily made settings object whose ReLoadLocalResources fills every LocalResources
 * table from JSON text assets found through DynamicResources. Each table goes through LoadRows,
 * which reads and parses one asset. All but the store table are then wrapped by LoadTable into a
 * LocalTable searchable by Id. A table whose asset is missing is logged and left empty, and the
 * remaining tables still load. OnHandStatusChanged is only a delegate slot here; raising it is
 * left to other code.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Client settings: loads the config tables and carries the hand-status event of the screen.
/// </summary>
public class GameSettings
{
    static GameSettings m_Inst;

    public static GameSettings Inst
    {
        get
        {
            if (m_Inst == null)
                m_Inst = new GameSettings();
            return m_Inst;
        }
    }

    /// <summary>
    /// Raised when the screen layout changes (FixedResolutionAspect).
    /// </summary>
    public Delegates.VoidCallback OnHandStatusChanged;

    /// <summary>
    /// Reads every table from its JSON file Tables/&lt;name&gt; through DynamicResources, so a loaded
    /// asset bundle's copy wins over the shipped one.
    /// </summary>
    public void ReLoadLocalResources()
    {
        // Each assignment swaps in a new table object rather than refilling the old one, so a
        // reference to a table taken before a reload keeps the old rows.
        LocalResources.SkinTable = LoadTable<SkinInfo>("SkinTable");
        LocalResources.GuideTable = LoadTable<GuideInfo>("GuideTable");
        LocalResources.DropItemTable = LoadTable<DropItem>("DropItemTable");
        LocalResources.ResidenceTable = LoadTable<ResidenceInfo>("ResidenceTable");
        LocalResources.ResidenceAwardTable = LoadTable<ResidenceAwardInfo>("ResidenceAwardTable");
        LocalResources.HangWidgetTable = LoadTable<HangWidgetInfo>("HangWidgetTable");
        LocalResources.GoodsTable = LoadTable<GoodsInfo>("GoodsTable");
        LocalResources.GradeTable = LoadTable<GradeInfo>("GradeTable");
        LocalResources.GradeMappingTable = LoadTable<GradeMappingInfo>("GradeMappingTable");
        LocalResources.SkillTable = LoadTable<SkillInfo>("SkillTable");
        LocalResources.DecorationTable = LoadTable<DecorationInfo>("DecorationTable");
        LocalResources.StoreTable = LoadRows<StoreInfo>("StoreTable");
        LocalResources.SkinActivityTable = LoadTable<SkinActivityInfo>("SkinActivityTable");
        LocalResources.m_WingsTable = LoadTable<WingsInfo>("WingsTable");
        LocalResources.m_TailPipeTable = LoadTable<TailPipeInfo>("TailPipeTable");
        LocalResources.m_SkinEvolutionTable = LoadTable<SkinEvolutionInfo>("SkinEvolutionTable");
        LocalResources.ErrorInfoTable = LoadTable<ErrorInfo>("ErrorInfoTable");
        LocalResources.NotificationLocalTable = LoadTable<NotificationLocalInfo>("NotificationLocalTable");
    }

    /// <summary>
    /// When a file repeats an Id, Get on the resulting table finds the first row with it.
    /// </summary>
    static LocalTable<T> LoadTable<T>(string name) where T : IdBased
    {
        return new LocalTable<T>(LoadRows<T>(name));
    }

    static List<T> LoadRows<T>(string name)
    {
        TextAsset asset = DynamicResources.Load<TextAsset>("Tables/" + name);
        // A missing asset yields an empty list, so Get on that table returns null for every id.
        if (asset == null)
        {
            Debugger.LogError("GameSettings: table not found: " + name);
            return new List<T>();
        }
        return JsonUtility.FromJson<List<T>>(asset.text);
    }
}
