/*
 * Helper routines for the static LocalPlayerDatabase: box lookup and removal, guide flags, a
 * per-role recent-teammate list and other per-role PlayerPrefs values, an app store rating prompt,
 * voice upload, month and expiry strings, ad and chat checks, directional gift fetching and
 * popups, store price caching, module status refreshes and login rollback. All of it works on
 * static state of the class, such as BoxListInfo, LoginInfo, PlayerInfo, Settings, the four gift
 * fields and SkuDetails. Most PlayerPrefs keys end with LoginInfo.roleID, so LoginInfo must be set
 * before those calls. Server replies arrive in GameHttpManager callbacks, which overwrite that
 * state and then raise the matching change callbacks. GetSkuDetails reads the dictionary that
 * InitSkuDetails creates, so InitSkuDetails must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class LocalPlayerDatabase
{
  public class HistoryAccount
  {
    public string accountName;
    public string loginKey;
    public GameMessages.PlatformID pfID;
  }

  public class LastLoginInfo
  {
    public string openID;
    public string sign;
    public int timeStamp;
    public int localTimeStamp;
  }

    #region Box

  /// <summary>
  /// Scans boxList in order and returns the first entry whose boxPosition matches. A null
  /// BoxListInfo, a null list or no match all return null.
  /// </summary>
  public static GameMessages.BoxItemInfo FindOneBoxListInfo(int boxPosition)
  {
    if (BoxListInfo == null || BoxListInfo.boxList == null)
    {
      return null;
    }
    for (int i = 0; i < BoxListInfo.boxList.Length; i++)
    {
      if (BoxListInfo.boxList[i].boxPosition == boxPosition)
      {
        return BoxListInfo.boxList[i];
      }
    }
    return null;
  }

  /// <summary>
  /// 丢弃盒子
  /// </summary>
  /// <param name="boxPosition"></param>
  public static void DeleteBoxListInfo(int boxPosition)
  {
    // Unlike FindOneBoxListInfo, this needs BoxListInfo and boxList to be non-null. Only the first
    // box at that position is removed. The list is written back as a new array, so a caller still
    // holding the old array keeps seeing the box.
    List<GameMessages.BoxItemInfo> lst = BoxListInfo.boxList.ToList();
    for (int i = 0; i < lst.Count; i++)
    {
      if (lst[i].boxPosition == boxPosition)
      {
        lst.RemoveAt(i);
        break;
      }
    }
    BoxListInfo.boxList = lst.ToArray();
    // Fires even when no box matched, so listeners must cope with an unchanged list.
    Invoke(OnBoxInfoChanged);
  }

  #endregion

    /// <summary>
    /// Both Invoke overloads skip a null callback, so raising an event that nobody subscribed to
    /// does nothing.
    /// </summary>
    private static void Invoke(Delegates.VoidCallback callback)
  {
    if (callback != null) callback();
  }

  private static void Invoke(Delegates.UIntCallback callback, uint value)
  {
    if (callback != null) callback(value);
  }

  /// <summary>
  /// 初始化引导状态
  /// </summary>
  private static void InitializeGuideValues()
  {
    // Runs only while m_GuideValues is null. It seeds the Id of every guide row as false. The
    // indexer assignment lets a duplicate Id collapse into one entry instead of throwing, as Add
    // would. Rows added to GuideTable after the first call are not picked up.
    if (m_GuideValues == null)
    {
      m_GuideValues = new Dictionary<int, bool>();
      for (int i = 0; i < LocalResources.GuideTable.Count; i++)
      {
        GuideInfo info = LocalResources.GuideTable[i];
        m_GuideValues[info.Id] = false;
      }
    }
  }

  #region recent_teammates

  /// <summary>
  /// 是否本地存有近期玩过的队友
  /// </summary>
  /// <returns></returns>
  public static bool HasRecentTeammates()
  {
    // The key ends with LoginInfo.roleID, so each role has its own list, and LoginInfo must be set
    // before this call.
    return PlayerPrefs.HasKey(RECENT_TEAMMATES_PREF_KEY + LoginInfo.roleID);
  }

    /// <summary>
    /// Returns the array from the stored JSON. When no key is stored, it returns an empty array
    /// rather than null.
    /// </summary>
    public static uint[] LoadRecentTeammatesLocal()
  {
    if (HasRecentTeammates())
    {
      string str = PlayerPrefs.GetString(RECENT_TEAMMATES_PREF_KEY + LoginInfo.roleID);
      RecentTeammatesLocalCache teammates = JsonUtility.FromJson<RecentTeammatesLocalCache>(str);
      return teammates.roleID;
    }
    return new uint[0];
  }

  /// <summary>
  /// 缓存近期玩过的队友
  /// </summary>
  /// <param name="roleID"></param>
  public static void SaveRecentTeammatesLocal(uint[] roleID)
  {
    RecentTeammatesLocalCache cachedRecentTeammates;
    cachedRecentTeammates = new RecentTeammatesLocalCache();
    // Merges the incoming ids into the stored list. Each incoming id is first removed from the old
    // list, and then all incoming ids are appended, so the newest teammates sit at the end.
    List<uint> teammateIDs = new List<uint>(LoadRecentTeammatesLocal());

    for (int i = 0; i < roleID.Length; i++)
    {
      if (teammateIDs.Contains(roleID[i]))
      {
        // List.Remove drops only the first match. Ids repeated inside roleID itself are all
        // appended below, so they can be stored twice.
        teammateIDs.Remove(roleID[i]);
      }
    }

    teammateIDs.AddRange(roleID);
    if (teammateIDs.Count > RECENT_TEAMMATES_RECORD_LENGTH)
    {
      // Trims from the front so that the last RECENT_TEAMMATES_RECORD_LENGTH ids survive. With a
      // limit of 3, stored [1,2,3] plus incoming [2,4] becomes [1,3] after removal, [1,3,2,4]
      // after the append, and [3,2,4] after trimming.
      teammateIDs.RemoveRange(0, teammateIDs.Count - RECENT_TEAMMATES_RECORD_LENGTH);
    }

    cachedRecentTeammates.roleID = teammateIDs.ToArray();
    string teammatesStr = JsonUtility.ToJson(cachedRecentTeammates);

    PlayerPrefs.SetString(RECENT_TEAMMATES_PREF_KEY + LoginInfo.roleID, teammatesStr);
  }

  /// <summary>
  /// JsonUtility serializes objects, not a bare top-level array, so the ids travel inside this
  /// single-field struct.
  /// </summary>
  [Serializable]
  private struct RecentTeammatesLocalCache
  {
    public uint[] roleID;
  }

  #endregion

  #region 给appStore提交星星数据

  public static void CanSetAppStoreStar()
  {
    int time = PlayerPrefs.GetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStarTime" + VirtualUniqueDeviceID.ID, 0);
    // Both keys combine roleID, a name and the device ID. The prompt is held back until 604800
    // seconds (7 days) have passed since the stored time. When no time is stored it reads as 0, so
    // the first check passes.
    int haveUpStar = PlayerPrefs.GetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStar" + VirtualUniqueDeviceID.ID, 0);
    // 大于7天可提交
    if (UtcTimeStamp.LocalNow() - time < 60 * 60 * 24 * 7)
    {
      return;
    }

    // There are three tiers, and each prompts at most once. A bestOverall of 3 to 9 is tier 1. Any
    // other value under 30 is tier 2, including values below 3, which fail the first test. Values
    // of 30 or more are tier 3. haveUpStar holds the highest tier prompted, so 12 with a stored 1
    // prompts and stores 2, while 5 with a stored 2 does nothing.
    if (PlayerInfo.bestOverall >= 3 && PlayerInfo.bestOverall < 10)
    {
      if (haveUpStar < 1)
      {
        PlatformUtility.SetIosStoreStar();
        // Writes the tier and the prompt time together, which restarts the 7-day wait before the
        // next tier can prompt.
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStar" + VirtualUniqueDeviceID.ID, 1);
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStarTime" + VirtualUniqueDeviceID.ID, UtcTimeStamp.LocalNow());
      }
    }
    else if (PlayerInfo.bestOverall < 30)
    {
      if (haveUpStar < 2)
      {
        PlatformUtility.SetIosStoreStar();
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStar" + VirtualUniqueDeviceID.ID, 2);
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStarTime" + VirtualUniqueDeviceID.ID, UtcTimeStamp.LocalNow());
      }
    }
    else
    {
      if (haveUpStar < 3)
      {
        PlatformUtility.SetIosStoreStar();
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStar" + VirtualUniqueDeviceID.ID, 3);
        PlayerPrefs.SetInt(LocalPlayerDatabase.LoginInfo.roleID + "SetAppStoreStarTime" + VirtualUniqueDeviceID.ID, UtcTimeStamp.LocalNow());
      }
    }
  }

  #endregion

  #region 语音聊天

  /// <summary>
  /// 网络请求部分
  /// </summary>
  /// <param name="info">语音url 和 语音时长</param>
  /// <param name="type">语音类型  群聊（房间），私聊预留</param>
  public static void UploadVoiceInfo(GameMessages.AudioUploadInfo info, GameMessages.AudioTypes type, Delegates.ObjectCallback<GameMessages.HttpResponseSaveAudioInfo> onSuccess = null, Delegates.VoidCallback onFailure = null)
  {
    // onSuccess gets the response through a local variable: the first callback stores it and the
    // second passes it on. If the second callback runs without the first, onSuccess receives null.
    GameMessages.HttpRequestSaveAudioInfo msg = new GameMessages.HttpRequestSaveAudioInfo();
    msg.type = (int)type;
    msg.uploadUrl = info.uploadUrl;
    msg.timeSec = info.timeSec;
    GameMessages.HttpResponseSaveAudioInfo response = null;
    GameHttpManager.Inst.Send(msg,
      new Delegates.ObjectCallback<GameMessages.HttpResponseSaveAudioInfo>((GameMessages.HttpResponseSaveAudioInfo responseInfo) =>
      {
        response = responseInfo;
      }),
      () =>
      {
        if (onSuccess != null)
          onSuccess(response);
      },
      onFailure);
  }

  #endregion

  /// <summary>
  /// 通话方式赛季转换
  /// </summary>
  /// <param name="month"></param>
  /// <returns></returns>
  public static string GetSeasonStr(int month)
  {
    // Any month outside 1 to 12 matches no case and returns an empty string; GetMonthStr below
    // does the same.
    string seasonStr = string.Empty;

    switch (month)
    {
      case 1:
        seasonStr = "Jan.Season";
        break;
      case 2:
        seasonStr = "Feb.Season";
        break;
      case 3:
        seasonStr = "Mar.Season";
        break;
      case 4:
        seasonStr = "Apr.Season";
        break;
      case 5:
        seasonStr = "May.Season";
        break;
      case 6:
        seasonStr = "June.Season";
        break;
      case 7:
        seasonStr = "July.Season";
        break;
      case 8:
        seasonStr = "Aug.Season";
        break;
      case 9:
        seasonStr = "Sep.Season";
        break;
      case 10:
        seasonStr = "Oct.Season";
        break;
      case 11:
        seasonStr = "Nov.Season";
        break;
      case 12:
        seasonStr = "Dec.Season";
        break;
    }
    return seasonStr;
  }

  public static void TrackEvent(string eventStr)
  {
    AndroidSDKAdapter.Instance.TrackEvent(eventStr);
  }

  /// <summary>
  /// 主页面月份数转换
  /// </summary>
  /// <param name="month"></param>
  /// <returns></returns>
  public static string GetMonthStr(int month)
  {
    string monthStr = string.Empty;
    switch (month)
    {
      case 1:
        monthStr = "Jan.";
        break;
      case 2:
        monthStr = "Feb.";
        break;
      case 3:
        monthStr = "Mar.";
        break;
      case 4:
        monthStr = "Apr.";
        break;
      case 5:
        monthStr = "May.";
        break;
      case 6:
        monthStr = "June.";
        break;
      case 7:
        monthStr = "July.";
        break;
      case 8:
        monthStr = "Aug.";
        break;
      case 9:
        monthStr = "Sep.";
        break;
      case 10:
        monthStr = "Oct.";
        break;
      case 11:
        monthStr = "Nov.";
        break;
      case 12:
        monthStr = "Dec.";
        break;
    }
    return monthStr;
  }

  /// <summary>
  /// 装饰过期剩余时间
  /// </summary>
  /// <param name="timeInt"></param>
  /// <returns></returns>
  public static string GetExpiredTime(int timeInt)
  {
    //大于5年返回  n 年
    if (timeInt > 5 * 365 * 24 * 60 * 60)
    {
      // Takes seconds and rounds up by truncating division plus one. Above 5 years (157680000 s)
      // it counts 365-day years, so exactly 6 years gives 7.
      return (timeInt / (365 * 24 * 60 * 60) + 1) + Localization.AdornmentYear;
    }
    //大于1月返回n个月
    if (timeInt > 31 * 24 * 60 * 60)
    {
      // Counts 31-day months. For example, 40 days is 3456000 s, and 3456000 / 2678400 = 1, plus 1
      // gives 2 months.
      return (timeInt / (31 * 24 * 60 * 60) + 1) + Localization.AdornmentMonth;
    }
    if (timeInt > 1 * 24 * 60 * 60)
    {
      // Only this branch subtracts 1 first, so an exact day count is not rounded up. 172800 s
      // gives 172799 / 86400 + 1 = 2 days, while 172801 s gives 3.
      return ((timeInt - 1) / (1 * 24 * 60 * 60) + 1) + Localization.AdornmentDay;
    }
    if (timeInt > 1 * 60 * 60)
    {
      // Without that subtraction, an exact hour count goes up by one: 7200 s gives 7200 / 3600 + 1
      // = 3 hours.
      return (timeInt / (1 * 60 * 60) + 1) + Localization.AdornmentHour;
    }
    // Everything up to one hour lands here. 60 s gives 2 minutes, and 0 or any negative value down
    // to -59 gives 1, because integer division truncates toward zero.
    return (timeInt / (1 * 60) + 1) + Localization.AdornmentMinute;
  }

  /// <summary>
  /// 是否能播放插屏广告
  /// </summary>
  /// <returns></returns>
  public static bool CanShowInterstitialAd()
  {
    // A null PlayerInfo counts as status 0. The ad is allowed only when Settings is non-null, its
    // CanShowInterstitialAd is set and the status is 0 or 3. Any other status, such as 1 or 2,
    // blocks it.
    int firstChargeStatus = PlayerInfo == null ? 0 : PlayerInfo.firstChargeStatus;
    //充值状态不为0和3时不显示广告
    bool notShowAdType = firstChargeStatus != 0 && firstChargeStatus != 3;
    //服务器返回canShow且玩家充值状态为0或3时显示广告
    if (Settings != null && Settings.CanShowInterstitialAd && !notShowAdType)
    {
      return true;
    }
    return false;
  }

  /// <summary>
  /// 聊天界面解析message
  /// </summary>
  /// <returns></returns>
  public static bool IsAudio(string messageStr)
  {
    // A message counts as audio only when splitting on '#' gives exactly three pieces, the first
    // is exactly "Recoder", and the third contains "http" anywhere (case-sensitive). The middle
    // piece is not checked. "Recoder#7#httpX" counts as audio and "Recoder#7#a#http" does not. A
    // null message throws.
    string[] splitMessage = messageStr.Split('#');
    if (splitMessage.Length != 3)
      return false;
    if (splitMessage[0] != "Recoder")
      return false;
    if (!splitMessage[2].Contains("http"))
      return false;
    return true;
  }

  /// <summary>
  /// 定向礼包状态监测
  /// </summary>
  /// <param name="type"></param>
  /// <returns>true 可以使用获取    false 只是数据监测</returns>
  public static bool CheckDirectionalGiftState(GameMessages.DirectionalGiftEnum type)
  {
    // For Login, the result is true only while all four gift fields are still null. For other
    // types, a null gift gives true. Otherwise the gift must be gone (giftId <= 0 or
    // expiredTimeLeft <= 0) and its refreshTimeLeft must also be <= 0. So giftId 5,
    // expiredTimeLeft 0 and refreshTimeLeft 10 gives false, and refreshTimeLeft 0 gives true. An
    // enum value with no case behaves like a null gift.
    bool canCheck = false;
    GameMessages.DirectionalGift gift = null;
    switch (type)
    {
      case GameMessages.DirectionalGiftEnum.Login:
        return IsFristCheckDirectionalGift();
      case GameMessages.DirectionalGiftEnum.LuckyToy:
        gift = LuckyToyGift;
        break;
      case GameMessages.DirectionalGiftEnum.RandomStore:
        gift = RandomStoreGift;
        break;
      case GameMessages.DirectionalGiftEnum.Evolution:
        gift = EvolutionGift;
        break;
      case GameMessages.DirectionalGiftEnum.FirstRecharge:
        gift = FirstRechargeGift;
        break;
    }
    if (gift == null)
      return true;
    canCheck = gift.giftId <= 0 || gift.expiredTimeLeft <= 0;
    if (canCheck)
      canCheck = gift.refreshTimeLeft <= 0;

    return canCheck;
  }

  /// <summary>
  /// 全部礼包数据是否第一次初始化完成
  /// </summary>
  /// <returns></returns>
  public static bool IsFristCheckDirectionalGift()
  {
    return LuckyToyGift == null && RandomStoreGift == null && EvolutionGift == null && FirstRechargeGift == null;
  }
  /// <summary>
  /// 检测定向礼包刷新期不
  /// </summary>
  /// <param name="type"></param>
  public static void CheckDirectionalGift(GameMessages.DirectionalGiftEnum type, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
  {
    // When the state check fails, onFailure runs and no request is sent.
    if (!CheckDirectionalGiftState(type))
    {
      if (onFailure != null)
        onFailure();
      return;
    }

    if (type == GameMessages.DirectionalGiftEnum.Login)
    {
      GameMessages.HttpRequestDirectionalGiftForLogin msg = new GameMessages.HttpRequestDirectionalGiftForLogin();
      GameHttpManager.Inst.Send(msg, (GameMessages.HttpResponseDirectionalGifts response) =>
      {
        // The login reply sets all four gifts, and three must be non-null because isShowed is
        // written on them right away. FirstRechargeGift is left to CheckFirstRechargeGift, which
        // needs this assignment done first. The change event fires only after both steps.
        LuckyToyGift = response.luckyToyGift;
        RandomStoreGift = response.randomStoreGift;
        EvolutionGift = response.evolutionGift;
        FirstRechargeGift = response.firstRechargeGift;
        LuckyToyGift.isShowed = true;
        RandomStoreGift.isShowed = true;
        EvolutionGift.isShowed = true;
        CheckFirstRechargeGift();
        if (OnDirectionalGiftDataChanged != null)
          OnDirectionalGiftDataChanged();

      }, onSuccess, onFailure);
    }
    else
    {
      GameMessages.HttpRequestDirectionalGift msg = new GameMessages.HttpRequestDirectionalGift();
      msg.type = (int)type;
      GameHttpManager.Inst.Send(msg, (GameMessages.HttpResponseDirectionalGift response) =>
      {
        // type is captured from the call, so the single gift in the reply lands in the field for
        // the requested type. The Login type never reaches this branch.
        switch (type)
        {
          case GameMessages.DirectionalGiftEnum.LuckyToy:
            LuckyToyGift = response.gift;
            break;
          case GameMessages.DirectionalGiftEnum.RandomStore:
            RandomStoreGift = response.gift;
            break;
          case GameMessages.DirectionalGiftEnum.Evolution:
            EvolutionGift = response.gift;
            break;
          case GameMessages.DirectionalGiftEnum.FirstRecharge:
            FirstRechargeGift = response.gift;
            break;
        }
        if (OnDirectionalGiftDataChanged != null)
          OnDirectionalGiftDataChanged();
      }, onSuccess, onFailure);
    }


  }


  /// <summary>
  /// 检测定向礼包即将到期
  /// </summary>
  public static void CheckDirectionalGiftSoonExpire()
  {
    // Opens one dialog for each gift that is live and has under 3600 seconds left, so one call can
    // open up to three dialogs. FirstRechargeGift is not checked here.
    if (LuckyToyGift != null && LuckyToyGift.giftId > 0 && LuckyToyGift.expiredTimeLeft > 0 && LuckyToyGift.expiredTimeLeft < 3600)
    {
      ConfirmCtrl.Inst.ShowConfirmUI(GameMessages.ConfirmType.DirectionalGiftSoonExpire, GameMessages.DirectionalGiftEnum.LuckyToy);
    }

    if (RandomStoreGift != null && RandomStoreGift.giftId > 0 && RandomStoreGift.expiredTimeLeft > 0 && RandomStoreGift.expiredTimeLeft < 3600)
    {
      ConfirmCtrl.Inst.ShowConfirmUI(GameMessages.ConfirmType.DirectionalGiftSoonExpire, GameMessages.DirectionalGiftEnum.RandomStore);
    }

    if (EvolutionGift != null && EvolutionGift.giftId > 0 && EvolutionGift.expiredTimeLeft > 0 && EvolutionGift.expiredTimeLeft < 3600)
    {
      ConfirmCtrl.Inst.ShowConfirmUI(GameMessages.ConfirmType.DirectionalGiftSoonExpire, GameMessages.DirectionalGiftEnum.Evolution);
    }
  }

  /// <summary>
  /// 检测是否弹定向礼包
  /// </summary>
  /// <param name="type"></param>
  public static void ShowDirectionalGift(GameMessages.DirectionalGiftEnum type, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
  {
    GameMessages.DirectionalGift gift = null;
    switch (type)
    {
      case GameMessages.DirectionalGiftEnum.LuckyToy:
        gift = LuckyToyGift;
        break;
      case GameMessages.DirectionalGiftEnum.RandomStore:
        gift = RandomStoreGift;
        break;
      case GameMessages.DirectionalGiftEnum.Evolution:
        gift = EvolutionGift;
        break;
      case GameMessages.DirectionalGiftEnum.FirstRecharge:
        gift = FirstRechargeGift;
        break;
    }
    //没有次数了
    if (gift == null || gift.giftId <= 0 || gift.expiredTimeLeft <= 0 || gift.isShowed)
    {
      // A missing, empty, expired or already shown gift opens nothing. Login has no case above, so
      // its gift stays null and the method returns here. This method does not set isShowed.
      return;
    }
    if (type != GameMessages.DirectionalGiftEnum.Login)
      ConfirmCtrl.Inst.ShowConfirmUI(GameMessages.ConfirmType.DirectionalGift, type);
  }

  /// <summary>
  /// 首次充值礼包刷新
  /// </summary>
  private static void CheckFirstRechargeGift()
  {
    // Needs FirstRechargeGift to be non-null. The pref key has no roleID suffix, so it is shared
    // by all roles on the device. The gift is marked shown when the stored value equals its
    // expiredTimeStamp. The change event fires whether or not anything was marked.
    if (FirstRechargeGift.giftId > 0)
    {
      if (PlayerPrefs.HasKey("FirstRechargeGiftLastExpiredTime") && PlayerPrefs.GetInt("FirstRechargeGiftLastExpiredTime") == FirstRechargeGift.expiredTimeStamp)
      {
        FirstRechargeGift.isShowed = true;
      }
    }
    if (OnFirstRechargeGiftDataChanged != null)
      OnFirstRechargeGiftDataChanged();
  }

  public static void GetAdvertisingID()
  {
    // The result handler is assigned before the request so the reply cannot be missed, and the
    // assignment replaces any earlier handler. The id is sent with SendNoWait, and its response is
    // not read.
    AndroidSDKAdapter.OnAdvertisingIDResult = (arg) =>
    {
      GameMessages.HttpRequestSaveAdID msg = new GameMessages.HttpRequestSaveAdID();
      msg.AdvertisingID = arg;
      GameHttpManager.Inst.SendNoWait<GameMessages.HttpResponseBase>(msg);
    };
    AndroidSDKAdapter.Instance.GetAdvertisingID();
  }

  /// <summary>
  /// 获取SKU价格，本地货币，避免连接Playstore
  /// </summary>
  public static void InitSkuDetails()
  {
    // Starts with a new empty dictionary, so prices from an earlier call are gone until the reply
    // arrives. The request lists every non-blank GpStoreKey, each followed by ':', for example
    // "a:b:".
    SkuDetails = new Dictionary<string, string>();
    string skuDetails = string.Empty;
    foreach (GoodsInfo info in LocalResources.GoodsTable)
    {
      if (info.GpStoreKey != null && info.GpStoreKey.Trim() != string.Empty)
      {
        skuDetails += info.GpStoreKey + ":";
      }
    }
    AndroidSDKAdapter.Instance.GetSkuDetails(skuDetails, (resultStr) =>
    {
      // The reply is read as "key=price" pairs joined by ':'. Pieces without '=' are skipped, and
      // a later duplicate key overwrites an earlier one. Only the text up to a second '=' is kept
      // as the price. "a=1.99:b=" stores "1.99" for a and an empty price for b.
      string[] skuSP = resultStr.Split(':');
      for (int i = 0; i < skuSP.Length; i++)
      {
        if (skuSP[i].Trim() != string.Empty && skuSP[i].Trim().IndexOf('=') != -1)
        {
          string[] sp = skuSP[i].Trim().Split('=');
          SkuDetails[sp[0]] = sp[1];
        }
      }
    });
  }

  /// <summary>
  /// 获取AD价格，本地货币格式显示
  /// </summary>
  /// <param name="key"></param>
  /// <returns></returns>
  public static string GetSkuDetails(string key, string defaultStr = "")
  {
    string price = string.Empty;
    // Needs InitSkuDetails to have run, since SkuDetails is read directly. On a miss, TryGetValue
    // sets price to null, which the check below treats like an empty price.
    SkuDetails.TryGetValue(key, out price);
    // An empty stored price falls back to defaultStr, the same as a missing key.
    if (price != null && price != string.Empty)
      return price;

    return defaultStr;
  }

  /// <summary>
  /// 处理分享功能
  /// </summary>
  public static void OnFbShare()
  {
    FbShareManager.Inst.OnShare();
  }

  #region PlayerPref

  /// <summary>
  /// Every pref helper here appends LoginInfo.roleID to the key, so each role keeps its own values.
  /// Booleans are stored as int 1 or 0 and read back as true for any value above 0. The float
  /// getter defaults to 0.
  /// </summary>
  public static string GetPrefValue(string key, string defaultVal)
  {
    string mKey = key + LoginInfo.roleID;
    return PlayerPrefs.GetString(mKey, defaultVal);
  }

  public static bool GetPrefValue(string key)
  {
    string mKey = key + LoginInfo.roleID;
    return PlayerPrefs.GetInt(mKey, 0) > 0;
  }

  public static void SetPrefValue(string key, bool value)
  {
    string mKey = key + LoginInfo.roleID;
    PlayerPrefs.SetInt(mKey, value ? 1 : 0);
  }

  public static int GetPrefValueInt(string key, int defaultVal = 0)
  {
    string mKey = key + LoginInfo.roleID;
    return PlayerPrefs.GetInt(mKey, defaultVal);
  }

  public static void SetPrefValue(string key, int value)
  {
    string mKey = key + LoginInfo.roleID;
    PlayerPrefs.SetInt(mKey, value);
  }

  public static float GetPrefValueFloat(string key)
  {
    string mKey = key + LoginInfo.roleID;
    return PlayerPrefs.GetFloat(mKey, 0);
  }

  public static void SetPrefValue(string key, float value)
  {
    string mKey = key + LoginInfo.roleID;
    PlayerPrefs.SetFloat(mKey, value);
  }

  public static void SetPrefValue(string key, string value)
  {
    string mKey = key + LoginInfo.roleID;
    PlayerPrefs.SetString(mKey, value);
  }

  #endregion

  public static void TryRefreshCumulationRechargeRedPoint()
  {
    // Sends the request only while the current time lies in [beginDate, endDate) from Settings,
    // which must be non-null. The reply's module and status arrays are read by the same index. The
    // status for the requested module is applied, or 0 when the reply does not list that module.
    if (UtcTimeStamp.Now >= Settings.cumulationRechargeTime.beginDate && UtcTimeStamp.Now < Settings.cumulationRechargeTime.endDate)
    {
      GameMessages.HttpRequestModuleStatus msg = new GameMessages.HttpRequestModuleStatus();
      msg.module = new int[] { (int)GameMessages.ModuleType.CUMULATION_RECHARGE };
      GameHttpManager.Inst.SendNoWait(msg, (GameMessages.HttpResponseModuleStatus response) =>
      {
        for (int i = 0; i < response.module.Length; i++)
        {
          if (response.module[i] == msg.module[0])
          {
            ModuleStatusTip.Inst.SetValue(GameMessages.ModuleType.CUMULATION_RECHARGE, response.status[i]);
            return;
          }
        }
        ModuleStatusTip.Inst.SetValue(GameMessages.ModuleType.CUMULATION_RECHARGE, 0);
      });
    }
  }

  public static void TryRefreshDiamondShootRedPoint()
  {
    // Same pattern as the cumulation recharge refresh, for the diamond shoot module and its own
    // time window.
    if (UtcTimeStamp.Now >= Settings.diamondShootTime.beginDate && UtcTimeStamp.Now < Settings.diamondShootTime.endDate)
    {
      GameMessages.HttpRequestModuleStatus msg = new GameMessages.HttpRequestModuleStatus();
      msg.module = new int[] { (int)GameMessages.ModuleType.DIAMONDSHOOT_TASK };
      GameHttpManager.Inst.SendNoWait(msg, (GameMessages.HttpResponseModuleStatus response) =>
      {
        for (int i = 0; i < response.module.Length; i++)
        {
          if (response.module[i] == msg.module[0])
          {
            ModuleStatusTip.Inst.SetValue(GameMessages.ModuleType.DIAMONDSHOOT_TASK, response.status[i]);
            return;
          }
        }
        ModuleStatusTip.Inst.SetValue(GameMessages.ModuleType.DIAMONDSHOOT_TASK, 0);
      });
    }
  }

  public static void ClearHistoryAccounts()
  {
    // Replaces the list with a new empty one before saving, so the saved history is empty
    // afterwards.
    HistoryAccounts = new List<HistoryAccount>();
    SaveHistoryAccounts();
    Debugger.Log("ClearHistoryAccounts");
  }

  /// <summary>
  /// Snapshots LoginPlatformID, PlatformLoginInfo, LoginInfo and PlayerInfo when constructed, so it
  /// must be created before a login attempt overwrites them. OnFailure restores all four, raises
  /// the login and player info change callbacks, then runs the caller's onFailure. The implicit
  /// conversion lets the wrapper be passed wherever a VoidCallback is expected.
  /// </summary>
  private class LoginFailureWrapper
  {
    public string accountName;
    public GameMessages.PlatformID LoginPlatformIDPre;
    public GameMessages.PlatformResponseLogin PlatformLoginInfoPre;
    public GameMessages.HttpResponseLogin LoginInfoPre;
    public GameMessages.HttpResponsePlayerInfo PlayerInfoPre;
    public Delegates.VoidCallback onFailure;

    public static implicit operator Delegates.VoidCallback(LoginFailureWrapper wrapper)
    {
      return wrapper.OnFailure;
    }

    public LoginFailureWrapper(string _accountName = null, Delegates.VoidCallback _onFailure = null)
    {
      accountName = _accountName;
      LoginPlatformIDPre = LoginPlatformID;
      PlatformLoginInfoPre = PlatformLoginInfo;
      LoginInfoPre = LoginInfo;
      PlayerInfoPre = PlayerInfo;
      onFailure = _onFailure;
    }

    public void OnFailure()
    {
      LoginPlatformID = LoginPlatformIDPre;
      PlatformLoginInfo = PlatformLoginInfoPre;
      LoginInfo = LoginInfoPre;
      PlayerInfo = PlayerInfoPre;
      Invoke(OnLoginInfoChanged);
      Invoke(OnPlayerInfoChanged);
      if (onFailure != null) onFailure();
    }
  }
}
