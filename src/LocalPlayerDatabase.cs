/*
 * Keeps the local player's cached server responses and settings in static fields, together with
 * public callback fields that code raises and subscribes to when that data changes. The static
 * constructor loads the stored history accounts and hooks StoreData.Reset onto the login-changed
 * callback before any member is first used. Clear drops a fixed set of cached responses without
 * touching login, player or settings data. Extension helpers decide VIP, card and activity states
 * by comparing UtcTimeStamp.Now against expiry, begin and end times. Computed properties combine
 * several cached responses, and each returns false when a response it needs is still null.
 */
using System.Collections.Generic;
using GameMessages;
using PlatformID = GameMessages.PlatformID;
using UnityEngine;
using EventNames = PlayerGateway.EventNames;
using System;
using LobbyMainScene;
using ReadingInfo;
using DiyStore;
using UnityEngine.Assertions;
using EventSystem = GameMessages.EventSystem;
using SytaLia;

public static partial class LocalPlayerDatabase
{
	private const string RECENT_TEAMMATES_PREF_KEY = "RecentTeammates";
	private const int RECENT_TEAMMATES_RECORD_LENGTH = 28;

	/// <summary>
	/// The change notifications are plain public static delegate fields, not C# events. Any code
	/// can invoke them or replace them with =, which discards every earlier subscription. Invoking
	/// one that has no subscribers throws NullReferenceException unless the caller checks for null
	/// first.
	/// </summary>
	public static Delegates.VoidCallback OnNoticeChanged;
	public static Delegates.VoidCallback OnHistoryAccountsChanged;
	public static Delegates.VoidCallback OnRecentTeammatesChanged;
	public static Delegates.VoidCallback OnLoginInfoChanged;
	public static Delegates.ObjectCallback<string> OnGetCountryCodeResult;
	public static Delegates.ObjectCallback2<int, string> OnXunqiAdResult;
	public static Delegates.VoidCallback OnPlayerInfoChanged;
	public static Delegates.VoidCallback OnPlayerDiamondChanged;
	public static Delegates.VoidCallback OnStoreInfoChanged;
	public static Delegates.VoidCallback OnFollowListChanged;
	public static Delegates.VoidCallback OnShareInfoChanged;
	public static Delegates.VoidCallback OnBoxInfoChanged;
	public static Delegates.VoidCallback OnWitnessListChanged;
	public static Delegates.VoidCallback OnCarnivalInfoChanged;
	public static Delegates.VoidCallback OnDiamondStoreStatusRefreshed;
	public static Delegates.VoidCallback OnMyVipInfoChanged;
	public static Delegates.VoidCallback OnRechargeRecordChanged;
	public static Delegates.VoidCallback OnFirstRechargeStatesChanged;
	public static Delegates.VoidCallback OnSpringActivityInfoChanged;
	public static Delegates.VoidCallback OnGradeActivityInfoChanged;
	public static Delegates.VoidCallback OnRefFollowList;
	/// <summary>
	/// Unlike most of the callbacks here, this one carries an int argument to its subscribers.
	/// </summary>
	public static Delegates.IntCallback OnMailListChanged;
	public static Delegates.VoidCallback OnMailOpened;
	public static Delegates.VoidCallback OnNewSkinAndDressInfoChanged;
	/// <summary>
	/// Passes two values, a uint and an int, to each subscriber.
	/// </summary>
	public static Delegates.ObjectCallback2<uint, int> OnMailDeleted;
	public static Delegates.ObjectCallback<int> OnSugarBeanRecharged;
	public static Delegates.VoidCallback OnJackpotWheelInfoChanged;
	public static Delegates.VoidCallback OnJackpotInfoChanged;
	public static Delegates.VoidCallback OnGuideInfoChanged;
	public static Delegates.VoidCallback OnRandomStoreUpdated;
	public static Delegates.ObjectCallback2<int, ItemInfo> OnRandomGoodsBought;
	public static Delegates.ObjectCallback2<int, ItemInfo> OnCommonGoodsBought;
	public static Delegates.VoidCallback OnLuckyToyInfoChanged;
	public static Delegates.VoidCallback OnResidenceAwardStatusChanged;
	public static Delegates.VoidCallback OnBoxActivityInfoChanged;
	public static Delegates.VoidCallback OnMessInfoChanged;
	public static Delegates.VoidCallback OnDailyMedalChanged;
	public static Delegates.VoidCallback OnHangWidgetGiftsInfoChanged;
	public static Delegates.VoidCallback OnGloryRoadInfoChanged;
	public static Delegates.VoidCallback OnBubbleChanged;

	public static Delegates.VoidCallback OnRefreshChatChannelChanged;
	public static Delegates.VoidCallback OnChatChannelChanged;

	public static Delegates.VoidCallback OnUnionChanged;
	public static Delegates.VoidCallback OnUnionRecommendItemListChanged;
	public static Delegates.VoidCallback OnUnionMembersListChanged;
	public static Delegates.VoidCallback OnPlayerUnionInfoChanged;
	public static Delegates.VoidCallback OnUnionReviewListChanged;
	public static Delegates.VoidCallback OnUnionNewsListChanged;
	public static Delegates.VoidCallback OnUnionPieceDonateListChanged;
	public static Delegates.VoidCallback OnDirectionalGiftDataChanged;
	public static Delegates.VoidCallback OnSkinActivityChanged;
	public static Delegates.VoidCallback OnClothActivityChanged;
	public static Delegates.VoidCallback OnMyOwnedGiftsChanged;
	public static Delegates.ObjectCallback<HttpResponseBeInvitedStatus> OnBeInvitedStatusChanged;
	public static Delegates.ObjectCallback<GiftBroadcastInfo> OnSendGiftSuccess;
	public static Delegates.ObjectCallback<ConversationMessageData> OnTableSystemChatReceived;
	public static Delegates.VoidCallback OnFirstRechargeGiftDataChanged;
	public static Delegates.VoidCallback OnCharmValueChanged;
	public static Delegates.VoidCallback OnGiftAwardPageItemChanged;
	public static Delegates.VoidCallback OnUnionMatchGambleRecordChanged;
    public static Delegates.VoidCallback OnGoldTreeInfoChanged;

    public static Delegates.VoidCallback OnDiamondShootInfoChanged;
    public static Delegates.VoidCallback OnTimeLimitedTaskChanged;
    public static Delegates.VoidCallback OnExchangeTaskChanged;
    /// <summary>
    /// Public constant keys, so every reader and writer of these stored values uses the same
    /// string.
    /// </summary>
    public const string LAST_RECEIVE_GRADE_SUMMARY_TIME_KEY = "LAST_RECEIVE_GRADE_SUMMARY_TIME_KEY";

	public const string MY_PRE_CHARM_KEY = "MY_PRE_CHARM_KEY";
	/// <summary>
	/// Cached server responses start as null and stay null until something assigns them. Readers
	/// must check for null, as IsMyVip, EnableSharing and JackpotBenefitAvailable do.
	/// </summary>
	public static HttpResponseShareInfo ShareInfo;
	public static HttpResponsePlayerInfo PlayerInfo;
	public static HttpResponseSkinStore SkinStoreInfo;
	public static HttpResponseNotice NoticeInfo;
	public static HttpResponseLogin LoginInfo;
	public static List<HistoryAccount> HistoryAccounts;
	public static PlatformResponseLogin PlatformLoginInfo;
	public static PlatformID LoginPlatformID;
	public static HttpResponseFollowList Follows;
	public static HttpResponseSettings Settings;
	public static HttpResponseGradeSummary GradeSummaryInfo;
	public static HttpResponseBoxList BoxListInfo;
	public static HttpResponseBoxOpenByPosition BoxDropItems;
	public static HttpResponseWitnessList WitnessList;
	public static HttpResponseMatchInfo MatchInfo;
	public static HttpResponseSpringActivity SpringActivityInfo;
	public static HttpResponseGradeActivity GradeActivityInfo;
	public static HttpResponseRewardAddress RewardAddress;
	public static HttpResponseWheelInfo CarnivalInfo;
	public static HttpResponseMailParcel MailParcel;
	public static HttpResponseChangeAccountNameInfo ChangeAccountNameInfo;
	public static float loadSceneTimeConsuming = 0;

	public static HttpResponseLoginAwardInfo LoginAwardInfo;
	public static HttpResponseRandomStore RandomStoreInfo;
	public static HttpResponseBuyRandomGoods RandomGoodsBoughtInfo;
	public static HttpResponseLuckyToyInfo LuckyToyInfo;
    public static HttpResponseGoldTreeActivityInfos GoldTreeInfo;
    public static HttpResponseTimeLimitedTaskActivityInfos TimeLimitedTaskActitvityInfos;
    public static HttpResponseTimeLimitedTaskActivityTextMessage MyTimeLimitedTaskActivityTextMessage;
    public static HttpResponseExchangeTaskActivityInfos ExchangeTaskActivityInfos;
    public static HttpResponseExchangeTaskActivityTextMessage MyExchangeTaskActivityTextMessage;
    public static HttpResponseGetChatChannelInfos ChatChannelInfos;
	/// <summary>
	/// These lists are created eagerly, so they are never null before first use.
	/// </summary>
	public static List<int> MarqueeRecords = new List<int>();
	public static List<MarqueeInfo> ReadyMarquees = new List<MarqueeInfo>();
	/// <summary>
	/// Starts as a non-null string, so it can be read before any country-code result arrives.
	/// </summary>
	public static string CountryCode = "...";
	public static HttpResponseGetGarderobeNewObtain GarderobeNewObtain;
	public static HttpResponseResidenceAwardStatus ResidenceAwardStatus;
	public static SkinRelation WardrobePreviewSkinRelation;
	public static HttpResponseJackpotInfo JackpotInfo;
	public static HttpResponseJackpotWheelInfo JackpotWheelInfo;
	public static int LoginTime;
	public static int RefuseInvitationTime;
	public static GoodsStatus[] DiamondGoodsStatus;
	public static bool IsLogined;
	public static bool HideRefreshTip;
	public static HttpResponseBoxActivity BoxActivityInfo;
	public static HttpResponseMessInfo MessInfo;
	public static HttpResponseSkillMessInfo SkillMessInfo;
	public static HttpResponseDailyMedalAward DailyMedalsInfo;
	public static HttpResponseHangWidgetGifts HangWidgetGiftsInfo;
	public static HttpResponseGloryRoadInfo GloryRoadInfo;
	public static HttpResponseMyVipInfo MyVipInfo;
	public static HttpResponseDiamondShootInfo MyDiamondShootInfo;
	public static DirectionalGift LuckyToyGift;
	public static DirectionalGift RandomStoreGift;
	public static DirectionalGift EvolutionGift;
	public static DirectionalGift FirstRechargeGift;
	public static int BoxID;
	public static bool CoinFly = false;
	/// <summary>
	/// False when PlayerInfo is null. IsVip also returns false when publicInfo itself is null.
	/// </summary>
	public static bool IsMyVip { get { return PlayerInfo != null && IsVip(PlayerInfo.publicInfo); } }
	public static int CurrChannelMaskId;
	public static bool RelayChatButtonDot;

	public static HttpResponseSkinActivity SkinActivity;
	public static HttpResponseClothActivityInfo ClothActivity;
    public static HttpResponsePendantDownActivity PendantDownActivityInfo;
    #region sns share
    public static bool FbDisplay = false;
	public static string FbShareUrl = string.Empty;
	public static bool FbLogined = false;
	#endregion

	#region Union V2
	public static int Endless_revive;
	public static int OtherPlayerUnionID;//other union ID
	public static HttpResponsePlayerUnionInfo OtherPlayerUnionInfo;
	public static HttpResponsePlayerUnionInfo PlayerUnionInfo;//my union info
	public static HttpResponseUnionItemList UnionItemList; // my item list
	public static HttpResponseUnionReviewList UnionReviewList;
	public static HttpResponseUnionNews UnionNewsList;
	public static HttpResponseUnionMembersList UnionMembersList;
	public static HttpResponseUnionPieceDonateList UnionDonatePieceList;
	/// <summary>
	/// Initialized to an empty list rather than null, like the other list fields in this class.
	/// </summary>
	public static List<uint> UnionMemberRoleIDList = new List<uint>();//all union Role IDList
	public static HttpResponseWishingTreeNews WishingTreeNewsList;
	public static HttpResponseGiftNews MySpaceGiftNews;
	public static HttpResponseMyOwnedGifts MyOwnedGifts;
	public static HttpResponseGiftValue MyGiftValueInfo;
	public static HttpResponseMyGiftHistoryList GiftHisList;
	public static HttpResponseSingleArenaInfo MySingleArenaInfo;
	public static HttpResponseClothGiftStoreInfo MyClothStoreInfo;
	public static UnionJob MyUnionJob;
	#endregion

	/// <summary>
	/// Holds the default value until something overwrites it.
	/// </summary>
	public static float ServerParamsInitialScore = 0.2f;

	public static bool m_SkinActivityLuckyToyGiftOpend = false;

	public static int MyGiftScore;

	/// <summary>
	/// Stays null until assigned, so lookups must check for null first.
	/// </summary>
	public static Dictionary<string, string> SkuDetails;

	public static HttpResponseUnionMatchGambleRecord UnionMatchGambleRecords;
	public static HttpResponseUnionMatchKnockout UnionMatchKnockoutGroups;
	public static HttpResponseUnionMatchResult UnionMatchResult;
	/// <summary>
	/// Created empty at startup, so code can add to it or search it without a null check.
	/// </summary>
	public static List<uint> ShieldChatRoleID = new List<uint>();

    /// <summary>
    /// Runs once, before the first access to any static member. HistoryAccounts is therefore
    /// already loaded when other code reads it. The subscription uses +=, so any later plain
    /// assignment to OnLoginInfoChanged would remove StoreData.Reset.
    /// </summary>
    static LocalPlayerDatabase()
	{
		HistoryAccounts = GetHistoryAccounts();

		#region User subscriptions

		LocalPlayerDatabase.OnLoginInfoChanged += StoreData.Reset;

		#endregion
	}

	/// <summary>
	/// Nulls 20 activity and reward responses. PlayerInfo, LoginInfo, Settings, HistoryAccounts,
	/// the union data and the lists are left as they are. No change callback is raised, so
	/// subscribers are not told that the data went away.
	/// </summary>
	public static void Clear() {
		GradeSummaryInfo = null;
		BoxListInfo = null;
		BoxDropItems = null;
		SpringActivityInfo = null;
		GradeActivityInfo = null;
		RewardAddress = null;
		CarnivalInfo = null;
		MailParcel = null;
		LoginAwardInfo = null;
		RandomStoreInfo = null;
		LuckyToyInfo = null;
		GarderobeNewObtain = null;
		ResidenceAwardStatus = null;
		WardrobePreviewSkinRelation = null;
		BoxActivityInfo = null;
		MessInfo = null;
		DailyMedalsInfo = null;
		HangWidgetGiftsInfo = null;
		GloryRoadInfo = null;
		MyVipInfo = null;
	}

	/// <summary>
	/// The comparison is strict. With an expiry of 1000, a Now of 999 gives true, and a Now of 1000
	/// already gives false.
	/// </summary>
	public static bool IsVip(this PlayerPublicInfo info) 
	{
		return info != null && UtcTimeStamp.Now < info.vipExpireTime;
	}

	/// <summary>
	/// Same rule as the PlayerPublicInfo overload: a null info gives false, and the VIP period ends
	/// exactly at vipExpireTime.
	/// </summary>
	public static bool IsVip(this HeadInfo info)
	{
		return info != null && UtcTimeStamp.Now < info.vipExpireTime;
	}

	/// <summary>
	/// A null MyVipInfo counts as not a week-card VIP. The card is active only while its expiry
	/// time is strictly later than Now.
	/// </summary>
	public static bool IsMyWeekCardVip()
	{
		return MyVipInfo != null && MyVipInfo.weekCardExpireTime > UtcTimeStamp.Now;
	}

	/// <summary>
	/// Same as the week-card check, but it reads monthCardExpireTime instead.
	/// </summary>
	public static bool IsMyMonthCardVip()
	{
		return MyVipInfo != null && MyVipInfo.monthCardExpireTime > UtcTimeStamp.Now;
    }

	/// <summary>
	/// Both bounds are exclusive. At exactly beginDate or exactly endDate this returns false, and
	/// HasActivityNotStarted and HasActivityEnded also return false at those moments. A null info
	/// gives false from all three helpers.
	/// </summary>
	public static bool IsDuringActivity(this ActivityTime info)
	{
		return info != null && info.beginDate < UtcTimeStamp.Now && info.endDate > UtcTimeStamp.Now;
	}

	/// <summary>
	/// True only once Now has passed endDate. With an endDate of 500, a Now of 500 gives false and
	/// a Now of 501 gives true.
	/// </summary>
	public static bool HasActivityEnded(this ActivityTime info)
	{
		return info != null && info.endDate < UtcTimeStamp.Now;
	}

	/// <summary>
	/// True while Now is still before beginDate. Paired with IsDuringActivity, it leaves the exact
	/// begin instant in neither state.
	/// </summary>
	public static bool HasActivityNotStarted(this ActivityTime info)
	{
		return info != null && info.beginDate > UtcTimeStamp.Now;
	}

	/// <summary>
	/// info must not be null, because both dates are read without a check. Each timestamp goes
	/// through UtcTimeStamp.GetDate with the same fixed offset of -5 * 3600 and is then formatted
	/// with the given format. The two results are joined as "begin-end".
	/// </summary>
	public static string ToString(this ActivityTime info, string format)
	{
		return string.Format("{0}-{1}", UtcTimeStamp.GetDate(info.beginDate, -5 * 3600).ToString(format), UtcTimeStamp.GetDate(info.endDate, -5 * 3600).ToString(format));
	}

	/// <summary>
	/// All four conditions must hold. With a giftId of 0, no time left, or a gift already shown,
	/// the gift is not treated as open.
	/// </summary>
	public static bool IsDirectionalGiftOpening(this DirectionalGift gift)
	{
		return gift != null && gift.giftId > 0 && gift.expiredTimeLeft > 0 && !gift.isShowed;
	}

	/// <summary>
	/// Sharing unlocks at the configured level itself. For example, level 5 with a shareUnlockLevel
	/// of 5 gives true, and level 4 gives false. Only PlayerInfo and Settings are checked for null
	/// here, not publicInfo or levelInfo.
	/// </summary>
	public static bool EnableSharing
	{
		get
		{
			if (LocalPlayerDatabase.PlayerInfo == null || LocalPlayerDatabase.Settings == null)
			{
				return false;
			}

			return LocalPlayerDatabase.PlayerInfo.publicInfo.levelInfo.level >= LocalPlayerDatabase.Settings.shareUnlockLevel;
		}
	}

    /// <summary>
    /// Calls InitializeGuideValues on every read and then returns the backing field. Reads made
    /// through this property always go through that step first.
    /// </summary>
    static Dictionary<int, bool> GuideValues
    {
        get
        {
            InitializeGuideValues();
            return m_GuideValues;
        }
    }

	static Dictionary<int, bool> m_GuideValues;

	/// <summary>
	/// Counts as empty when no address is cached or when its name is null or "". Other address
	/// fields are not looked at.
	/// </summary>
	public static bool IsRewardAddressEmpty
	{
		get
		{
			return LocalPlayerDatabase.RewardAddress == null || string.IsNullOrEmpty(LocalPlayerDatabase.RewardAddress.name);
		}
	}

	/// <summary>
	/// Requires both responses to be present, the sugarBean balance to be below benefitLimit, and
	/// uses to remain. For example, 50 beans with a limit of 100 and 2 of 3 uses taken gives true.
	/// With 3 of 3 uses taken, or 100 beans, it gives false.
	/// </summary>
	public static bool JackpotBenefitAvailable
	{
		get
		{
			return LocalPlayerDatabase.JackpotInfo != null
					&& LocalPlayerDatabase.PlayerInfo != null
					&& LocalPlayerDatabase.PlayerInfo.sugarBean < LocalPlayerDatabase.JackpotInfo.benefitLimit
					&& LocalPlayerDatabase.JackpotInfo.benefitUsedCnt < LocalPlayerDatabase.JackpotInfo.benefitTotalCnt;
		}
	}

	/// <summary>
	/// A single static scratch list, shared by every caller that uses it.
	/// </summary>
	static List<int> tempList = new List<int>();

	/// <summary>
	/// These cache fields start as null and are not set anywhere in this class body.
	/// </summary>
	static SkinRelation emptySkinRelation;
	static Dictionary<ulong, DropItem> cacheDropItemMap;
	static Dictionary<int, List<int>> cacheSkinWings;
	static Dictionary<int, List<int>> cacheSkinTailPipe;
	static Dictionary<int, List<int>> cacheSkinDecorations;
	/// <summary>
	/// One shared empty list instance. Any code that adds to it changes what every other holder of
	/// this list sees.
	/// </summary>
	static List<int> emptyList = new List<int>();
}
