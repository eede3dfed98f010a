namespace GameMessages
{
    // Enums of the messages. Members are the ones the code names; their order gives their wire values.
    public enum ADawardType { AD_BOTTLE }
    public enum AdScene { BOTTLE }
    public enum AudioTypes { }
    public enum AwardsType { Participate }
    public enum BoxType { Bottle }
    public enum ConfirmType { DirectionalGift, DirectionalGiftSoonExpire }
    public enum DirectionalGiftEnum { Login, LuckyToy, RandomStore, Evolution, FirstRecharge }
    public enum DrawType { }
    // Drop item ids are the item id times ten plus this value, so it stays below ten.
    public enum DropItemType { Skin, SkinForever, Decoration, HangingWidget, TailPipe, Wings }
    public enum Event { CLICK_COUNT, LOGIN, LOGIN_TIME_CONSUMING, ERROR_QUIT, BOTTLE_SHOWN, BOTTLE_OPENED }
    public enum GoodsStatus { }
    public enum LayoutBoxState { Ornament, Wing, TailPipe }
    public enum LuckyToyGiftState { Received }
    public enum LuckyToyRestoreAwardState { canReceive }
    // Status 0 is a new (unread) mail.
    public enum MailStatus { ReadClaimed = 1, Deleted }
    public enum MessageMarkType { }
    public enum ModuleType { CUMULATION_RECHARGE, DIAMONDSHOOT_TASK, RECHARGE_DIAMOND, RECHARGE_VIP }
    public enum PhoneAuthCodeReason { }
    public enum PlatformID { Tourist, Official, FaceBook, PFID_Guest }
    public enum PublicParamType { DressLevel, DressRank }
    public enum SearchType { }
    public enum SkinActivitStates { None, UpFrame, DownFrame, DrawSkinActivity, luckyToyActivity }
    public enum UnionJob { }

    /// <summary>
    /// Ways to obtain a store skin, as bit flags added into SkinStoreItemInfo.obtainType.
    /// </summary>
    public static class SkinObtainType
    {
        public const int Buy = 1;
        public const int Compose = 2;
        public const int Level = 4;
        public const int Grade = 8;
    }
}
