namespace GameMessages
{
    public enum ADawardType { AD_BOTTLE }
    public class ADdataInfo { }
    public class ActivityTime { }
    public enum AdScene { BOTTLE }
    public enum AudioTypes {  }
    public class AudioUploadInfo { }
    public enum AwardsType { Participate }
    public class BoxItemInfo { }
    public enum BoxType { Bottle }
    public class BubbleBoxMsgInfo { }
    public enum ConfirmType { DirectionalGift, DirectionalGiftSoonExpire }
    public class ConversationMessageData { }
    public class DirectionalGift { }
    public enum DirectionalGiftEnum { Login, LuckyToy, RandomStore, Evolution, FirstRecharge }
    public enum DrawType {  }
    public class DropItem { }
    public enum DropItemType { Skin, SkinForever, Decoration, HangingWidget, TailPipe, Wings }
    public enum Event { CLICK_COUNT, LOGIN, LOGIN_TIME_CONSUMING, ERROR_QUIT, BOTTLE_SHOWN, BOTTLE_OPENED }
    public class GiftBroadcastInfo { }
    public enum GoodsStatus {  }
    public class HeadInfo { }
    public class HttpRequestAssetsInfo { }
    public class HttpRequestBoxActivity { }
    public class HttpRequestBoxList { }
    public class HttpRequestBoxUnlockPosition { }
    public class HttpRequestBuyCoinOrDiamondSkin { }
    public class HttpRequestBuyCommonGoods { }
    public class HttpRequestBuyRandomGoods { }
    public class HttpRequestBuySkin { }
    public class HttpRequestCancelFollow { }
    public class HttpRequestChangeBubble { }
    public class HttpRequestChangeDescription { }
    public class HttpRequestChangeDress { }
    public class HttpRequestChangeMailStatus { }
    public class HttpRequestChangePendant { }
    public class HttpRequestChangePendantForUsing { }
    public class HttpRequestChangeSkin { }
    public class HttpRequestChangeUnionIcon { }
    public class HttpRequestClearWardrobeNewObtain { }
    public class HttpRequestClothActivityInfo { }
    public class HttpRequestClothGiftStoreInfo { }
    public class HttpRequestDailyMedalAward { }
    public class HttpRequestDeleteNote { }
    public class HttpRequestDiamondShootAward { }
    public class HttpRequestDiamondShootInfo { }
    public class HttpRequestDirectionalGift { }
    public class HttpRequestDirectionalGiftForLogin { }
    public class HttpRequestEvolutionPoint { }
    public class HttpRequestExchangePiece { }
    public class HttpRequestExchangeTaskActivityInfos { }
    public class HttpRequestExchangeTaskActivityTextMessage { }
    public class HttpRequestExistGame { }
    public class HttpRequestFollow { }
    public class HttpRequestFollowList { }
    public class HttpRequestGetChangeAccountNameInfo { }
    public class HttpRequestGetChatChannelInfos { }
    public class HttpRequestGetGarderobeNewObtain { }
    public class HttpRequestGetLoginAward { }
    public class HttpRequestGetMyVipInfo { }
    public class HttpRequestGetStorage { }
    public class HttpRequestGiftNews { }
    public class HttpRequestGiftValue { }
    public class HttpRequestGloryRoadInfo { }
    public class HttpRequestGoldTreeActivityInfos { }
    public class HttpRequestGradeActivity { }
    public class HttpRequestGradeReward { }
    public class HttpRequestGradeSummary { }
    public class HttpRequestHangWidgetGifts { }
    public class HttpRequestHeartbeat { }
    public class HttpRequestJackpotBenefit { }
    public class HttpRequestJackpotInfo { }
    public class HttpRequestJackpotWheelInfo { }
    public class HttpRequestJionUnion { }
    public class HttpRequestLevelUpper { }
    public class HttpRequestLogin { }
    public class HttpRequestLuckyToyInfo { }
    public class HttpRequestMailContent { }
    public class HttpRequestMailParcel { }
    public class HttpRequestMarkNote { }
    public class HttpRequestMatchInfo { }
    public class HttpRequestMessInfo { }
    public class HttpRequestModuleStatus { }
    public class HttpRequestMoreNotes { }
    public class HttpRequestMyGiftHistoryList { }
    public class HttpRequestMyOwnedGifts { }
    public class HttpRequestNoteBoard { }
    public class HttpRequestNotice { }
    public class HttpRequestPendantDownActivity { }
    public class HttpRequestPlayLuckyToy { }
    public class HttpRequestPlayerInfo { }
    public class HttpRequestPlayerUnionInfo { }
    public class HttpRequestRandomStore { }
    public class HttpRequestReceiveAdAward { }
    public class HttpRequestReceiveResidenceAward { }
    public class HttpRequestRechargeSugarBean { }
    public class HttpRequestRefreshGoodsStatus { }
    public class HttpRequestRefreshRandomStore { }
    public class HttpRequestRelationCount { }
    public class HttpRequestRenewPendant { }
    public class HttpRequestReplyNotes { }
    public class HttpRequestReportEvent { }
    public class HttpRequestResetAccountName { }
    public class HttpRequestResetSexAge { }
    public class HttpRequestResidenceAwardStatus { }
    public class HttpRequestRewardAddress { }
    public class HttpRequestRockGoldTree { }
    public class HttpRequestSaveAdID { }
    public class HttpRequestSaveAudioInfo { }
    public class HttpRequestSaveIpAndArea { }
    public class HttpRequestSearchUnion { }
    public class HttpRequestSellDropItem { }
    public class HttpRequestSendCustomWords { }
    public class HttpRequestSendFlower { }
    public class HttpRequestSetStorage { }
    public class HttpRequestSettings { }
    public class HttpRequestShareInfo { }
    public class HttpRequestSingleArenaInfo { }
    public class HttpRequestSkillMessInfo { }
    public class HttpRequestSkinActivity { }
    public class HttpRequestSpringActivity { }
    public class HttpRequestSubmitAdvice { }
    public class HttpRequestTimeLimitedTaskActivityInfos { }
    public class HttpRequestTimeLimitedTaskActivityTextMessage { }
    public class HttpRequestUnionItemList { }
    public class HttpRequestUnionMemberRoleIDs { }
    public class HttpRequestUnionNews { }
    public class HttpRequestUnionPieceDonateList { }
    public class HttpRequestUnionReviewList { }
    public class HttpRequestUploadClientAndDeviceInfo { }
    public class HttpRequestVoiceChat { }
    public class HttpRequestWheelInfo { }
    public class HttpRequestWishingTreeNews { }
    public class HttpRequestWitnessList { }
    public class HttpRequestWriteNote { }
    public class HttpResponseAssetsInfo : HttpResponseBase { }
    public class HttpResponseBeInvitedStatus : HttpResponseBase { }
    public class HttpResponseBoxActivity : HttpResponseBase { }
    public class HttpResponseBoxList : HttpResponseBase { }
    public class HttpResponseBoxOpenByPosition : HttpResponseBase { }
    public class HttpResponseBoxUnlockPosition : HttpResponseBase { }
    public class HttpResponseBuyCommonGoods : HttpResponseBase { }
    public class HttpResponseBuyRandomGoods : HttpResponseBase { }
    public class HttpResponseChangeAccountNameInfo : HttpResponseBase { }
    public class HttpResponseChangeSkin : HttpResponseBase { }
    public class HttpResponseChangeUnionIcon : HttpResponseBase { }
    public class HttpResponseClothActivityInfo : HttpResponseBase { }
    public class HttpResponseClothGiftStoreInfo : HttpResponseBase { }
    public class HttpResponseDailyMedalAward : HttpResponseBase { }
    public class HttpResponseDiamondShootAward : HttpResponseBase { }
    public class HttpResponseDiamondShootInfo : HttpResponseBase { }
    public class HttpResponseDirectionalGift : HttpResponseBase { }
    public class HttpResponseDirectionalGifts : HttpResponseBase { }
    public class HttpResponseEvolutionPoint : HttpResponseBase { }
    public class HttpResponseExchangePiece : HttpResponseBase { }
    public class HttpResponseExchangeTaskActivityInfos : HttpResponseBase { }
    public class HttpResponseExchangeTaskActivityTextMessage : HttpResponseBase { }
    public class HttpResponseFollow : HttpResponseBase { }
    public class HttpResponseFollowList : HttpResponseBase { }
    public class HttpResponseGetChatChannelInfos : HttpResponseBase { }
    public class HttpResponseGetGarderobeNewObtain : HttpResponseBase { }
    public class HttpResponseGetStorage : HttpResponseBase { }
    public class HttpResponseGiftNews : HttpResponseBase { }
    public class HttpResponseGiftValue : HttpResponseBase { }
    public class HttpResponseGloryRoadInfo : HttpResponseBase { }
    public class HttpResponseGoldTreeActivityInfos : HttpResponseBase { }
    public class HttpResponseGradeActivity : HttpResponseBase { }
    public class HttpResponseGradeReward : HttpResponseBase { }
    public class HttpResponseGradeSummary : HttpResponseBase { }
    public class HttpResponseHangWidgetGifts : HttpResponseBase { }
    public class HttpResponseHeartbeat : HttpResponseBase { }
    public class HttpResponseJackpotBenefit : HttpResponseBase { }
    public class HttpResponseJackpotInfo : HttpResponseBase { }
    public class HttpResponseJackpotWheelInfo : HttpResponseBase { }
    public class HttpResponseJionUnion : HttpResponseBase { }
    public class HttpResponseLevelUpper : HttpResponseBase { }
    public class HttpResponseLogin : HttpResponseBase { }
    public class HttpResponseLoginAwardInfo : HttpResponseBase { }
    public class HttpResponseLuckyToyInfo : HttpResponseBase { }
    public class HttpResponseMailContent : HttpResponseBase { }
    public class HttpResponseMailParcel : HttpResponseBase { }
    public class HttpResponseMatchInfo : HttpResponseBase { }
    public class HttpResponseMessInfo : HttpResponseBase { }
    public class HttpResponseModuleStatus : HttpResponseBase { }
    public class HttpResponseMoreNotes : HttpResponseBase { }
    public class HttpResponseMyGiftHistoryList : HttpResponseBase { }
    public class HttpResponseMyOwnedGifts : HttpResponseBase { }
    public class HttpResponseMyVipInfo : HttpResponseBase { }
    public class HttpResponseNoteBoard : HttpResponseBase { }
    public class HttpResponseNotice : HttpResponseBase { }
    public class HttpResponsePendantDownActivity : HttpResponseBase { }
    public class HttpResponsePlayLuckyToy : HttpResponseBase { }
    public class HttpResponsePlayerInfo : HttpResponseBase { }
    public class HttpResponsePlayerUnionInfo : HttpResponseBase { }
    public class HttpResponseRandomStore : HttpResponseBase { }
    public class HttpResponseRechargeSugarBean : HttpResponseBase { }
    public class HttpResponseRefreshGoodsStatus : HttpResponseBase { }
    public class HttpResponseRelationCount : HttpResponseBase { }
    public class HttpResponseReplyNotes : HttpResponseBase { }
    public class HttpResponseResetAccountName : HttpResponseBase { }
    public class HttpResponseResetSexAge : HttpResponseBase { }
    public class HttpResponseResidenceAwardStatus : HttpResponseBase { }
    public class HttpResponseRewardAddress : HttpResponseBase { }
    public class HttpResponseRockGoldTree : HttpResponseBase { }
    public class HttpResponseSaveAudioInfo : HttpResponseBase { }
    public class HttpResponseSearchUnion : HttpResponseBase { }
    public class HttpResponseSettings : HttpResponseBase { }
    public class HttpResponseShareInfo : HttpResponseBase { }
    public class HttpResponseSingleArenaInfo : HttpResponseBase { }
    public class HttpResponseSkillMessInfo : HttpResponseBase { }
    public class HttpResponseSkinActivity : HttpResponseBase { }
    public class HttpResponseSkinStore : HttpResponseBase { }
    public class HttpResponseSpringActivity : HttpResponseBase { }
    public class HttpResponseTimeLimitedTaskActivityInfos : HttpResponseBase { }
    public class HttpResponseTimeLimitedTaskActivityTextMessage : HttpResponseBase { }
    public class HttpResponseUnionItemList : HttpResponseBase { }
    public class HttpResponseUnionMatchGambleRecord : HttpResponseBase { }
    public class HttpResponseUnionMatchKnockout : HttpResponseBase { }
    public class HttpResponseUnionMatchResult : HttpResponseBase { }
    public class HttpResponseUnionMemberRoleIDs : HttpResponseBase { }
    public class HttpResponseUnionMembersList : HttpResponseBase { }
    public class HttpResponseUnionNews : HttpResponseBase { }
    public class HttpResponseUnionPieceDonateList : HttpResponseBase { }
    public class HttpResponseUnionReviewList : HttpResponseBase { }
    public class HttpResponseWheelInfo : HttpResponseBase { }
    public class HttpResponseWishingTreeNews : HttpResponseBase { }
    public class HttpResponseWitnessList : HttpResponseBase { }
    public class HttpResponseWriteNote : HttpResponseBase { }
    public class ItemInfo { }
    public enum LayoutBoxState { Ornament, Wing, TailPipe }
    public enum LuckyToyGiftState { Received }
    public enum LuckyToyRestoreAwardState { canReceive }
    public class MailInfo { }
    public enum MailStatus { ReadClaimed, Deleted }
    public class MarqueeInfo { }
    public enum MessageMarkType {  }
    public enum ModuleType { CUMULATION_RECHARGE, DIAMONDSHOOT_TASK, RECHARGE_DIAMOND, RECHARGE_VIP }
    public class OrnamentInfo { }
    public class PendantInfo { }
    public enum PhoneAuthCodeReason {  }
    public enum PlatformID { Tourist, Official, FaceBook, PFID_Guest }
    public class PlatformRequestAutoLogin { }
    public class PlatformRequestBind { }
    public class PlatformRequestPasswordLogin { }
    public class PlatformRequestPhoneAuthCode { }
    public class PlatformRequestPhoneLogin { }
    public class PlatformRequestResetPassword { }
    public class PlatformResponseLogin { }
    public class PlatformResponseResetPassword { }
    public class PlayerPublicInfo { }
    public enum PublicParamType { DressLevel, DressRank }
    public class RegionInfoSimply { }
    public class ResidenceInfo { }
    public enum SearchType {  }
    public enum SkinActivitStates { None, UpFrame, DownFrame, DrawSkinActivity, luckyToyActivity }
    public enum SkinObtainType { Buy, Compose, Grade, Level }
    public class SkinInfo { }
    public class SkinPieceInfo { }
    public class SkinRelation { }
    public class SkinStoreItemInfo { }
    public enum UnionJob {  }
}
