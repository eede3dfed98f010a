/*
 * Declares the reply messages. Each is a class that derives from HttpResponseBase, holds only
 * public fields and is grouped by the same features as the requests. Many field names and types
 * repeat a request's fields or another reply's, so a value read here can be matched by name to
 * what a later request sends. Some classes overlap heavily: the player info, the assets info and
 * the relation count carry many of the same fields. Many classes declare no fields, so for them
 * only what HttpResponseBase holds arrives typed.
 */
namespace GameMessages
{
    #region Platform account
    /// <summary>
    /// openID and openKey match the names HttpRequestLogin sends, and accountName and loginKey
    /// match those PlatformRequestAutoLogin sends.
    /// </summary>
    public class PlatformResponseLogin : HttpResponseBase
    {
        public string openID;
        public string openKey;
        public string accountName;
        public string loginKey;
    }

    /// <summary>
    /// Returns only the accountName and loginKey pair, without openID or openKey. A reset therefore
    /// yields the fields PlatformRequestAutoLogin takes but not those HttpRequestLogin takes.
    /// </summary>
    public class PlatformResponseResetPassword : HttpResponseBase
    {
        public string accountName;
        public string loginKey;
    }
    #endregion

    #region Login and player
    /// <summary>
    /// roleID is a uint, the type used by every RoleID field in the requests and by the id arrays
    /// in the follow and union replies. serverTimeStamp is an int like the heartbeat times.
    /// </summary>
    public class HttpResponseLogin : HttpResponseBase
    {
        public uint roleID;
        public string accountName;
        public int serverTimeStamp;
    }

    /// <summary>
    /// Most fields from gold through renewTicketOwned reappear in HttpResponseAssetsInfo, and
    /// followNum through flowerSenderWeekNum reappear in HttpResponseRelationCount. The same values
    /// can therefore arrive in more than one reply.
    /// </summary>
    public class HttpResponsePlayerInfo : HttpResponseBase
    {
        public PlayerPublicInfo publicInfo;
        public string description;
        public int gold;
        public int diamonds;
        public int sugarBean;
        public SkinInfo[] skinsOwned;
        public SkinPieceInfo[] skinsOwnedPiece;
        public SkinInfo currentSkin;
        public int currentCloth;
        public SkinRelation[] skinRelation;
        public OrnamentInfo[] ornaments;
        public PendantInfo[] pendants;
        public WingsMsgInfo[] wings;
        public TailPipeMsgInfo[] tailPipes;
        public int[] headBoxesOwned;
        public BubbleBoxMsgInfo[] bubbleBoxesOwned;
        public int currentBubbleBox;
        public int[] clothOwned;
        public ItemInfo[] clothMaterialOwned;
        public bool isClothOpen;
        public AudioUploadInfo mySpaceAudio;
        public int charmValue;
        public int charmLocalRank;
        public int charmRank;
        public int totalReceiveGiftCount;
        public int renewTicketOwned;
        public int followNum;
        public int fansNum;
        public int friendNum;
        public int flowerSenderNum;
        public int flowerTotalNum;
        public int flowerSenderWeekNum;
        public int curUnionID;
        public int curUnionGrade;
        public int firstChargeStatus;
        public int bestOverall;
        public int bestGrade;
        public int inGamePlayMode;
        public int matchMode;
    }

    /// <summary>
    /// The assets part of the player info, sent again after anything that changes them.
    /// </summary>
    public class HttpResponseAssetsInfo : HttpResponseBase
    {
        /// <summary>
        /// Adds charmLevel, which HttpResponsePlayerInfo does not carry, and leaves out
        /// skinRelation and currentBubbleBox, which that reply holds among the same neighbouring
        /// fields.
        /// </summary>
        public int gold;
        public int diamonds;
        public int sugarBean;
        public SkinInfo[] skinsOwned;
        public SkinPieceInfo[] skinsOwnedPiece;
        public SkinInfo currentSkin;
        public int currentCloth;
        public OrnamentInfo[] ornaments;
        public PendantInfo[] pendants;
        public WingsMsgInfo[] wings;
        public TailPipeMsgInfo[] tailPipes;
        public int[] headBoxesOwned;
        public BubbleBoxMsgInfo[] bubbleBoxesOwned;
        public int[] clothOwned;
        public ItemInfo[] clothMaterialOwned;
        public bool isClothOpen;
        public AudioUploadInfo mySpaceAudio;
        public int charmValue;
        public int charmLevel;
        public int charmLocalRank;
        public int charmRank;
        public int totalReceiveGiftCount;
        public int renewTicketOwned;
    }

    // Answer to HttpRequestExistGame: the mode of the game the player is still in.
    public class HttpResponseExistGame : HttpResponseBase
    {
        /// <summary>
        /// HttpResponsePlayerInfo reports a similar pair as inGamePlayMode and matchMode.
        /// </summary>
        public int gameMode;
        public int matchMode;
    }

    public class HttpResponseSettings : HttpResponseBase
    {
        /// <summary>
        /// Unlock thresholds are split by name between levels (share, luckyToy) and grades (mail,
        /// adBottle), and all four are ints.
        /// </summary>
        public int shareUnlockLevel;
        public int luckyToyUnlockLevel;
        public int mailUnlockGrade;
        public int adBottleUnlockGrade;
        public int BottleAdInterval;
        /// <summary>
        /// Per-use coin costs for flowers, words and voice chat. The matching requests send no cost
        /// field.
        /// </summary>
        public int flowerCostCoin;
        public int wordsCostCoin;
        public int voiceChatCostCoin;
        public bool isOpenHangWidget;
        public bool isOpenHangWidgetGift;
        public int HangWidgetGiftEndTime;
        public bool isShowAccountSafeBtn;
        public bool CanShowInterstitialAd;
        /// <summary>
        /// Activity timings come as ActivityTime values, except HangWidgetGiftEndTime, which is a
        /// plain int.
        /// </summary>
        public ActivityTime upFrameTime;
        public ActivityTime downFrameTime;
        public ActivityTime luckyToyActivityTime;
        public ActivityTime drawSkinActivityTime;
        public ActivityTime pendantDownActivityTime;
        public ActivityTime cumulationRechargeTime;
        public ActivityTime diamondShootTime;
        public NotificationInfo[] notifications;
    }

    public class HttpResponseGetStorage : HttpResponseBase
    {
        /// <summary>
        /// One string per value read. The names from the request's fields array are not repeated
        /// here.
        /// </summary>
        public string[] values;
    }

    public class HttpResponseResetSexAge : HttpResponseBase
    {
        public int sex;
        public int age;
    }

    public class HttpResponseResetAccountName : HttpResponseBase
    {
        public string newAccountName;
    }

    public class HttpResponseShareInfo : HttpResponseBase
    {
        public int newDiamonds;
    }

    public class HttpResponseMatchInfo : HttpResponseBase
    {
        public int preStartDate;
        public int finalDate;
        public int openHour;
        public int closeHour;
    }

    public class HttpResponseMyVipInfo : HttpResponseBase
    {
        /// <summary>
        /// Expiry times are uint here, whereas other times in these messages, such as
        /// serverTimeStamp, are int.
        /// </summary>
        public uint weekCardExpireTime;
        public uint monthCardExpireTime;
    }

    public class HttpResponseNotice : HttpResponseBase { }
    public class HttpResponseHeartbeat : HttpResponseBase { }
    public class HttpResponseChangeAccountNameInfo : HttpResponseBase { }
    public class HttpResponseSaveAudioInfo : HttpResponseBase { }
    public class HttpResponseBeInvitedStatus : HttpResponseBase { }

    public class HttpResponseRewardAddress : HttpResponseBase
    {
        public string name;
    }
    #endregion

    #region Assets, store and dress
    public class HttpResponseSkinStore : HttpResponseBase
    {
        public SkinStoreItemInfo[] skins;
    }

    public class HttpResponseRefreshGoodsStatus : HttpResponseBase
    {
        public GoodsStatus[] goodsStatus;
    }

    public class HttpResponseGetGarderobeNewObtain : HttpResponseBase
    {
        public int[] newSkins;
        public int[] newOrnaments;
        public PendantInfo[] newPendants;
        public int[] newTailPipes;
        public int[] newWings;
        public int[] newCloth;
    }

    public class HttpResponseResidenceAwardStatus : HttpResponseBase
    {
        public int[] receiveID;
    }

    public class HttpResponseRandomStore : HttpResponseBase
    {
        /// <summary>
        /// Has the same name and int type as the refreshTime that HttpRequestBuyRandomGoods sends.
        /// </summary>
        public int refreshTime;
        public RandomStoreItemInfo[] items;
        // Client side only: the refresh time saved from the previous response.
        public int localLastRefreshTime;
    }

    public class HttpResponseBuyRandomGoods : HttpResponseBase
    {
        /// <summary>
        /// Shares its name with the id field of HttpRequestBuyRandomGoods, and comes back with one
        /// ItemInfo.
        /// </summary>
        public int id;
        public ItemInfo item;
    }

    public class HttpResponseBuyCommonGoods : HttpResponseBase
    {
        /// <summary>
        /// Named info here but item in HttpResponseBuyRandomGoods, though both hold one ItemInfo.
        /// </summary>
        public ItemInfo info;
    }

    public class HttpResponseExchangePiece : HttpResponseBase
    {
        public int num;
    }

    public class HttpResponseChangeSkin : HttpResponseBase
    {
        public int skinID;
    }

    /// <summary>
    /// Answers HttpRequestModuleStatus, which sends only the module ids.
    /// </summary>
    public class HttpResponseModuleStatus : HttpResponseBase
    {
        // Parallel arrays: status[i] is the status of module[i].
        public int[] module;
        public int[] status;
    }

    public class HttpResponseRechargeSugarBean : HttpResponseBase
    {
        public int count;
    }

    public class HttpResponseLevelUpper : HttpResponseBase { }
    public class HttpResponseEvolutionPoint : HttpResponseBase { }
    public class HttpResponseClothGiftStoreInfo : HttpResponseBase { }
    #endregion

    #region Follows, flowers, chat and notes
    public class HttpResponseFollowList : HttpResponseBase
    {
        /// <summary>
        /// Follows and friends arrive as two separate uint id lists. HttpResponseFollow reports a
        /// single bool, friend, for one follow.
        /// </summary>
        public uint[] followIDs;
        public uint[] friendIDs;
    }

    public class HttpResponseFollow : HttpResponseBase
    {
        public bool friend;
    }

    public class HttpResponseRelationCount : HttpResponseBase
    {
        /// <summary>
        /// The same six int counts, with the same names, as in HttpResponsePlayerInfo.
        /// </summary>
        public int followNum;
        public int fansNum;
        public int friendNum;
        public int flowerSenderNum;
        public int flowerTotalNum;
        public int flowerSenderWeekNum;
    }

    public class HttpResponseWitnessList : HttpResponseBase { }
    public class HttpResponseGetChatChannelInfos : HttpResponseBase { }
    public class HttpResponseNoteBoard : HttpResponseBase { }
    public class HttpResponseMoreNotes : HttpResponseBase { }
    public class HttpResponseWriteNote : HttpResponseBase { }
    public class HttpResponseReplyNotes : HttpResponseBase { }
    #endregion

    #region Unions
    public class HttpResponsePlayerUnionInfo : HttpResponseBase
    {
        /// <summary>
        /// Pairs a UnionPublicInfo with a UnionJob. The request side names the union by an int
        /// requestUnionID.
        /// </summary>
        public UnionPublicInfo unionPublicinfo;
        public UnionJob curUnionJob;
    }

    public class HttpResponseUnionMemberRoleIDs : HttpResponseBase
    {
        /// <summary>
        /// Member ids are uints like roleID in HttpResponseLogin.
        /// </summary>
        public uint[] roleIDs;
    }

    public class HttpResponseUnionItemList : HttpResponseBase { }
    public class HttpResponseUnionReviewList : HttpResponseBase { }
    public class HttpResponseUnionNews : HttpResponseBase { }
    public class HttpResponseUnionMembersList : HttpResponseBase { }
    public class HttpResponseUnionPieceDonateList : HttpResponseBase { }
    public class HttpResponseWishingTreeNews : HttpResponseBase { }
    public class HttpResponseSearchUnion : HttpResponseBase { }
    public class HttpResponseChangeUnionIcon : HttpResponseBase { }
    public class HttpResponseJionUnion : HttpResponseBase { }
    public class HttpResponseUnionMatchGambleRecord : HttpResponseBase { }
    public class HttpResponseUnionMatchKnockout : HttpResponseBase { }
    public class HttpResponseUnionMatchResult : HttpResponseBase { }
    #endregion

    #region Gifts
    public class HttpResponseGiftValue : HttpResponseBase
    {
        /// <summary>
        /// The only typed value returned for HttpRequestGiftValue, whatever type that request
        /// sends.
        /// </summary>
        public int myGiftScore;
    }

    public class HttpResponseHangWidgetGifts : HttpResponseBase
    {
        public HangWidgetGiftInfo[] gifts;
    }

    public class HttpResponseDirectionalGift : HttpResponseBase
    {
        /// <summary>
        /// One gift for the type sent in HttpRequestDirectionalGift.
        /// </summary>
        public DirectionalGift gift;
    }

    public class HttpResponseDirectionalGifts : HttpResponseBase
    {
        /// <summary>
        /// Four DirectionalGift fields, one per named source, fixed in number rather than held in
        /// an array.
        /// </summary>
        public DirectionalGift luckyToyGift;
        public DirectionalGift randomStoreGift;
        public DirectionalGift evolutionGift;
        public DirectionalGift firstRechargeGift;
    }

    public class HttpResponseGiftNews : HttpResponseBase { }
    public class HttpResponseMyGiftHistoryList : HttpResponseBase { }
    public class HttpResponseMyOwnedGifts : HttpResponseBase { }
    #endregion

    #region Mail
    public class HttpResponseMailParcel : HttpResponseBase
    {
        /// <summary>
        /// Two MailParcelInfo values, one per field name, rather than one list of mails.
        /// </summary>
        public MailParcelInfo systemParcel;
        public MailParcelInfo privateParcel;
    }

    public class HttpResponseMailContent : HttpResponseBase
    {
        /// <summary>
        /// mailID and typeID repeat the pair the request sent, next to the MailStatus, content and
        /// url of that mail.
        /// </summary>
        public uint mailID;
        public int typeID;
        public MailStatus status;
        public string content;
        public string url;
    }
    #endregion

    #region Activities, tasks and boxes
    public class HttpResponseGradeSummary : HttpResponseBase
    {
        // Non-zero when the previous month has data.
        public int isValid;
    }

    /// <summary>
    /// A limit, a total and a used count. HttpResponseJackpotBenefit returns only benefitUsedCnt,
    /// so the other two come only from this reply.
    /// </summary>
    public class HttpResponseJackpotInfo : HttpResponseBase
    {
        public int benefitLimit;
        public int benefitTotalCnt;
        public int benefitUsedCnt;
    }

    public class HttpResponseJackpotBenefit : HttpResponseBase
    {
        public int benefitUsedCnt;
    }

    public class HttpResponsePlayLuckyToy : HttpResponseBase
    {
        public DrawType drawType;
        public ItemInfo[] items;
    }

    public class HttpResponseRockGoldTree : HttpResponseBase
    {
        public ItemInfo[] items;
    }

    public class HttpResponseMessInfo : HttpResponseBase
    {
        /// <summary>
        /// Same shape as HttpResponseSkillMessInfo: one MessAwardInfo array.
        /// </summary>
        public MessAwardInfo[] awards;
    }

    public class HttpResponseSkillMessInfo : HttpResponseBase
    {
        public MessAwardInfo[] awards;
    }

    public class HttpResponseGloryRoadInfo : HttpResponseBase
    {
        /// <summary>
        /// bestGrade repeats the int field of the same name in HttpResponsePlayerInfo.
        /// </summary>
        public int bestGrade;
        public int[] receivedGrades;
        // Client side only: filled from the grade table by OnHttpGloryRoadInfo.
        public int[] notYetReceiveGrades;
    }

    public class HttpResponseSkinActivity : HttpResponseBase
    {
        /// <summary>
        /// Two frame infos and two ActivityTime fields. HttpResponseSettings separately carries
        /// upFrameTime and downFrameTime as ActivityTime values.
        /// </summary>
        public UpFrameInfo upFrameInfo;
        public DownFrameInfo downFrameInfo;
        public ActivityTime draw6YuanTime;
        public ActivityTime doublePieceTime;
    }

    public class HttpResponseGradeActivity : HttpResponseBase
    {
        // Ids of the rewards ready to receive.
        public int[] notYetReceiveDailyRewards;
        /// <summary>
        /// Uses the same int id form as the daily list above.
        /// </summary>
        public int[] notYetReceiveAccumulateRewards;
    }

    public class HttpResponseBoxList : HttpResponseBase
    {
        /// <summary>
        /// boxList and adDataInfos are separate arrays with no index pairing declared between them.
        /// </summary>
        public BoxItemInfo[] boxList;
        public ADdataInfo[] adDataInfos;
    }

    public class HttpResponseJackpotWheelInfo : HttpResponseBase { }
    public class HttpResponseDiamondShootInfo : HttpResponseBase { }
    /// <summary>
    /// The only class from HttpResponseJackpotWheelInfo to the end of this group that declares a
    /// field, an ItemInfo array.
    /// </summary>
    public class HttpResponseDiamondShootAward : HttpResponseBase
    {
        public ItemInfo[] items;
    }
    public class HttpResponseSingleArenaInfo : HttpResponseBase { }
    public class HttpResponseSpringActivity : HttpResponseBase { }
    public class HttpResponseWheelInfo : HttpResponseBase { }
    public class HttpResponseLuckyToyInfo : HttpResponseBase { }
    public class HttpResponseGoldTreeActivityInfos : HttpResponseBase { }
    public class HttpResponseTimeLimitedTaskActivityInfos : HttpResponseBase { }
    public class HttpResponseTimeLimitedTaskActivityTextMessage : HttpResponseBase { }
    public class HttpResponseExchangeTaskActivityInfos : HttpResponseBase { }
    public class HttpResponseExchangeTaskActivityTextMessage : HttpResponseBase { }
    public class HttpResponseBoxActivity : HttpResponseBase { }
    public class HttpResponseGradeReward : HttpResponseBase { }
    public class HttpResponseBoxUnlockPosition : HttpResponseBase { }
    public class HttpResponseBoxOpenByPosition : HttpResponseBase { }
    public class HttpResponseDailyMedalAward : HttpResponseBase { }
    /// <summary>
    /// HttpRequestGetLoginAward is answered with this class, whose name differs from the request's.
    /// </summary>
    public class HttpResponseLoginAwardInfo : HttpResponseBase { }
    public class HttpResponseClothActivityInfo : HttpResponseBase { }
    public class HttpResponsePendantDownActivity : HttpResponseBase { }
    #endregion
}
