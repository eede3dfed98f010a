/*
 * Serializable data classes carried inside the game's messages, grouped by player, store,
 * activities and boxes, and social and mail. JsonUtility maps their public fields by name, so
 * renaming a field changes the JSON key it reads and writes. Nested classes and arrays map to
 * nested JSON objects and arrays. MailParcelInfo is the only class with behaviour: it finds,
 * removes and merges mails by mailID, and it grows or shrinks its array through ArrayUtility.
 */
namespace GameMessages
{
    #region Player
    [System.Serializable]
    public class PlayerPublicInfo
    {
        public string name;
        public int sex;
        public int age;
        public int grade;
        /// <summary>
        /// A nested serializable class, so JsonUtility fills it from a nested JSON object rather
        /// than a plain value.
        /// </summary>
        public LevelInfo levelInfo;
        public int vipExpireTime;
        public string ip;
        public string area;
        // Set through LocalDataCenter.SetParam (PublicParamType).
        public int dressLevel;
        public int dressRank;
    }

    [System.Serializable]
    public class LevelInfo
    {
        public int level;
    }

    [System.Serializable]
    public class HeadInfo
    {
        public int vipExpireTime;
    }

    [System.Serializable]
    public class SkinInfo
    {
        public int skinID;
        // Negative: owned for ever; positive: a time-limited copy.
        public int expiredTimeStamp;
        public int expiredTimeLeft;
        public int remainingTimes;
    }

    [System.Serializable]
    public class SkinPieceInfo
    {
        public int skinID;
        public int pieceNum;
    }

    /// <summary>
    /// What a skin wears; 0 is an empty slot.
    /// </summary>
    [System.Serializable]
    public class SkinRelation
    {
        public int skinID;
        public int ornamentID;
        public int tailPipeID;
        public int wingsID;
        public int pendantID;
    }

    [System.Serializable]
    public class OrnamentInfo
    {
        public int ornamentID;
    }

    [System.Serializable]
    public class PendantInfo
    {
        public int pendantID;
        public int skillID;
        // -1: no time limit; 0: expired.
        public int expiredTimeLeft;
    }

    [System.Serializable]
    public class WingsMsgInfo
    {
        public int wingsID;
    }

    [System.Serializable]
    public class TailPipeMsgInfo
    {
        public int tailPipeID;
    }

    [System.Serializable]
    public class BubbleBoxMsgInfo
    {
        public int id;
    }

    [System.Serializable]
    public class ItemInfo
    {
        public int itemID;
        public int itemCount;
    }

    [System.Serializable]
    public class AudioUploadInfo
    {
        public string uploadUrl;
        public int timeSec;
    }

    [System.Serializable]
    public class RegionInfoSimply
    {
        public string region;
        public int provinceID;
        public int cityID;
    }
    #endregion

    #region Store
    [System.Serializable]
    public class SkinStoreItemInfo
    {
        public int id;
        public int skinID;
        public int costCoin;
        public int costDiamond;
        public int expiredTime;
        public int showPriority;
        public int needPiece;
        public int canUseAll;
        public int sellStartTimeStamp;
        public int sellEndTimeStamp;
        // SkinObtainType flags added together.
        public int obtainType;
    }

    [System.Serializable]
    public class RandomStoreItemInfo
    {
        public int id;
        public bool sold;
    }

    [System.Serializable]
    public class HangWidgetGiftInfo
    {
        public int itemID;
        public bool purchased;
    }

    /// <summary>
    /// ConfirmCtrl sets isShowed on the gift it opens and, for the first recharge gift, stores
    /// expiredTimeStamp in PlayerPrefs.
    /// </summary>
    [System.Serializable]
    public class DirectionalGift
    {
        public int giftId;
        public int expiredTimeLeft;
        public int expiredTimeStamp;
        public int refreshTimeLeft;
        // Client side only: the offer has been shown.
        public bool isShowed;
    }
    #endregion

    #region Activities and boxes
    [System.Serializable]
    public class ActivityTime
    {
        public int beginDate;
        public int endDate;
    }

    [System.Serializable]
    public class NotificationInfo
    {
        public int id;
        // "yyyy.M.d HH:mm::ss" for one notification, "HH:mm::ss" for a repeated one.
        public string time;
        public string title;
        public string message;
        public int repeatInteval;
    }

    [System.Serializable]
    public class UpFrameInfo
    {
        public uint collectActivityId;
        public uint[] receivedCollectActivityAwards;
        public uint luckyToyRestoreActivityId;
        public uint[] ReceivedluckyToyRestoreActivityAwards;
        public uint useLuckyToyRestoreCount;
        public uint[] TheServerLuckyToyRestoreAwardStates;
        public uint luckyToyGiftState;
        // -1: a skin to receive; 0: can buy.
        public int draw6_SkinID;
    }

    [System.Serializable]
    public class DownFrameInfo
    {
        public int residenceID;
        public uint pieceRestoreActivityId;
        public uint[] ReceivedPieceRestoreActivityAwards;
        public uint usePieceRestoreCount;
        public uint luckyToyGiftState;
        public int draw6_SkinID;
    }

    [System.Serializable]
    public class MessAwardInfo
    {
        public int awardType;
    }

    [System.Serializable]
    public class BoxItemInfo
    {
        public int boxPosition;
        public int boxID;
        public int cdEndTimestamp;
    }

    [System.Serializable]
    public class ADdataInfo
    {
        /// <summary>
        /// JsonUtility reads and writes an enum field as its underlying number.
        /// </summary>
        public ADawardType type;
        // Ad bottles still to be had today.
        public int adCntTdy;
    }
    #endregion

    #region Social, unions and mail
    [System.Serializable]
    public class UnionPublicInfo
    {
        public int grade;
    }

    /// <summary>
    /// Has no fields, so nothing in the matching JSON object is kept when it is read.
    /// </summary>
    [System.Serializable]
    public class MarqueeInfo { }

    [System.Serializable]
    public class GiftBroadcastInfo { }

    [System.Serializable]
    public class ConversationMessageData { }

    [System.Serializable]
    public class MailInfo
    {
        public uint mailID;
        public MailStatus status;
        public int expireTime;
        public string content;
        public string url;
    }

    /// <summary>
    /// One parcel of mails (system or private) with the markers of the last fetch.
    /// </summary>
    [System.Serializable]
    public class MailParcelInfo
    {
        /// <summary>
        /// These are the markers of the latest fetch; Update only ever raises them and never lowers
        /// them.
        /// </summary>
        public uint maxID;
        public int lastTime;
        public MailInfo[] mails;

        /// <summary>
        /// A linear scan that returns the first mail with the id, or null when mails is null or
        /// nothing matches.
        /// </summary>
        public MailInfo Find(uint mailID)
        {
            if (mails != null)
                foreach (var mail in mails)
                    if (mail.mailID == mailID)
                        return mail;
            return null;
        }

        /// <summary>
        /// ArrayUtility.Remove finds the mail with Array.IndexOf, so the very object that Find
        /// returned is removed; the result is false when no mail has the id.
        /// </summary>
        public bool Remove(uint mailID)
        {
            var mail = Find(mailID);
            return mail != null && ArrayUtility.Remove(ref mails, mail);
        }

        /// <summary>
        /// Merges a later fetch: a mail already held is replaced, a new one is appended, and the
        /// markers move on.
        /// </summary>
        public void Update(MailParcelInfo parcel)
        {
            // Both this parcel's mails and the incoming ones must be non-null, because foreach and
            // Array.FindIndex do not take a null array.
            foreach (var mail in parcel.mails)
            {
                // Matching is by mailID, and a replaced mail keeps its place: merging ids 2 and 5
                // into 1, 2, 3 gives 1, the new 2, 3, then 5.
                int index = System.Array.FindIndex(mails, m => m.mailID == mail.mailID);
                if (index >= 0)
                    mails[index] = mail;
                else
                    ArrayUtility.Add(ref mails, mail);
            }
            // Each marker keeps the larger value: maxID 10 merged with a parcel whose maxID is 8
            // stays 10.
            if (parcel.maxID > maxID)
                maxID = parcel.maxID;
            if (parcel.lastTime > lastTime)
                lastTime = parcel.lastTime;
        }
    }
    #endregion
}
