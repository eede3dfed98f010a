/*
 * Keeps the locally cached server state in step with HTTP responses, and answers questions about
 * what the local player, or another player's profile, owns, equips or can claim. The handlers
 * either replace or merge their cached message and then raise a change event. The query methods
 * read PlayerInfo, SkinActivity, Settings and the LocalResources tables. Drop items, wings, tail
 * pipes and decorations are looked up through dictionaries that are built from the static tables
 * on first use and reused after that. The Refresh methods send a request through GameHttpManager
 * and store the response in the success callback.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using GameMessages;

public static partial class LocalPlayerDatabase
{
    /// <summary>
    /// Updates the friend list and the cached counts only when removing the id from followIDs
    /// reports success. An id that was not followed changes nothing and raises no events.
    /// </summary>
    private static void OnHttpCancelFollow(uint id)
    {
        if (ArrayUtility.Remove(ref Follows.followIDs, id))
        {
            // The result of this removal is ignored, because a followed id need not also be a
            // friend.
            ArrayUtility.Remove(ref Follows.friendIDs, id);
            // Both counts are set from the array lengths rather than decremented, so they always
            // equal the arrays after the removals.
            PlayerInfo.followNum = Follows.followIDs.Length;
            PlayerInfo.friendNum = Follows.friendIDs.Length;
            // The player-info event is raised before the follow-list event, so both sets of
            // listeners see the updated counts.
            Invoke(OnPlayerInfoChanged);
            Invoke(OnFollowListChanged);
            if (Debugger.IsNormalLevel)
            {
                Debugger.Log("OnHttpCancelFollow:" + id);
            }
        }
    }

    private static void OnHttpFollowList(HttpResponseFollowList msg)
    {
        // The whole follow cache is replaced by the response; nothing is merged with the previous
        // list.
        Follows = msg;
        Invoke(OnFollowListChanged);
        Debugger.Log("OnHttpFollowList");
    }

    /// <summary>
    /// Works out which grade rewards are still unclaimed and writes them back onto the message. It
    /// takes every grade id in the table from 2 up to the id of the best grade, then drops the ids
    /// the server lists as received. Example: table ids 1..8, best grade id 5 and received {2,4}
    /// give candidates [2,3,4,5] and a result of [3,5].
    /// </summary>
    private static void OnHttpGloryRoadInfo(ref HttpResponseGloryRoadInfo msg)
    {
        Debug.Log("OnHttpGloryRoadInfo");
        GradeMappingInfo gradeMappingInfo = null;
        // Only the Id of the returned grade is used; the mapping info from the out parameter is
        // not read here.
        GradeInfo gradeInfo = LocalResources.GetGradeInfo(msg.bestGrade, out gradeMappingInfo);
        // The a > 1 filter keeps grade id 1 and anything below it out of the claimable set.
        List<int> notYetReceiveGrades = LocalResources.GradeTable.Select(a => a.Id).Where(a => a <= gradeInfo.Id && a > 1).ToList();

        // i advances only when nothing is removed, because RemoveAt shifts the next element into
        // slot i.
        for (int i = 0; i < notYetReceiveGrades.Count;)
        {
            if (msg.receivedGrades.Contains(notYetReceiveGrades[i]))
            {
                notYetReceiveGrades.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }

        // CanReceivedGloryRoadRewards later judges claimability from this array's length.
        msg.notYetReceiveGrades = notYetReceiveGrades.ToArray();
        Invoke(OnGloryRoadInfoChanged);
    }

    public static bool CanReceivedGloryRoadRewards()
    {
        HttpResponseGloryRoadInfo info = GloryRoadInfo;
        // A missing info object or a missing array both count as having nothing to claim.
        if (info != null && info.notYetReceiveGrades != null && info.notYetReceiveGrades.Length > 0)
            return true;

        return false;
    }

    public static bool CanReceivedGradeActivityRewards()
    {
        // Short-circuits, so the accumulate check runs only when no daily reward is claimable.
        return GradeActivityUtility.CanReceivedDailyRewards() || GradeActivityUtility.CanReceivedAccumulateRewards();
    }

    /// <summary>
    /// Computes the new-mail flag only from the incoming parcels, before they are merged. Private
    /// mail is checked only if no system mail qualified. The first response is stored as is; later
    /// ones are merged into the existing parcels through Update. Listeners receive 1 for new mail
    /// and 0 otherwise.
    /// </summary>
    private static void OnHttpMailParcel(HttpResponseMailParcel msg)
    {
        int hasNew = 0;
        MailInfo[] newSystemMail = msg.systemParcel.mails;
        MailInfo[] newPrivateMail = msg.privateParcel.mails;
        hasNew = CheckNewMail(newSystemMail);
        if (hasNew == 0)
            hasNew = CheckNewMail(newPrivateMail);

        if (MailParcel == null)
            MailParcel = msg;
        else
        {
            MailParcel.systemParcel.Update(msg.systemParcel);
            MailParcel.privateParcel.Update(msg.privateParcel);
        }

        // The event is called directly with a null check here, instead of going through the Invoke
        // helper the other handlers use.
        if (OnMailListChanged != null)
            OnMailListChanged(hasNew);
    }

    /// <summary>
    /// Returns 1 at the first mail whose status is 0 and whose expiry time is still in the future,
    /// and 0 otherwise, including for an empty array. An unread mail that has already expired does
    /// not count.
    /// </summary>
    private static int CheckNewMail(MailInfo[] mails)
    {
        int hasNew = 0;
        for (int i = 0; i < mails.Length; i++)
        {
            if (mails[i].status == 0)
            {
                DateTime expireTime = UtcTimeStamp.GetDate(mails[i].expireTime);
                if (expireTime > UtcTimeStamp.NowDateTime)
                {
                    hasNew = 1;
                    break;
                }
            }
        }

        return hasNew;
    }

    public static bool CheckMessAward()
    {
        // With no MessInfo cached, no award is reported.
        if (MessInfo == null)
        {
            return false;
        }
        bool hasAward = false;
        // True as soon as any award has the Participate type; other award types are ignored.
        for (int i = 0; i < MessInfo.awards.Length; i++)
        {
            if (MessInfo.awards[i].awardType == (int)AwardsType.Participate)
            {
                hasAward = true;
                break;
            }
        }
        return hasAward;
    }

    public static bool CheckSkillMessAward()
    {
        // Mirrors CheckMessAward, but reads SkillMessInfo.
        if (SkillMessInfo == null)
        {
            return false;
        }
        bool hasAward = false;
        for (int i = 0; i < SkillMessInfo.awards.Length; i++)
        {
            if (SkillMessInfo.awards[i].awardType == (int)AwardsType.Participate)
            {
                hasAward = true;
                break;
            }
        }
        return hasAward;
    }

    /// <summary>
    /// 收集 是否有可领取的时装活动奖励 
    /// </summary>
    /// <returns></returns>
    public static bool HasUpFrameCollectActivityAwards()
    {
        // Award slots are identified by their index in Awards, and Conditions is read in parallel,
        // so Conditions needs at least as many entries as Awards.
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;
        SkinActivityInfo activityInfo = LocalResources.SkinActivityTable.Find((int)upframe.collectActivityId);

        if (activityInfo == null)
            return false;

        int awardCount = activityInfo.Awards.Length;
        List<int> collectSkins = new List<int>();

        // Counts only the permanently owned skins of the activity's residence; timed or
        // use-limited skins are filtered out by CollectSkinsOwnedOfResidence.
        CollectSkinsOwnedOfResidence(activityInfo.ResidenceId, collectSkins);

        for (int i = 0; i < awardCount; i++)
        {
            // The received list holds award indices as uint. A slot is claimable when it is
            // unclaimed and its condition is at most the number of collected skins. Example:
            // Conditions [1,3,5], 3 skins collected and received {0} give true at index 1.
            List<uint> awards = new List<uint>(upframe.receivedCollectActivityAwards);
            if (!awards.Contains((uint)i))
            {
                int condition = activityInfo.Conditions[i];
                if (condition <= collectSkins.Count)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 幸运玩偶返场活动是否有可领取奖励 
    /// </summary>
    /// <returns></returns>
    public static bool HasUpFrameLuckyToyRestoreActivityAwards()
    {
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;
        SkinActivityInfo activityInfo = LocalResources.SkinActivityTable.Find((int)upframe.luckyToyRestoreActivityId);

        if (activityInfo == null)
            return false;
        
        int awardCount = activityInfo.Awards.Length;
        for (int i = 0; i < awardCount; i++)
        {
            List<uint> awards = new List<uint>(upframe.ReceivedluckyToyRestoreActivityAwards);
            if (!awards.Contains((uint)i))
            {
                // The condition is widened to long before it is compared with the restore count.
                long condition = activityInfo.Conditions[i];
                if (condition <= upframe.useLuckyToyRestoreCount)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 抽6元活动是否有可领取的时装 UpFrame
    /// </summary>
    /// <returns></returns>
    public static bool HasUpFrameDraw6YSkinActivityAwards()
    {
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;
        // Only the exact value -1 counts here. The CanBuy checks test for 0, so any other value
        // satisfies neither.
        if(upframe.draw6_SkinID == -1)
            return true;

        return false;
    }

    /// <summary>
    /// 抽6元活动是否有可领取的时装 DownFrame
    /// </summary>
    /// <returns></returns>
    public static bool HasDownFrameDraw6YSkinActivityAwards()
    {
        DownFrameInfo downframe = SkinActivity.downFrameInfo;
        if (downframe == null)
            return false;

        // Same -1 test as the up-frame version, applied to the down-frame info.
        if (downframe.draw6_SkinID == -1)
            return true;

        return false;
    }

    public static bool HasUpFrameDraw6YSkinActivityCanBuy()
    {
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;
        // A draw6_SkinID of 0 is the only case that reports buyable.
        if (upframe.draw6_SkinID == 0)
            return true;

        return false;
    }

    public static bool HasDownFrameDraw6YSkinActivityCanBuy()
    {
        DownFrameInfo downframe = SkinActivity.downFrameInfo;
        if (downframe == null)
            return false;

        // Down-frame counterpart of the 0 test.
        if (downframe.draw6_SkinID == 0)
            return true;

        return false;
    }

    /// <summary>
    /// 幸运玩偶圣诞礼物活动是否有可领取的礼物
    /// </summary>
    /// <returns></returns>
    public static bool HasUpFrameLuckyToyGift()
    {
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;
        // Every state other than Received counts as claimable, including a state the server never
        // set.
        if (upframe.luckyToyGiftState != (uint)GameMessages.LuckyToyGiftState.Received) 
            return true;

        return false;
    }

    /// <summary>
    /// （下架）幸运玩偶圣诞礼物活动是否有可领取的礼物
    /// </summary>
    /// <returns></returns>
    public static bool HasDownFrameLuckyToyGift()
    {
        DownFrameInfo downframe = SkinActivity.downFrameInfo;
        if (downframe == null)
            return false;
        // Same state rule as the up-frame gift, applied to the down-frame info.
        if (downframe.luckyToyGiftState != (uint)GameMessages.LuckyToyGiftState.Received)
            return true;

        return false;
    }

    public static bool HasUpFrameTheServerLuckyToyRestoreAward()
    {
        UpFrameInfo upframe = SkinActivity.upFrameInfo;
        if (upframe == null)
            return false;

        // Returns true at the first canReceive entry; an empty state array gives false.
        for (int i = 0; i < upframe.TheServerLuckyToyRestoreAwardStates.Length; i++)
        {
            if (upframe.TheServerLuckyToyRestoreAwardStates[i] == (uint)LuckyToyRestoreAwardState.canReceive)
                return true;
        }

        return false;
    }

    /// <summary>
    /// 限时幸运碎片是否有可领取的奖励
    /// </summary>
    /// <returns></returns>
    public static bool HasDownFramePieceRestoreAwards()
    {
        DownFrameInfo downframe = SkinActivity.downFrameInfo;
        if (downframe == null)
            return false;
        // Same index-based award scan as the collect activity, with each condition compared
        // against usePieceRestoreCount.
        SkinActivityInfo activityInfo = LocalResources.SkinActivityTable.Find((int)downframe.pieceRestoreActivityId);

        if (activityInfo == null)
            return false;

        int awardCount = activityInfo.Awards.Length;
        for (int i = 0; i < awardCount; i++)
        {
            List<uint> awards = new List<uint>(downframe.ReceivedPieceRestoreActivityAwards);
            if (!awards.Contains((uint)i))
            {
                long condition = activityInfo.Conditions[i];
                if (condition <= downframe.usePieceRestoreCount)
                    return true;
            }
        }
        return false;
    }

    public static bool Is6YuanDrawSkinActivityOpen()
    {
        // When down-frame data is present, the server-sent draw6YuanTime window decides.
        if(SkinActivity.downFrameInfo != null)
        {
            return IsDuringActivity(SkinActivity.draw6YuanTime);
        }
        else
        {
            // Without down-frame data, the start and end times come from the table row with id 9,
            // and both bounds are exclusive.
            SkinActivityInfo activityInfo = LocalResources.SkinActivityTable.Find(9);
            return activityInfo.StartTime < UtcTimeStamp.Now && activityInfo.EndTime > UtcTimeStamp.Now;
        }
    }

    public static bool IsDoublePiece(int residenceID)
    {
        // Double pieces apply only to the residence currently in the down frame, and only inside
        // doublePieceTime.
        if (SkinActivity == null)
            return false;
        if (SkinActivity.downFrameInfo != null && SkinActivity.downFrameInfo.residenceID == residenceID)
        {
            return IsDuringActivity(SkinActivity.doublePieceTime);
        }
        else
            return false;
    }

    /// <summary>
    /// Returns the first matching state in a fixed priority order. No settings gives None, and so
    /// does a level below luckyToyUnlockLevel. After that come DownFrame, UpFrame, the lucky toy
    /// activity and the draw-skin activity. Example: if the down-frame and up-frame windows both
    /// cover now, the result is DownFrame.
    /// </summary>
    public static GameMessages.SkinActivitStates GetSkinActivitState()
    {
        if (Settings == null)
        {
            return GameMessages.SkinActivitStates.None;
        }

        if (Settings.luckyToyUnlockLevel > PlayerInfo.publicInfo.levelInfo.level)
        {
            return GameMessages.SkinActivitStates.None;
        }
        if (IsDuringActivity(Settings.downFrameTime))
        {
            return GameMessages.SkinActivitStates.DownFrame;
        }
        if (IsDuringActivity(Settings.upFrameTime))
        {
            return GameMessages.SkinActivitStates.UpFrame;
        }
        if (IsDuringActivity(Settings.luckyToyActivityTime))
        {
            return GameMessages.SkinActivitStates.luckyToyActivity;
        }
        if (IsDuringActivity(Settings.drawSkinActivityTime))
        {
            return GameMessages.SkinActivitStates.DrawSkinActivity;
        }

        return GameMessages.SkinActivitStates.None;
    }
    
    /// <summary>
    /// Returns the time left in the same units as UtcTimeStamp.Now, only while now is strictly
    /// inside the window, and -1 otherwise. Example: begin 100, end 500 and now 200 give 300. The
    /// value -1 stands for both missing settings and an inactive window.
    /// </summary>
    public static int GetPendantDownActivitRemainingTime() 
    {
        if (Settings == null) {
            return -1;
        }
            
        if (Settings.pendantDownActivityTime.beginDate < UtcTimeStamp.Now &&
            Settings.pendantDownActivityTime.endDate > UtcTimeStamp.Now) 
        {
            return Settings.pendantDownActivityTime.endDate - UtcTimeStamp.Now;
        }

        return -1;
    }

    /// <summary>
    /// Same window rule as the pendant version, applied to downFrameTime.
    /// </summary>
    public static int GetSkinDownActivitRemainingTime()
    {
        if (Settings == null)
        {
            return -1;
        }

        if (Settings.downFrameTime.beginDate < UtcTimeStamp.Now && 
            Settings.downFrameTime.endDate > UtcTimeStamp.Now)
        {
            return Settings.downFrameTime.endDate - UtcTimeStamp.Now;
        }

        return -1;
    }

    /// <summary>
    /// Same window rule, applied to upFrameTime.
    /// </summary>
    public static int GetSkinUpActivitRemainingTime()
    {
        if (Settings == null)
        {
            return -1;
        }

        if (Settings.upFrameTime.beginDate < UtcTimeStamp.Now && 
            Settings.upFrameTime.endDate > UtcTimeStamp.Now)
        {
            return Settings.upFrameTime.endDate - UtcTimeStamp.Now;
        }

        return -1;
    }

    public static void RefreshSkinActivity(Delegates.VoidCallback onComplete = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new HttpRequestSkinActivity();
        // The success callback replaces the cached SkinActivity and then raises
        // OnSkinActivityChanged. onComplete and onFailure are handed straight to Send.
        GameHttpManager.Inst.Send<HttpResponseSkinActivity>(request, 
            delegate(HttpResponseSkinActivity response)
            {
                SkinActivity = response;
                if (OnSkinActivityChanged != null)
                    OnSkinActivityChanged();
            }, onComplete, onFailure);
    }

    //服装活动相关
    public static void RefreshClothActivity(Delegates.VoidCallback onComplete = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new HttpRequestClothActivityInfo();
        // Same pattern as RefreshSkinActivity: the cached ClothActivity is replaced and
        // OnClothActivityChanged is raised.
        GameHttpManager.Inst.Send<HttpResponseClothActivityInfo>(request,
                                                                 delegate (HttpResponseClothActivityInfo response)
                                                                 {
                                                                     ClothActivity = response;
                                                                     if (OnClothActivityChanged != null)
                                                                         OnClothActivityChanged();
                                                                 }, onComplete, onFailure);
    }


    /// <summary>
    /// 获取饰品降价活动信息
    /// </summary>
    public static void RefreshPendantDownActivityInfo(Delegates.VoidCallback onComplete = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new HttpRequestPendantDownActivity();
        // Only stores the response and raises no change event, so callers learn of the update
        // through onComplete.
        GameHttpManager.Inst.Send<HttpResponsePendantDownActivity>(request,
            delegate(HttpResponsePendantDownActivity response)
            {
                PendantDownActivityInfo = response;
            }, onComplete, onFailure);
    }

    public static bool IsHangWidgetGiftSelling
    {
        get
        {
            // Reads Settings without a null check, so settings must already be loaded. Selling
            // stops once now reaches HangWidgetGiftEndTime.
            return (Settings.isOpenHangWidgetGift && UtcTimeStamp.Now < Settings.HangWidgetGiftEndTime);
        }
    }

    //物品是否有在售卖的
    public static bool ThePendantIsSell(int PendantID)
    {
        if (HangWidgetGiftsInfo == null)
        {
            return false;
        }

        // Maps each gift's item through DropItemTable and compares its TypeId with the pendant id.
        // Purchased gifts are skipped. The drop item's Type is not compared.
        foreach (HangWidgetGiftInfo gift in HangWidgetGiftsInfo.gifts)
        {
            DropItem itemInfo = LocalResources.DropItemTable.Find(gift.itemID);
            if (itemInfo.TypeId == PendantID && !gift.purchased)
            {
                return true;
            }
        }

        return false;
    }

    public static DropItem GetPendantDropItem(int pendantID)
    {
        // The drop item id is pendantID * 10 plus the HangingWidget value; for example, pendant
        // 123 looks up 1230 plus that value. The TypeId check rejects a row whose id matches but
        // which belongs to another item.
        var dropItem = LocalResources.DropItemTable.Find((pendantID * 10) + (int)DropItemType.HangingWidget);
        if (dropItem != null && dropItem.TypeId == pendantID)
        {
            return dropItem;
        }
        return null;
    }

    public static DropItem GetSkinForeverDropItem(int skinID)
    {
        // Uses the same id scheme as GetPendantDropItem, with the SkinForever type as the last
        // digit.
        var dropItem = LocalResources.DropItemTable.Find((skinID * 10) + (int)DropItemType.SkinForever);
        if (dropItem != null && dropItem.TypeId == skinID)
        {
            return dropItem;
        }
        return null;
    }

    public static bool IsSkinOwned(int skinID)
    {
        // Any owned entry counts, timed or permanent.
        GameMessages.SkinInfo[] skins = PlayerInfo.skinsOwned;
        for (int i = 0; i < skins.Length; i++)
            if (skins[i].skinID == skinID)
                return true;

        return false;
    }

    /// 是否是限时时装
    public static bool IsTimeLimitSkin(int skinID)
    {
        bool isTimeSkin = false;

        // Scans the whole list without stopping early. An entry counts as timed only when its
        // expiredTimeStamp is greater than 0; HasForeverOfSkin needs a value below 0, so 0 is
        // neither.
        foreach (var skin in PlayerInfo.skinsOwned)
        {
            if (skin.expiredTimeStamp > 0 && skin.skinID == skinID)
                isTimeSkin = true;
        }

        return isTimeSkin;
    }

    public static bool InDownFrame(int residenceID)
    {
        // A non-zero DownFrameTimeLeft means the residence is not yet treated as down-framed.
        ResidenceInfo residenceInfo = LocalResources.ResidenceTable.Find(residenceID);

        if (residenceInfo.DownFrameTimeLeft != 0)
        {
            return false;
        }

        List<int> skins = new List<int>();
        // The list already leaves out hidden skins that the player neither owns nor has pieces of.
        CollectSkinsOfResidence(residenceID, skins);
        for (int i = 0, count = skins.Count; i < count; i++)
        {
            // One owned or pieced skin is enough to keep the residence out of the down frame.
            bool hasAnyPiece = IsSkinHaveAnyPiece(skins[i]);
            bool isOwned = IsSkinOwned(skins[i]);

            if (isOwned || hasAnyPiece)
                return false;
        }

        return true; // 只有一个住宅的所有时装都没有碎片和永久时装的时候，才算下架
    }

    public static bool InUpFrame(int residenceID)
    {
        ResidenceInfo residenceInfo = LocalResources.ResidenceTable.Find(residenceID);

        // Zero or negative time left counts as up-framed straight away; otherwise ownership or
        // pieces decide, as in InDownFrame.
        if (residenceInfo.UpFrameTimeLeft <= 0)
        {
            return true;
        }

        List<int> skins = new List<int>();
        CollectSkinsOfResidence(residenceID, skins);
        for (int i = 0, count = skins.Count; i < count; i++)
        {
            bool hasAnyPiece = IsSkinHaveAnyPiece(skins[i]);
            bool isOwned = IsSkinOwned(skins[i]);

            if (isOwned || hasAnyPiece)
                return true;
        }

        return false; // 只有一个住宅的所有时装都没有碎片和永久时装的时候，才算下架
    }

    public static bool IsSkinHaveAnyPiece(int skinID)
    {
        // An entry with pieceNum 0 does not count as having pieces.
        for (int i = 0; i < PlayerInfo.skinsOwnedPiece.Length; i++)
            if (PlayerInfo.skinsOwnedPiece[i].skinID == skinID && PlayerInfo.skinsOwnedPiece[i].pieceNum > 0)
                return true;

        return false;
    }

    public static OrnamentInfo FindOrnamentOwned(int ornamentID)
    {
        OrnamentInfo[] ornaments = PlayerInfo.ornaments;
        // Returns the first entry with a matching id, or null when none matches.
        for (int i = 0; i < ornaments.Length; i++)
            if (ornaments[i].ornamentID == ornamentID)
                return ornaments[i];

        return null;
    }

    public static bool IsTailPipeOwned(int tailPipeID, HttpResponsePlayerInfo otherPlayer = null)
    {
        // Uses the given player's profile when one is passed, and the local player's otherwise;
        // the other otherPlayer overloads follow the same rule.
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        TailPipeMsgInfo[] tailPipes = playerInfo.tailPipes;
        for (int i = 0; i < tailPipes.Length; i++)
            if (tailPipes[i].tailPipeID == tailPipeID)
                return true;

        return false;
    }

    public static bool IsWingsOwned(int wingsID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        WingsMsgInfo[] wings = playerInfo.wings;
        for (int i = 0; i < wings.Length; i++)
            if (wings[i].wingsID == wingsID)
                return true;

        return false;
    }

    public static bool IsOrnamentOwned(int ornamentID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        OrnamentInfo[] ornaments = playerInfo.ornaments;
        for (int i = 0; i < ornaments.Length; i++)
            if (ornaments[i].ornamentID == ornamentID)
                return true;

        return false;
    }

    public static bool IsOrnamentUsing(int ornamentID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        // An ornament counts as used when any skin relation references it, whichever skin that
        // relation belongs to.
        SkinRelation[] skinRelations = playerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
            if (skinRelations[i].ornamentID == ornamentID)
                return true;

        return false;
    }

    public static bool IsTailPipeUsing(int tailPipeID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        SkinRelation[] skinRelations = playerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
            if (skinRelations[i].tailPipeID == tailPipeID)
                return true;

        return false;
    }

    public static bool IsWingsUsing(int wingsID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        SkinRelation[] skinRelations = playerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
            if (skinRelations[i].wingsID == wingsID)
                return true;

        return false;
    }

    /// <summary>
    /// 挂件的ownedid和expireTime
    /// </summary>
    public static bool IsPendantOwnedAndCanUse(int pendantID)
    {
        // An expiredTimeLeft of -1 or a positive value means usable, and 0 means expired. Any
        // other negative value fails. A matching entry that is expired does not stop the scan.
        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        foreach (PendantInfo pendant in pendantInfos)
        {
            if (pendant.pendantID == pendantID)
            {
                if (pendant.expiredTimeLeft == -1 || pendant.expiredTimeLeft > 0)
                    return true;
            }
        }
        return false;
    }

    //是否拥有这个饰品（即使时间过期了也返回true)
    public static bool IsPendantOwned(int pendantID)
    {
        // Expiry is ignored, so an expired pendant still counts as owned.
        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        foreach (PendantInfo pendant in pendantInfos)
        {
            if (pendant.pendantID == pendantID)
            {
                return true;
            }
        }
        return false;
    }

    //判断过期的是否有可续费(可以续费，且已过期返回true）
    public static bool IsCanRenewPendant(int pendantID)
    {
        // Renewal needs a non-zero CanRenew in the table and a start time that has passed. After
        // that, an owned entry with expiredTimeLeft exactly 0 qualifies.
        HangWidgetInfo hangWidget = LocalResources.HangWidgetTable.Find(pendantID);
        if (hangWidget.CanRenew == 0 || ThePendantIsOpenUp(pendantID) == false)
        {
            return false;
        }

        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        foreach (PendantInfo pendant in pendantInfos)
        {
            if (pendant.pendantID == pendantID && pendant.expiredTimeLeft == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 挂件是否在使用期间
    /// </summary>
    public static bool IsPendantCanUse(int pendantID)
    {
        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        foreach (PendantInfo pendant in pendantInfos)
        {
            // Any non-zero expiredTimeLeft passes here, so -2 is usable here but not in
            // IsPendantOwnedAndCanUse.
            if (pendant.pendantID == pendantID && pendant.expiredTimeLeft != 0)
                return true;
        }
        return false;
    }

    public static bool IsCanRenewPendantShow(int pendantID)
    {
        // Checks the same renewal conditions as IsCanRenewPendant, but without looking at
        // ownership or expiry.
        HangWidgetInfo hangWidget = LocalResources.HangWidgetTable.Find(pendantID);
        if (hangWidget.CanRenew == 0 || ThePendantIsOpenUp(pendantID) == false)
        {
            return false;
        }

        return true;
    }

    //判断过期的是否没有续费(不可以续费，且已过期返回true）
    public static bool IsOverduePendant(int pendantID)
    {
        HangWidgetInfo hangWidget = LocalResources.HangWidgetTable.Find(pendantID);
        // Only a CanRenew of exactly 1 exits early; the renew checks above treat any non-zero
        // value as renewable.
        if (hangWidget.CanRenew == 1)
        {
            return false;
        }

        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        foreach (PendantInfo pendant in pendantInfos)
        {
            if (pendant.pendantID == pendantID && pendant.expiredTimeLeft == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断下架的物品，在上架期间还有可续费的物品（这个是判断主界面右下角）
    /// </summary>
    public static bool ThePendantIsOpenUp(int pendantID)
    {
        HangWidgetInfo hangWidgetInfo = LocalResources.HangWidgetTable.Find(pendantID);
        if (hangWidgetInfo != null)
        {
            // True only once now is strictly past StartTimeStamp. A missing table row gives false.
            return UtcTimeStamp.Now > hangWidgetInfo.StartTimeStamp;
        }
        return false;
    }

    public static PendantInfo FindPendantOwned(int pendantID)
    {
        PendantInfo[] pendantInfos = PlayerInfo.pendants;
        // Returns the first entry with a matching id, or null when none matches.
        for (int i = 0; i < pendantInfos.Length; i++)
            if (pendantInfos[i].pendantID == pendantID)
                return pendantInfos[i];

        return null;
    }

    public static bool IsPendantUsing(int pendantID, int skinID)
    {
        SkinRelation[] skinRelations = PlayerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
        {
            // A pendant counts as in use only if it is attached to that skin and is still usable.
            // An expired pendant that is still recorded in the relation gives false.
            if (skinRelations[i].skinID == skinID && IsPendantOwnedAndCanUse(skinRelations[i].pendantID) 
                && skinRelations[i].pendantID == pendantID)
            {
                return true;
            }
        }
        return false;
    }

    public static GameMessages.SkinInfo FindServerSkinInfoFromPlayerInfo(int skinID)
    {
        // Returns the first owned entry with a matching id, or null.
        foreach (var skinInfo in PlayerInfo.skinsOwned)
        {
            if (skinInfo.skinID == skinID)
                return skinInfo;
        }
        return null;
    }

    public static GameMessages.SkinRelation FindSkinRelationFromPlayerInfo(int skinID)
    {
        // Always reads the local player's relations, unlike FindSkinRelationFromSkinID.
        SkinRelation[] skinRelations = PlayerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
        {
            if (skinRelations[i].skinID == skinID)
            {
                return skinRelations[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Picks the owned pendant skill that shares the requested skill's TypeId and has the highest
    /// SkillLevel; on a tie the first one found is kept. Example: matching pendants at levels 2, 5
    /// and 5 return the first level-5 skill. An unknown skillID logs an error and returns null, and
    /// no matching pendant also gives null.
    /// </summary>
    public static SkillInfo FindBestPendantSkillFromOwned(int skillID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        PendantInfo[] pendantInfos = playerInfo.pendants;
        var skillInfo=LocalResources.SkillTable.Find(skillID);
        if (skillInfo != null)
        {
            SkillInfo bestSkillInfo = null;
            foreach (var pendant in pendantInfos)
            {
                var checkSkillInfo = LocalResources.SkillTable.Find(pendant.skillID);
                if (checkSkillInfo!=null&&checkSkillInfo.TypeId == skillInfo.TypeId)
                {
                    if (bestSkillInfo == null)
                    {
                        bestSkillInfo = checkSkillInfo;
                    }else if (bestSkillInfo.SkillLevel < checkSkillInfo.SkillLevel)
                    {
                        bestSkillInfo = checkSkillInfo;
                    }
                }
            }
            return bestSkillInfo;
        }
        else
        {
            Debugger.LogError("(LocalPlayerDatabase) FindBestPendantSkillFromOwned not find skillID="+skillID);
            return null;
        } 
    }

    public static SkinRelation FindSkinRelationFromSkinID(int skinID, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        SkinRelation[] skinRelations = playerInfo.skinRelation;
        for (int i = 0; i < skinRelations.Length; i++)
        {
            if (skinRelations[i].skinID == skinID)
            {
                return skinRelations[i];
            }
        }

        // Misses return one shared, lazily created empty relation instead of null. A change made
        // to it by one caller is therefore seen by every later miss.
        if(emptySkinRelation == null)
        {
            emptySkinRelation = new SkinRelation(); 
        }
        return emptySkinRelation;
    }

    public static void RemoveNotOwnedPendantFromSkinRelation(int pendantID)
    {
        // Edits the cached relations in place by setting the pendant id to 0, and raises no change
        // event.
        foreach (SkinRelation relation in PlayerInfo.skinRelation)
        {
            if (relation.pendantID == pendantID)
            {
                relation.pendantID = 0;
            }
        }
    }
    
    //找到万能掉落物品列表
    public static DropItem FindDropItemFromTypeId(int typeId, DropItemType type = DropItemType.Skin)
    {
        // Built once from DropItemTable and never rebuilt afterwards. The key puts Type in the
        // high 32 bits and TypeId in the low ones; for example, Type 3 and TypeId 7 give
        // 12884901895. When several rows share a key, the first row wins.
        if(cacheDropItemMap == null)
        {
            // key：typeid，value：drop item info
            cacheDropItemMap = new Dictionary<ulong, DropItem>();
            foreach (var drop in LocalResources.DropItemTable)
            {
                ulong mapKey = ((ulong)drop.Type << 32) | (ulong)drop.TypeId;
                if (!cacheDropItemMap.ContainsKey(mapKey))
                {
                    cacheDropItemMap[mapKey] = drop;
                }   
            }
        }
        
        ulong key = ((ulong)type << 32) | (ulong)typeId;
        DropItem ret = null;
        // TryGetValue leaves ret null when no row has this type and type id.
        cacheDropItemMap.TryGetValue(key, out ret);

        return ret;
    }

    public static GameMessages.SkinInfo FindSkinsOwnedItemInfo(int skinID, GameMessages.HttpResponsePlayerInfo playerInfo = null)
    {
        
        // A null playerInfo falls back to the local player's skins.
        GameMessages.SkinInfo[] skinsOwned = playerInfo == null? PlayerInfo.skinsOwned : playerInfo.skinsOwned;
        for (int i = 0; i < skinsOwned.Length; i++)
        {
            if (skinsOwned[i].skinID == skinID)
            {
                 return skinsOwned[i];
            }
        }
       
        return null;
    }

    public static ResidenceInfo FindResidenceInfoOfSkin(int skinID)
    {
        SkinInfo skinInfo = LocalResources.SkinTable.Find(skinID);
        // The skin row is used without a null check, so an unknown skin id fails here rather than
        // returning null.
        return LocalResources.ResidenceTable.Find(skinInfo.ResidenceID);
    }

    //已经领取了住宅奖励
    public static bool IsReceiveResidenceAward(int awardID)
    {
        if (ResidenceAwardStatus == null) return true;  //还没有请求到服务器下发的开通奖励信息，暂先隐藏。
        // Looks up awardID in the server's list of received award ids.
        return ResidenceAwardStatus.receiveID.Contains(awardID);
    }
    
    //按住宅收集拥有的时装 ret:拥有的时装数量
    public static int CollectSkinsOwnedOfResidence(int residenceID, List<int> skins = null, HttpResponsePlayerInfo otherPlayer = null)
    {
        HttpResponsePlayerInfo playerInfo = otherPlayer ?? PlayerInfo;
        if (skins != null) skins.Clear();
        int ret = 0;
        foreach (GameMessages.SkinInfo skin in playerInfo.skinsOwned)
        {
            if (LocalResources.SkinTable.Get(skin.skinID).ResidenceID == residenceID && 
                skin.expiredTimeLeft < 0 && skin.remainingTimes <= 0)
            {
                if (skins != null) skins.Add(skin.skinID);
                ++ret;
            }
        }
        return ret;
    }

    //按住宅收集该住宅的所有时装 ret:所有的时装数量
    public static int CollectSkinsOfResidence(int residenceID, List<int> skins)
    {
        if (skins != null) skins.Clear();
        int ret = 0;
        foreach (var skin in LocalResources.SkinTable)
        {
            bool haspiece = LocalPlayerDatabase.IsSkinHaveAnyPiece(skin.Id);
            bool own = LocalPlayerDatabase.IsSkinOwned(skin.Id);

            //这里和客户端的皮肤相关界面SkinListView保持显示逻辑的一致性
            if (skin.IsCanShow == StoreData.IsCanShowFalse && !haspiece && !own)
                continue;

            if (skin.ResidenceID == residenceID)
            {
                if (skins != null) skins.Add(skin.Id);
                ++ret;
            }
        }
        return ret;
    }

    // 收集 翅膀id 根据 皮肤id
    public static List<int> CollectWingsOfSkin(int skinID)
    {
        // Groups wing ids by SkinID on first use. The lists returned are the cached ones, and a
        // skin without wings gets the shared emptyList, so adding to a returned list changes what
        // later callers see.
        if(cacheSkinWings == null)
        {
            cacheSkinWings = new Dictionary<int, List<int>>();
            foreach (var wing in LocalResources.m_WingsTable) 
            {
                if (!cacheSkinWings.ContainsKey(wing.SkinID))
                    cacheSkinWings[wing.SkinID] = new List<int>();

                cacheSkinWings[wing.SkinID].Add(wing.Id);
            }
        }

        List<int> ret = null;
        if(!cacheSkinWings.TryGetValue(skinID, out ret))
        {
            ret = emptyList;
        }
        
        return ret;
    }

    // 收集 尾巴id 根据 皮肤id
    public static List<int> CollectTailPipeOfSkin(int skinID)
    {
        // Same lazy grouping and shared-list behaviour as CollectWingsOfSkin, built from the tail
        // pipe table.
        if(cacheSkinTailPipe == null)
        {
            cacheSkinTailPipe = new Dictionary<int, List<int>>();
            foreach (var pipe in LocalResources.m_TailPipeTable)
            {
                if (!cacheSkinTailPipe.ContainsKey(pipe.SkinID))
                    cacheSkinTailPipe[pipe.SkinID] = new List<int>();

                cacheSkinTailPipe[pipe.SkinID].Add(pipe.Id);
            }
        }

        List<int> ret = null;
        if(!cacheSkinTailPipe.TryGetValue(skinID, out ret))
        {
            ret = emptyList;
        }

        return ret;
    }

    // 收集 挂件id 根据 皮肤id
    public static List<int> CollectDecorationOfSkin(int skinID)
    {
        // Same lazy grouping and shared-list behaviour, built from the decoration table.
        if(cacheSkinDecorations == null)
        {
            cacheSkinDecorations = new Dictionary<int, List<int>>();
            foreach (DecorationInfo decoration in LocalResources.DecorationTable)
            {
                if (!cacheSkinDecorations.ContainsKey(decoration.SkinID))
                    cacheSkinDecorations[decoration.SkinID] = new List<int>();

                cacheSkinDecorations[decoration.SkinID].Add(decoration.Id);
            }
        }

        List<int> ret = null;
        if(!cacheSkinDecorations.TryGetValue(skinID, out ret))
        {
            ret = emptyList;
        }
        
        return ret;
    }


    //是否拥有永久这个皮肤
    public static bool HasForeverOfSkin(int skinID)
    {
        GameMessages.SkinInfo skinInfo = FindSkinsOwnedItemInfo(skinID, null);
        if (skinInfo != null)
        {
            // A negative expiredTimeStamp marks a permanent skin; 0 and positive values do not.
            if (skinInfo.expiredTimeStamp < 0)
                return true;
            else
                return false;
        }
        else
        {
            return false;
        }
    }

    //根据时装id和时长可以找到时装的信息
    public static GameMessages.SkinStoreItemInfo FindSkinStoreItemInfo(int skinID, int timeSec)
    {
        if (SkinStoreInfo == null)
        {
            // After calling InitStoreInfoData, the loop reads SkinStoreInfo directly, relying on
            // that call to fill it.
            InitStoreInfoData();
        }

        for (int i = 0; i < SkinStoreInfo.skins.Length; i++)
        {
            // Both the skin id and the exact duration in seconds must match.
            if (SkinStoreInfo.skins[i].skinID == skinID && SkinStoreInfo.skins[i].expiredTime == timeSec)
            {
                return SkinStoreInfo.skins[i];
            }
        }
        return null;
    }

    //根据时装id和时长可以找到时装的信息
    public static GameMessages.SkinStoreItemInfo FindSkinStoreItemInfoFromID(int ID)
    {
        // Unlike FindSkinStoreItemInfo, this does not initialise the store data, so SkinStoreInfo
        // must already be set.
        for (int i = 0; i < SkinStoreInfo.skins.Length; i++)
        {
            if (SkinStoreInfo.skins[i].id == ID)
            {
                return SkinStoreInfo.skins[i];
            }
        }
        return null;
    }

    public static GameMessages.SkinPieceInfo FindSkinPieceInfo(int skinID)
    {
        // Returns the first matching piece entry even when pieceNum is 0, unlike
        // IsSkinHaveAnyPiece.
        for (int i = 0; i < PlayerInfo.skinsOwnedPiece.Length; i++)
        {
            if (PlayerInfo.skinsOwnedPiece[i].skinID == skinID)
            {
                return PlayerInfo.skinsOwnedPiece[i];
            }
        }
        return null;
    }
}
