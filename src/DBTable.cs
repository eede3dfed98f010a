/// <summary>
/// Row types for the game's local data tables. Each class is a set of public fields with no
/// constructor, one object per row, and most rows derive from IdBased. StoreInfo, RandNameInfo and
/// SensitiveWordInfo stand alone and carry only their own fields. Behavior exists only in GradeInfo
/// and ShareTipsInfo, whose read-only properties split a pipe-delimited string column into an array
/// anew on every read. Nothing here keeps shared state or needs calls in a set order, and SkinInfo,
/// the first and largest row type, has no logic of its own.
/// </summary>
public class SkinInfo : IdBased
{//皮肤
  public string Name;
  public int ClothTypeID;
  public int AtlasId;
  /// <summary>
  /// None of the array fields in these row types has an initializer, so any array a row never
  /// assigns stays null and must be checked before indexing.
  /// </summary>
  public int[] SkinIndexArray;
  public int[] SkinCountArray;
  public int[] GlowIndexArray;
  public int[] GlowCountArray;
  public float GlowIntensity;
  public int HeadIndex;
  public int TailIndex;
  public int ShadowIndex;
  public string HeadSpritePath;
  public int ExchangeNum;
  public int PointCountOffset;
  public int IsCanShow;
  public string UnlockCondition;
  public string ShopIcon;
  public float DensityInterval;
  public float BodyScaler;
  public float GlowScaler;
  public string GetPieceStr;
  public int AccelarateFXId;
  public int NeckCount;
  public int[] NeckIndexArray;
  public int[] NeckCountArray;
  public int HemCount;
  public int[] HemIndexArray;
  public int[] HemCountArray;
  public string TailSpritePath;
  public string Desc;
  public int ResidenceID;
  public int SkillID;
  public int Quality;//品质【0】普通【1】红【2】黄【3】蓝
  public int SpecialObtainChannel;//是否是特殊渠道获取【0】否【1】是
  public int EnterLength;
  public int RespawnLength;
  public int Dexterity;//灵巧
  public int Charm;//魅力
  public int Star;//稀有度
  public string ClothHeadPath;//装饰头部
  public float ClothHeadOffset;//装饰头部偏移值
  public float ClothScale;//装饰缩放
  public int[] ClothTeamArray;//阵营对应index对应的终值；
  public int[] BeanIndexArray;
  public int Offset;
}

public class DecorationInfo : IdBased
{//装饰品表
  public string Name;
  public string DecorationSpritePath;
  public int SkinID;
  public int Sell;
  public int ShowPriority;
  public int Charm;//魅力
  public int[] ObtainChannel;//获取渠道数组
  public int Price_Type;//价格类型
  public int Price;//价格
}

public class ObtainChannelInfo : IdBased
{//获取渠道
  public string Title;
  public int[] Obtains;

}

public class ObtainChannelItemInfo : IdBased
{//获取渠道
  public string Name;
  public string Title;
  public string Desc;
  public string ConditionStr;
  public int ConditionType;
  public int ConditionValue;

}

public class DecorationComposeInfo : IdBased
{//装饰合成表
  /// <summary>
  /// 解锁皮肤的ID
  /// </summary>
  public int SkinId;
  /// <summary>
  /// 技能
  /// </summary>
  public int SkillId;
  /// <summary>
  /// 技能合成
  /// </summary>

  public int ComposeSkillId;
}

public class GradeActivityTableInfo : IdBased
{
  // 活动获得的宝箱
  public int BoxId;
  // 登出同段位奖励记录历史（进度）
  public int Progress;
  // 主要奖励
  public int[] MainAwards;
  /// <summary>
  /// Unlike the int MainAwards, these entries are strings, so any numeric use has to parse them
  /// first.
  /// </summary>
  public string[] MainAwardCounts;
}

public class SkillPreviewInfo : IdBased  /// 技能表
{
  public string Name;

  public int Beans;

  public string Dese;

  public string Obtain;

  public string BuffIcon;

  public int BuffTime;

  public int Type;
}

public class HangWidgetStoreInfo : IdBased  /// 挂件商店表 
{
  public string Name;

  public int HangWidgetID;

  public int costCoin;

  public int costDiamond;

  public int expiredTime;

  public int Renew;

}

public class HangWidgetGroupTable : IdBased  /// 首页挂件随机组
{
  public string Name;
  public int HangWidgetCount;
  public int ShowPriority;
  public int IsCanShow;
  public int UpFrameTime;
  public int DownFrameTime;
}

public class OrnamentGroupTable : IdBased  /// 预留随机组
{
  public string Name;
  public int Type;
  public int ShowPriority;
  public int IsCanShow;
  public int UpFrameTime;
  public int DownFrameTime;
}

public class TailPipeInfo : IdBased  /// 尾迹表
{
  public string PrefabName;
  public int SkinID;
  public string Icon;
  public string Desc;
  public int Priority;
  public int Quality;
  public int Charm;//魅力
  public int[] ObtainChannel;//获取渠道数组
  public int Price_Type; public int Price;
}

public class WingsInfo : IdBased  /// 翅膀表
{
  public string WingPrefabName;
  public int SkinID;
  public string Icon;
  public string Desc;
  public int Priority;
  public int Quality;
  public float WingsOffset;
  public float WingsYOffset;
  public int Charm;
  public int[] ObtainChannel;//获取渠道数组
  public int Price_Type; public int Price;
}

public class HangWidgetInfo : IdBased //挂件表
{
  public string Name;
  public string Icon;
  public int Quality;
  public int Priority;
  public int[] RopeCountArray;
  public int[] RopeIndexArray;
  public float RopeWidth;
  public string HandleSpritePath;    //挂件图
  public float HandleSize;
  public float DensityInterval;
  //阴影渲染
  public int ShadowId;
  public float ShadowOpacity;
  public float ShadowWidth;

  public int Sell;
  public int SkillID;
  public int CanRenew;
  public int StartTimeStamp;
  public int EndTimeStamp;
  public string EffectName;
  public float EffectOffset;
  public float EffectSize;
  public int[] ObtainChannel;//获取渠道数组
  public int Price_Type;
  public int Price;
  public int IsCanShow;
  public int HangWidgetGroupID; public int Charm;
}

public class ErrorInfo : IdBased
{
  public string Error;

  public bool CanReLogin;

  public bool CanQuitGame;

  public bool OnlyOKBox;
}

public class GradeMappingInfo : IdBased
{
  public int GradeId;

  public int Star;

  public int StarCount;

  public int[] LevelUpMedalId1;

  public int[] LevelUpMedalCount1;

  public int[] LevelUpMedalId2;

  public int[] LevelUpMedalCount2;
}

public class GradeMappingInfoBattleRoyale : IdBased
{
  public int MinGrade;

  public int LevelUpMedalId;

  public int LevelUpMedalCount;
}

public class GradeInfo : IdBased
{
  public string Name;

  public string Icon;

  /// <summary>
  /// Builds a fresh array from SeasonBonusId on every read, so a caller that indexes it in a loop
  /// should read it once into a local. A null or empty column gives an empty array; otherwise each
  /// '|' piece is parsed, so "101|102" yields {101, 102}.
  /// </summary>
  public int[] SeasonBonusIds
  {
    get
    {
      if (string.IsNullOrEmpty(SeasonBonusId))
      {
        return new int[0];
      }
      string[] temp = SeasonBonusId.Split('|');
      int[] result = new int[temp.Length];
      for (int i = 0; i < temp.Length; i++)
      {
        // int.Parse throws FormatException on any piece that is not a plain integer, including the
        // empty piece that "101||102" or a trailing '|' produces.
        result[i] = int.Parse(temp[i]);
      }
      return result;
    }
  }

  /// <summary>
  /// Parses SeasonBonusNumber the same way as SeasonBonusIds, so "5|10" gives {5, 10}. The two
  /// arrays are built separately, and nothing checks that their lengths match.
  /// </summary>
  public int[] SeasonBonusNumbers
  {
    get
    {
      if (string.IsNullOrEmpty(SeasonBonusNumber))
      {
        return new int[0];
      }
      string[] temp = SeasonBonusNumber.Split('|');
      int[] result = new int[temp.Length];
      for (int i = 0; i < temp.Length; i++)
      {
        result[i] = int.Parse(temp[i]);
      }
      return result;
    }
  }

  /// <summary>
  /// A struct, so if nothing assigns it, it stays all zero: black with zero alpha, which is fully
  /// transparent.
  /// </summary>
  public UnityEngine.Color Color;

  public UnityEngine.Color OutLineColor;

  public int BoxId;

  public int SkinId;

  public string BoxTips;

  public string SeasonEndTips;

  public string SeasonBonusId;

  public string SeasonBonusNumber;

  public string NameIcon;

  public string Background;

  public string UpGradeDesc;

  public string NewSeasonGradeDesc1;

  public string NewSeasonGradeDesc2;

  public string ReceiveReward;
}

/// <summary>
/// Unlike the IdBased rows, a row here inherits no fields and holds nothing but its Name.
/// </summary>
public class RandNameInfo
{
  public string Name;
}

public class SensitiveWordInfo
{
  public string Name;
}

public class ShareTipsInfo : IdBased
{
  public string DescFormat;

  public string DescFormat2;

  /// <summary>
  /// Splits DescFormat2 on '|' at each read with no null check. A null column throws
  /// NullReferenceException, an empty one gives a one-element array holding "", and "a|b" gives
  /// {"a", "b"}.
  /// </summary>
  public string[] DescFormat2Text
  {
    get
    {
      return DescFormat2.Split('|');
    }
  }
}

public class TeamLocalInfo : IdBased
{
  public string Name;

  public string FlagSprite;

  public string CupNo1Sprite;

  public string CupNo2Sprite;

  public string CupNo3Sprite;

  /// <summary>
  /// Held as a string, unlike the UnityEngine.Color fields of GradeInfo, so it has to be converted
  /// before it can be used as a color.
  /// </summary>
  public string Color;
}

public class NotificationLocalInfo : IdBased
{
  public string Title;

  public string Desc;

  public int RepeatInterval;
}

public class PlayModeInfo : IdBased
{
  public string Name;

  public string AlreadyInGameTips;

  public string Status;
}

public class SkillInfo : IdBased
{//技能
  public string SkillName;//技能名字
  public int TypeId;//技能类型
  public string Desc;//技能描述
  public string DescObtain;//获得技能描述
  public string DescInBattle; //技能对战描述
  public string Brief;//技能简介
  public string Icon;//技能图标
  public string DescIcon;//技能说明图标
  public bool ShowInBattle;//是否展示在对战中展示
  public int SkillLevel;//技能等级
  public int Quality;//技能品质
  public string SetOffPrompt;
  public int SetOffPromptTimes;
  public int SetOffPromptCD;
  public string ActivatePrompt;
  public int ActivatePromptTimes;
  public int ActivatePromptCD;
  public float SkillRange;//吃豆范围
}

public class GuideInfo : IdBased
{// guide table
  public string FlagName;// storage field name
  public string SceneName;// guide scene
}

/// <summary>
/// Row ids are the item id times ten plus the drop type value, and TypeId is the item id.
/// </summary>
public class DropItem : IdBased
{// drop item table
  /// <summary>
  /// As an example of the id rule above, item 12 with a drop type whose value is 3 sits in row 123
  /// with TypeId 12.
  /// </summary>
  public GameMessages.DropItemType Type;
  public int TypeId;
}

public class ResidenceInfo : IdBased
{// residence table
  public int[] Awards;// residence award ids
  public int UpFrameTimeLeft;
  public int DownFrameTimeLeft;
}

public class ResidenceAwardInfo : IdBased
{// residence award table
  public int Reach;// forever skins needed
}

public class GoodsInfo : IdBased
{// goods table
  public string AppStoreKey;
  public string GpStoreKey;
}

/// <summary>
/// Conditions is indexed like Awards, one threshold for each award.
/// </summary>
public class SkinActivityInfo : IdBased
{// skin activity table
  public int ResidenceId;
  public int[] Awards;
  public int[] Conditions;
  public int StartTime;
  public int EndTime;
}

public class SkinEvolutionInfo : IdBased
{// evolution point table
  public int ItemId;// drop item id
}

/// <summary>
/// Not IdBased: the store table's columns are lower case. canUseAll is 0 or 1, and getType lists
/// the obtain ways by name, for example "Buy|Compose".
/// </summary>
public class StoreInfo
{// skin store table
  public int id;
  public int skinID;
  public int costCoin;
  public int costDiamond;
  public int expiredTime;
  public int pos;
  public int needPieces;
  public int canUseAll;
  public int startTimeStamp;
  public int endTimeStamp;
  public string getType;
}
