/*
 * Declares the request messages the client can send, grouped by feature, as classes that hold only
 * public fields and no methods. Each class derives from HttpRequest<T>, and its type argument
 * names the reply. That argument is HttpResponseBase when only the shared reply fields come back,
 * and otherwise a subclass declared in Messages.Responses.cs. Classes with an empty body carry no
 * fields of their own, so the class alone says what is being asked for. Several requests share one
 * reply class, so any code keyed on a reply type can be reached from more than one request.
 */
namespace GameMessages
{
    #region Platform account
    /// <summary>
    /// Takes the same accountName and loginKey field names that PlatformResponseLogin and
    /// PlatformResponseResetPassword both return.
    /// </summary>
    public class PlatformRequestAutoLogin : HttpRequest<PlatformResponseLogin>
    {
        public string accountName;
        public string loginKey;
    }

    /// <summary>
    /// One of four platform requests answered with PlatformResponseLogin. openID and pfID have the
    /// same names and types as the fields of HttpRequestLogin.
    /// </summary>
    public class PlatformRequestBind : HttpRequest<PlatformResponseLogin>
    {
        public string openID;
        public string phone;
        public string phoneAuthCode;
        public string password;
        public int pfID;
    }

    /// <summary>
    /// isPhone is sent as a bool next to accountName. The reply is the same PlatformResponseLogin
    /// as for the auto, bind and phone logins.
    /// </summary>
    public class PlatformRequestPasswordLogin : HttpRequest<PlatformResponseLogin>
    {
        public string accountName;
        public string password;
        public bool isPhone;
    }

    /// <summary>
    /// phone and phoneAuthCode appear together here, in PlatformRequestBind and in
    /// PlatformRequestResetPassword. PlatformRequestPhoneAuthCode is the only request that sends a
    /// phone without a code.
    /// </summary>
    public class PlatformRequestPhoneLogin : HttpRequest<PlatformResponseLogin>
    {
        public string phone;
        public string phoneAuthCode;
        public string newPassword;
    }

    /// <summary>
    /// Answered with HttpResponseBase only, so nothing beyond the shared reply fields comes back.
    /// reason is a plain int with no enum type attached.
    /// </summary>
    public class PlatformRequestPhoneAuthCode : HttpRequest<HttpResponseBase>
    {
        public string phone;
        public int reason;
    }

    /// <summary>
    /// Its reply holds only accountName and loginKey, the two fields PlatformRequestAutoLogin
    /// sends, not the full PlatformResponseLogin.
    /// </summary>
    public class PlatformRequestResetPassword : HttpRequest<PlatformResponseResetPassword>
    {
        public string newPassword;
        public string phone;
        public string phoneAuthCode;
    }
    #endregion

    #region Login and player
    /// <summary>
    /// openID and openKey share names with fields of PlatformResponseLogin. The reply,
    /// HttpResponseLogin, returns a uint roleID, and uint is also the type of every field in this
    /// file whose name ends in RoleID.
    /// </summary>
    public class HttpRequestLogin : HttpRequest<HttpResponseLogin>
    {
        public string openID;
        public string openKey;
        public int pfID;
        public string fbID;
        public string version;
        public string sign;
    }

    /// <summary>
    /// Each request from here through HttpRequestRewardAddress declares no fields, so each is told
    /// apart only by its class and its reply type.
    /// </summary>
    public class HttpRequestPlayerInfo : HttpRequest<HttpResponsePlayerInfo> { }
    public class HttpRequestAssetsInfo : HttpRequest<HttpResponseAssetsInfo> { }
    public class HttpRequestExistGame : HttpRequest<HttpResponseExistGame> { }
    public class HttpRequestSettings : HttpRequest<HttpResponseSettings> { }
    public class HttpRequestNotice : HttpRequest<HttpResponseNotice> { }
    public class HttpRequestShareInfo : HttpRequest<HttpResponseShareInfo> { }
    public class HttpRequestMatchInfo : HttpRequest<HttpResponseMatchInfo> { }
    public class HttpRequestGetMyVipInfo : HttpRequest<HttpResponseMyVipInfo> { }
    public class HttpRequestGetChangeAccountNameInfo : HttpRequest<HttpResponseChangeAccountNameInfo> { }
    public class HttpRequestRewardAddress : HttpRequest<HttpResponseRewardAddress> { }

    /// <summary>
    /// Both times are ints, the same type as serverTimeStamp in HttpResponseLogin.
    /// HttpResponseHeartbeat declares no fields of its own.
    /// </summary>
    public class HttpRequestHeartbeat : HttpRequest<HttpResponseHeartbeat>
    {
        public int startTime;
        public int nowTime;
    }

    /// <summary>
    /// Names of the stored fields to read in one call. The reply returns a string array named
    /// values.
    /// </summary>
    public class HttpRequestGetStorage : HttpRequest<HttpResponseGetStorage>
    {
        public string[] fields;
    }

    /// <summary>
    /// Writes exactly one field per request, whereas HttpRequestGetStorage can read several at
    /// once. The reply carries only the base fields.
    /// </summary>
    public class HttpRequestSetStorage : HttpRequest<HttpResponseBase>
    {
        public string field;
        public string value;
    }

    public class HttpRequestChangeDescription : HttpRequest<HttpResponseBase>
    {
        public string description;
    }

    /// <summary>
    /// HttpResponseResetSexAge returns sex and age under the same names and int types as sent here.
    /// </summary>
    public class HttpRequestResetSexAge : HttpRequest<HttpResponseResetSexAge>
    {
        public int sex;
        public int age;
    }

    /// <summary>
    /// HttpResponseResetAccountName has a field of the same name, newAccountName.
    /// </summary>
    public class HttpRequestResetAccountName : HttpRequest<HttpResponseResetAccountName>
    {
        public string newAccountName;
    }

    /// <summary>
    /// One of the few requests sent after login that names an account in its own fields.
    /// </summary>
    public class HttpRequestSubmitAdvice : HttpRequest<HttpResponseBase>
    {
        public string advice;
        public string accountName;
    }

    /// <summary>
    /// IP and area are strings, while cityID and provinceID are ints. All four travel in one
    /// message, and the reply is bare HttpResponseBase.
    /// </summary>
    public class HttpRequestSaveIpAndArea : HttpRequest<HttpResponseBase>
    {
        public string IP;
        public string area;
        public int cityID;
        public int provinceID;
    }

    public class HttpRequestSaveAdID : HttpRequest<HttpResponseBase>
    {
        public string AdvertisingID;
    }

    public class HttpRequestUploadClientAndDeviceInfo : HttpRequest<HttpResponseBase>
    {
        public string deviceInfo;
    }

    /// <summary>
    /// Each report holds one int eventID and at most two string parameters.
    /// </summary>
    public class HttpRequestReportEvent : HttpRequest<HttpResponseBase>
    {
        public int eventID;
        public string param1;
        public string param2;
    }

    /// <summary>
    /// The reply declares no fields of its own. The player and assets replies carry audio as an
    /// AudioUploadInfo named mySpaceAudio, not as these three fields.
    /// </summary>
    public class HttpRequestSaveAudioInfo : HttpRequest<HttpResponseSaveAudioInfo>
    {
        public int type;
        public string uploadUrl;
        public int timeSec;
    }
    #endregion

    #region Assets, store and dress
    /// <summary>
    /// These six declare no fields. HttpRequestRandomStore and HttpRequestRefreshRandomStore both
    /// expect HttpResponseRandomStore, so the plain read and the refresh return the same shape.
    /// </summary>
    public class HttpRequestRefreshGoodsStatus : HttpRequest<HttpResponseRefreshGoodsStatus> { }
    public class HttpRequestGetGarderobeNewObtain : HttpRequest<HttpResponseGetGarderobeNewObtain> { }
    public class HttpRequestResidenceAwardStatus : HttpRequest<HttpResponseResidenceAwardStatus> { }
    public class HttpRequestRandomStore : HttpRequest<HttpResponseRandomStore> { }
    public class HttpRequestRefreshRandomStore : HttpRequest<HttpResponseRandomStore> { }
    public class HttpRequestClothGiftStoreInfo : HttpRequest<HttpResponseClothGiftStoreInfo> { }

    /// <summary>
    /// Same two int fields as HttpRequestBuySkin and HttpRequestBuyCommonGoods, with a different
    /// name for the id. Of the three, only HttpRequestBuyCommonGoods gets a typed reply, which
    /// carries one ItemInfo.
    /// </summary>
    public class HttpRequestBuyCoinOrDiamondSkin : HttpRequest<HttpResponseBase>
    {
        public int skinID;
        public int type;
    }

    public class HttpRequestBuySkin : HttpRequest<HttpResponseBase>
    {
        public int id;
        public int type;
    }

    public class HttpRequestBuyCommonGoods : HttpRequest<HttpResponseBuyCommonGoods>
    {
        public int id;
        public int type;
    }

    /// <summary>
    /// refreshTime shares its name and int type with the field in HttpResponseRandomStore, and pos
    /// and id are sent next to it. The reply returns an id together with one ItemInfo.
    /// </summary>
    public class HttpRequestBuyRandomGoods : HttpRequest<HttpResponseBuyRandomGoods>
    {
        public int refreshTime;
        public int pos;
        public int id;
    }

    public class HttpRequestRenewPendant : HttpRequest<HttpResponseBase>
    {
        public int HangWidgetStoreID;
    }

    /// <summary>
    /// Takes a whole array of skin ids in one request. The reply returns a single int, num.
    /// </summary>
    public class HttpRequestExchangePiece : HttpRequest<HttpResponseExchangePiece>
    {
        public int[] skinIDList;
    }

    /// <summary>
    /// HttpResponseLevelUpper and HttpResponseEvolutionPoint declare no fields of their own, so no
    /// changed value comes back in a typed field of either reply.
    /// </summary>
    public class HttpRequestLevelUpper : HttpRequest<HttpResponseLevelUpper>
    {
        public int skinID;
        public int composeType;
    }

    public class HttpRequestEvolutionPoint : HttpRequest<HttpResponseEvolutionPoint>
    {
        public int evolutionID;
        public int skinID;
    }

    /// <summary>
    /// The only dress change with a typed reply, HttpResponseChangeSkin, which returns a skinID.
    /// HttpRequestChangeDress, HttpRequestChangePendant, HttpRequestChangePendantForUsing and
    /// HttpRequestChangeBubble all get HttpResponseBase.
    /// </summary>
    public class HttpRequestChangeSkin : HttpRequest<HttpResponseChangeSkin>
    {
        public int skinID;
    }

    /// <summary>
    /// Dress and pendant changes name their target skin by skinID. HttpRequestChangePendantForUsing
    /// names only an itemID.
    /// </summary>
    public class HttpRequestChangeDress : HttpRequest<HttpResponseBase>
    {
        public int skinID;
        public int dressID;
        public int type;
    }

    public class HttpRequestChangePendant : HttpRequest<HttpResponseBase>
    {
        public int skinID;
        public int pendantID;
    }

    public class HttpRequestChangePendantForUsing : HttpRequest<HttpResponseBase>
    {
        public int itemID;
    }

    public class HttpRequestChangeBubble : HttpRequest<HttpResponseBase>
    {
        public int Id;
    }

    public class HttpRequestSellDropItem : HttpRequest<HttpResponseBase>
    {
        public int itemID;
    }

    public class HttpRequestClearWardrobeNewObtain : HttpRequest<HttpResponseBase>
    {
        public int newSkins;
        public int newOrnaments;
        public PendantInfo newPendants;
        public int newWings;
        public int newTailPipes;
        public int newCloth;
    }

    /// <summary>
    /// Shares HttpResponseResidenceAwardStatus with HttpRequestResidenceAwardStatus, so receiving
    /// an award returns the same receiveID array as the plain status read.
    /// </summary>
    public class HttpRequestReceiveResidenceAward : HttpRequest<HttpResponseResidenceAwardStatus>
    {
        public int receiveID;
    }

    /// <summary>
    /// goodsID is the only input. HttpResponseRechargeSugarBean returns one int, count.
    /// </summary>
    public class HttpRequestRechargeSugarBean : HttpRequest<HttpResponseRechargeSugarBean>
    {
        public int goodsID;
    }

    /// <summary>
    /// Ids of the modules to query. HttpResponseModuleStatus answers with its own module array and
    /// a status array matched to it by index.
    /// </summary>
    public class HttpRequestModuleStatus : HttpRequest<HttpResponseModuleStatus>
    {
        public int[] module;
    }
    #endregion

    #region Follows, flowers, chat and notes
    /// <summary>
    /// These six declare no fields of their own. HttpRequestWitnessList and
    /// HttpRequestSendCustomWords share the HttpResponseWitnessList reply, and HttpRequestVoiceChat
    /// gets only the base fields.
    /// </summary>
    public class HttpRequestFollowList : HttpRequest<HttpResponseFollowList> { }
    public class HttpRequestRelationCount : HttpRequest<HttpResponseRelationCount> { }
    public class HttpRequestWitnessList : HttpRequest<HttpResponseWitnessList> { }
    public class HttpRequestSendCustomWords : HttpRequest<HttpResponseWitnessList> { }
    public class HttpRequestVoiceChat : HttpRequest<HttpResponseBase> { }
    public class HttpRequestGetChatChannelInfos : HttpRequest<HttpResponseGetChatChannelInfos> { }

    /// <summary>
    /// HttpResponseFollow returns a bool, friend, while HttpRequestCancelFollow gets only the base
    /// fields. Both name the other player by a uint followRoleID.
    /// </summary>
    public class HttpRequestFollow : HttpRequest<HttpResponseFollow>
    {
        public uint followRoleID;
    }

    public class HttpRequestCancelFollow : HttpRequest<HttpResponseBase>
    {
        public uint followRoleID;
    }

    /// <summary>
    /// free is a byte rather than a bool, and count is an int sent next to it.
    /// </summary>
    public class HttpRequestSendFlower : HttpRequest<HttpResponseBase>
    {
        public uint receiverRoleID;
        public byte free;
        public int count;
    }

    /// <summary>
    /// masterID is a uint and appears in every note request here except HttpRequestReplyNotes, so
    /// each note call names the board's owner id again.
    /// </summary>
    public class HttpRequestNoteBoard : HttpRequest<HttpResponseNoteBoard>
    {
        public uint masterID;
    }

    /// <summary>
    /// Sends lastMsgID and msgNum, the same int pair that HttpRequestReplyNotes sends without a
    /// masterID.
    /// </summary>
    public class HttpRequestMoreNotes : HttpRequest<HttpResponseMoreNotes>
    {
        public uint masterID;
        public int msgNum;
        public int lastMsgID;
    }

    /// <summary>
    /// refMsgID is an int like msgID in the delete and mark requests, and refRoleID is a uint like
    /// the other role ids. Both are sent beside the string content.
    /// </summary>
    public class HttpRequestWriteNote : HttpRequest<HttpResponseWriteNote>
    {
        public uint masterID;
        public int refMsgID;
        public uint refRoleID;
        public string content;
    }

    public class HttpRequestDeleteNote : HttpRequest<HttpResponseBase>
    {
        public uint masterID;
        public int msgID;
    }

    /// <summary>
    /// Identifies the note by masterID and msgID, as HttpRequestDeleteNote does, and adds an int
    /// type.
    /// </summary>
    public class HttpRequestMarkNote : HttpRequest<HttpResponseBase>
    {
        public uint masterID;
        public int msgID;
        public int type;
    }

    public class HttpRequestReplyNotes : HttpRequest<HttpResponseReplyNotes>
    {
        public int lastMsgID;
        public int msgNum;
    }
    #endregion

    #region Unions
    public class HttpRequestUnionPieceDonateList : HttpRequest<HttpResponseUnionPieceDonateList> { }
    public class HttpRequestUnionReviewList : HttpRequest<HttpResponseUnionReviewList> { }
    public class HttpRequestWishingTreeNews : HttpRequest<HttpResponseWishingTreeNews> { }
    public class HttpRequestUnionMemberRoleIDs : HttpRequest<HttpResponseUnionMemberRoleIDs> { }

    /// <summary>
    /// requestUnionID is an int, as are unionID in HttpRequestJionUnion and curUnionID in
    /// HttpResponsePlayerInfo.
    /// </summary>
    public class HttpRequestPlayerUnionInfo : HttpRequest<HttpResponsePlayerUnionInfo>
    {
        public int requestUnionID;
    }

    public class HttpRequestUnionItemList : HttpRequest<HttpResponseUnionItemList>
    {
        public int showNeedReview;
    }

    /// <summary>
    /// startIndex is the only input, and no count is sent with it.
    /// </summary>
    public class HttpRequestUnionNews : HttpRequest<HttpResponseUnionNews>
    {
        public int startIndex;
    }

    /// <summary>
    /// searchUnion is a string, sent together with an int type.
    /// </summary>
    public class HttpRequestSearchUnion : HttpRequest<HttpResponseSearchUnion>
    {
        public string searchUnion;
        public int type;
    }

    public class HttpRequestChangeUnionIcon : HttpRequest<HttpResponseChangeUnionIcon>
    {
        public string unionIcon;
    }

    public class HttpRequestJionUnion : HttpRequest<HttpResponseJionUnion>
    {
        public int unionID;
    }
    #endregion

    #region Gifts
    public class HttpRequestMyOwnedGifts : HttpRequest<HttpResponseMyOwnedGifts> { }
    public class HttpRequestHangWidgetGifts : HttpRequest<HttpResponseHangWidgetGifts> { }
    /// <summary>
    /// HttpRequestDirectionalGiftForLogin returns HttpResponseDirectionalGifts, which has four
    /// named gifts. HttpRequestDirectionalGift takes a type and returns one gift.
    /// </summary>
    public class HttpRequestDirectionalGiftForLogin : HttpRequest<HttpResponseDirectionalGifts> { }

    /// <summary>
    /// int start and end are sent with a uint requestRoleID. HttpRequestMyGiftHistoryList sends the
    /// same three fields plus a giftID.
    /// </summary>
    public class HttpRequestGiftNews : HttpRequest<HttpResponseGiftNews>
    {
        public uint requestRoleID;
        public int start;
        public int end;
    }

    public class HttpRequestMyGiftHistoryList : HttpRequest<HttpResponseMyGiftHistoryList>
    {
        public uint requestRoleID;
        public int giftID;
        public int start;
        public int end;
    }

    /// <summary>
    /// The reply is a single int, myGiftScore.
    /// </summary>
    public class HttpRequestGiftValue : HttpRequest<HttpResponseGiftValue>
    {
        public uint requestRoleID;
        public int type;
    }

    public class HttpRequestDirectionalGift : HttpRequest<HttpResponseDirectionalGift>
    {
        public int type;
    }
    #endregion

    #region Mail
    /// <summary>
    /// Two id and time pairs, each a uint id and an int time. The reply, HttpResponseMailParcel,
    /// has two MailParcelInfo fields, systemParcel and privateParcel.
    /// </summary>
    public class HttpRequestMailParcel : HttpRequest<HttpResponseMailParcel>
    {
        public uint sMaxID;
        public int sLastTime;
        public uint pMaxID;
        public int pLastTime;
    }

    /// <summary>
    /// mailID and typeID are sent as this pair here and again in HttpRequestChangeMailStatus.
    /// </summary>
    public class HttpRequestMailContent : HttpRequest<HttpResponseMailContent>
    {
        public uint mailID;
        public int typeID;
    }

    /// <summary>
    /// status is sent as an int, while HttpResponseMailContent reports it as a MailStatus.
    /// </summary>
    public class HttpRequestChangeMailStatus : HttpRequest<HttpResponseBase>
    {
        public uint mailID;
        public int typeID;
        public int status;
    }
    #endregion

    #region Activities, tasks and boxes
    /// <summary>
    /// Each request from here through HttpRequestGetLoginAward declares no fields.
    /// HttpRequestGetLoginAward is answered with HttpResponseLoginAwardInfo.
    /// </summary>
    public class HttpRequestGradeSummary : HttpRequest<HttpResponseGradeSummary> { }
    public class HttpRequestJackpotInfo : HttpRequest<HttpResponseJackpotInfo> { }
    public class HttpRequestJackpotBenefit : HttpRequest<HttpResponseJackpotBenefit> { }
    public class HttpRequestJackpotWheelInfo : HttpRequest<HttpResponseJackpotWheelInfo> { }
    public class HttpRequestDiamondShootInfo : HttpRequest<HttpResponseDiamondShootInfo> { }
    public class HttpRequestDiamondShootAward : HttpRequest<HttpResponseDiamondShootAward> { }
    public class HttpRequestSingleArenaInfo : HttpRequest<HttpResponseSingleArenaInfo> { }
    public class HttpRequestSpringActivity : HttpRequest<HttpResponseSpringActivity> { }
    public class HttpRequestGradeActivity : HttpRequest<HttpResponseGradeActivity> { }
    public class HttpRequestWheelInfo : HttpRequest<HttpResponseWheelInfo> { }
    public class HttpRequestLuckyToyInfo : HttpRequest<HttpResponseLuckyToyInfo> { }
    public class HttpRequestGoldTreeActivityInfos : HttpRequest<HttpResponseGoldTreeActivityInfos> { }
    public class HttpRequestTimeLimitedTaskActivityTextMessage : HttpRequest<HttpResponseTimeLimitedTaskActivityTextMessage> { }
    public class HttpRequestExchangeTaskActivityTextMessage : HttpRequest<HttpResponseExchangeTaskActivityTextMessage> { }
    public class HttpRequestBoxActivity : HttpRequest<HttpResponseBoxActivity> { }
    public class HttpRequestSkillMessInfo : HttpRequest<HttpResponseSkillMessInfo> { }
    public class HttpRequestGloryRoadInfo : HttpRequest<HttpResponseGloryRoadInfo> { }
    public class HttpRequestSkinActivity : HttpRequest<HttpResponseSkinActivity> { }
    public class HttpRequestClothActivityInfo : HttpRequest<HttpResponseClothActivityInfo> { }
    public class HttpRequestPendantDownActivity : HttpRequest<HttpResponsePendantDownActivity> { }
    public class HttpRequestBoxList : HttpRequest<HttpResponseBoxList> { }
    public class HttpRequestDailyMedalAward : HttpRequest<HttpResponseDailyMedalAward> { }
    public class HttpRequestGetLoginAward : HttpRequest<HttpResponseLoginAwardInfo> { }

    /// <summary>
    /// drawType is sent as an int next to luckyToyID. HttpResponsePlayLuckyToy returns it as a
    /// DrawType together with an ItemInfo array.
    /// </summary>
    public class HttpRequestPlayLuckyToy : HttpRequest<HttpResponsePlayLuckyToy>
    {
        public int luckyToyID;
        public int drawType;
    }

    /// <summary>
    /// count is the only input, and the reply is an ItemInfo array.
    /// </summary>
    public class HttpRequestRockGoldTree : HttpRequest<HttpResponseRockGoldTree>
    {
        public int count;
    }

    /// <summary>
    /// Both task info requests take a moduleID, while the matching text message requests take no
    /// fields.
    /// </summary>
    public class HttpRequestTimeLimitedTaskActivityInfos : HttpRequest<HttpResponseTimeLimitedTaskActivityInfos>
    {
        public int moduleID;
    }

    public class HttpRequestExchangeTaskActivityInfos : HttpRequest<HttpResponseExchangeTaskActivityInfos>
    {
        public int moduleID;
    }

    /// <summary>
    /// isGameOver is an int, not a bool. The reply is a MessAwardInfo array, the same shape that
    /// HttpResponseSkillMessInfo returns.
    /// </summary>
    public class HttpRequestMessInfo : HttpRequest<HttpResponseMessInfo>
    {
        public int isGameOver;
    }

    /// <summary>
    /// receiveGrade is the only input. HttpResponseGradeReward declares no fields of its own.
    /// </summary>
    public class HttpRequestGradeReward : HttpRequest<HttpResponseGradeReward>
    {
        public int receiveGrade;
    }

    public class HttpRequestBoxUnlockPosition : HttpRequest<HttpResponseBoxUnlockPosition>
    {
        public int boxPosition;
    }

    /// <summary>
    /// type is the only field, and the reply carries only the base fields.
    /// </summary>
    public class HttpRequestReceiveAdAward : HttpRequest<HttpResponseBase>
    {
        public int type;
    }
    #endregion
}
