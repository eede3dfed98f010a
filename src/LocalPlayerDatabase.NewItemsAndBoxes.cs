/*
 * Keeps the client's local player state in step with the server for the wardrobe, its "new"
 * markers, pendants, mail, boxes, login and notifications. Query methods read shared static state
 * (GarderobeNewObtain, PlayerInfo, BoxListInfo) and static tables in LocalResources, and return
 * bools or small integer codes that pick a UI state. Request methods send through
 * GameHttpManager.Inst and, in the response callback, replace or edit that shared state and then
 * raise the matching change event so listeners redraw. Several residence checks share the static
 * tempList buffer, so each one refills it through CollectSkinsOfResidence before iterating. Login
 * runs its steps in a fixed order through a GameAsyncSequence, and account and last-login data are
 * stored in PlayerPrefs as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameMessages;
using PlatformID = GameMessages.PlatformID;
using UnityEngine;

/// <summary>
/// 本地数据库
/// </summary>
public static partial class LocalPlayerDatabase
{
    /// <summary>
    /// Claims one residence award by its award id. The server returns the full award status, which
    /// replaces ResidenceAwardStatus outright rather than being merged into it.
    /// </summary>
    public static void ReceiveResidenceAward(int receiveID, Delegates.VoidCallback onResponse = null, Delegates.VoidCallback onSuccess = null)
    {
        var req = new HttpRequestReceiveResidenceAward();
        req.receiveID = receiveID;
        GameHttpManager.Inst.Send<HttpResponseResidenceAwardStatus>(req, (response) =>
        {
            // onResponse runs before the local state is replaced, so it still sees the previous
            // ResidenceAwardStatus.
            if (onResponse != null)
                onResponse();

            LocalPlayerDatabase.ResidenceAwardStatus = response;

            // Assets are refreshed first and the status event is raised only once that refresh
            // completes, so listeners read both the new award status and the updated assets.
            RefreshAssetsInfo(() =>
            {
                if (OnResidenceAwardStatusChanged != null)
                    OnResidenceAwardStatusChanged.Invoke();
            });
        }, onSuccess);
    }

    /// <summary>
    /// 检查住场下是否有新解锁的皮肤或者该住场及其下的皮肤、外观是否已解锁
    /// </summary>
    /// <param name="residenceID"></param>
    /// <returns></returns>
    public static int CheckNewSkinAndDressOfResidence(int residenceID)
    {
        // Checks run in priority order and the first hit wins: claimable award 2, composable skin
        // 3, new skin in this residence 4, unlocked skin with a new ornament 5, soon-to-leave
        // residence 6, otherwise 0.
        var residence = LocalResources.ResidenceTable.Find(residenceID);
        // With no new-item data loaded, only the down-frame check is made, so the result is 6 or
        // 0.
        if (GarderobeNewObtain == null)
        {
            // Code 6 requires the down-frame activity to be running and DownFrameTimeLeft to be
            // strictly between 0 and 1296000.
            if (LocalPlayerDatabase.IsDuringActivity(LocalPlayerDatabase.Settings.downFrameTime) && residence.DownFrameTimeLeft > 0 && residence.DownFrameTimeLeft < 1296000)
                return 6;
            return 0;
        }

        // Both helpers read LocalResources tables and ownership state.
        // HasCanComposeForSkinResidence also refills tempList as a side effect.
        if (HasCanActivationForResidence(residenceID))
            return 2;
        else if (HasCanComposeForSkinResidence(residenceID))
            return 3;

        // 是否有已解锁的且NewObtain含有的皮肤
        if (GarderobeNewObtain.newSkins.Length > 0)
        {
            // Matches only skins whose table entry has this ResidenceID. Ids missing from
            // SkinTable are skipped.
            foreach(int skinID in GarderobeNewObtain.newSkins)
            {
                var skin = LocalResources.SkinTable.Find(skinID);
                if (skin != null && skin.ResidenceID == residenceID)
                    return 4;
            }
        }

        // 是否有已解锁的皮肤中含有的新外观
        CollectSkinsOfResidence(residenceID, tempList);
        // tempList was refilled by CollectSkinsOfResidence just above. That refill is needed
        // because HasCanComposeForSkinResidence may already have filled it.
        foreach (var skinID in tempList)
        {
            var skin = LocalResources.SkinTable.Find(skinID);
            // A skin counts as unlocked when it is owned, when any piece of it is held, or when
            // its IsCanShow flag equals StoreData.IsCanShowTrue. A new ornament only counts on a
            // skin that passes this test.
            bool isUnlocked = LocalPlayerDatabase.IsSkinOwned(skinID) || LocalPlayerDatabase.IsSkinHaveAnyPiece(skinID) || skin.IsCanShow == StoreData.IsCanShowTrue;
            if (isUnlocked && CheckNewOrnamentForSkin(skinID))
            {
                return 5;
            }
        }

        // Same down-frame test as at the top, reached only when none of the higher-priority codes
        // applied.
        if (LocalPlayerDatabase.IsDuringActivity(LocalPlayerDatabase.Settings.downFrameTime) && residence.DownFrameTimeLeft > 0 && residence.DownFrameTimeLeft < 1296000)
            return 6;
        return 0;
    }
    /// <summary>
    /// 检查是否是新皮肤
    /// </summary>
    /// <param name="skinID"></param>
    /// <returns></returns>
    public static bool CheckNewSkin(int skinID)
    {
        // Linear scan of newSkins. The result is false when no new-item data is loaded or the
        // array is empty.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newSkins.Length > 0)
        {
            for (int i = 0; i < GarderobeNewObtain.newSkins.Length; i++)
            {
                if (GarderobeNewObtain.newSkins[i] == skinID)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 检查是否有吊坠
    /// </summary>
    /// <returns></returns>
    public static bool CheckHasNewPendant()
    {
        // True if any non-null entry in newPendants has a nonzero expiredTimeLeft. Entries whose
        // expiredTimeLeft is 0 are ignored.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newPendants.Length > 0)
        {
            foreach (var pendant in GarderobeNewObtain.newPendants)
            {
                if (pendant != null)
                {
                    if (pendant.expiredTimeLeft != 0)
                        return true;
                }
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// 检查新的装饰
    /// </summary>
    /// <returns></returns>
    public static bool CheckHasNewOrnament()
    {
        // Any positive id in newOrnaments counts as new. Zero or negative entries are ignored.
        if (GarderobeNewObtain == null) return false;
        for (int i = 0; i < GarderobeNewObtain.newOrnaments.Length; i++)
        {
            if (GarderobeNewObtain.newOrnaments[i] > 0)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 检查是否是新吊坠
    /// </summary>
    /// <param name="pendantID"></param>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public static bool CheckNewPendant(int pendantID, int skillID)
    {
        // A pendant counts as new only when both pendantID and skillID match the same entry and
        // that entry's expiredTimeLeft is nonzero.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newPendants.Length > 0)
        {
            for (int i = 0; i < GarderobeNewObtain.newPendants.Length; i++)
            {
                PendantInfo p = GarderobeNewObtain.newPendants[i];
                if (p.pendantID == pendantID && p.skillID == skillID && p.expiredTimeLeft != 0)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns up to count pendant ids whose StartTimeStamp is in the past and less than 1209600
    /// before now. Example: with count 2 and newest-first starts of (future, now-100, now-200,
    /// now-300), the result is the ids for now-100 and now-200.
    /// </summary>
    public static List<int> GetNewArrivalPendants(int count = 2)
    {
        // Copies the table into a new list so that the sort does not reorder
        // LocalResources.HangWidgetTable.
        var list = new List<HangWidgetInfo>(LocalResources.HangWidgetTable);
        // Sorts a copy by StartTimeStamp descending so that the first matches taken are the most recent.
        list.Sort((x, y) => y.StartTimeStamp.CompareTo(x.StartTimeStamp));

        List<int> pendantIDs = new List<int>();
        for (int i = 0; i < list.Count; i++)
        {
            // The break stops the scan once count ids are collected. With count 0 or less, the
            // result is empty.
            if (pendantIDs.Count >= count)
                break;
            if (list[i].StartTimeStamp < UtcTimeStamp.Now && UtcTimeStamp.Now - list[i].StartTimeStamp < 1209600)
            {
                pendantIDs.Add(list[i].Id);
            }
        }

        return pendantIDs;
    }

    /// <summary>
    /// 检查是否是新装饰
    /// </summary>
    /// <param name="ornamentID"></param>
    /// <returns></returns>
    public static bool CheckNewOrnament(int ornamentID)
    {
        // The given id is compared with newOrnaments as is. CheckNewOrnamentForSkin instead maps a
        // decoration type id to its DropItem Id before looking it up.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newOrnaments.Length > 0)
        {
            for (int i = 0; i < GarderobeNewObtain.newOrnaments.Length; i++)
            {
                if (GarderobeNewObtain.newOrnaments[i] == ornamentID)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 检查是否是新尾喷
    /// </summary>
    /// <param name="tailPipeID"></param>
    /// <returns></returns>
    public static bool CheckNewPailPipe(int tailPipeID)
    {
        // Exact-id scan of newTailPipes. The result is false when no data is loaded.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newTailPipes.Length > 0)
        {
            for (int i = 0; i < GarderobeNewObtain.newTailPipes.Length; i++)
            {
                if (GarderobeNewObtain.newTailPipes[i] == tailPipeID)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 检查是否是新翅膀
    /// </summary>
    /// <param name="wingsID"></param>
    /// <returns></returns>
    public static bool CheckNewWings(int wingsID)
    {
        // Exact-id scan of newWings. The result is false when no data is loaded.
        if (GarderobeNewObtain == null) return false;
        if (GarderobeNewObtain.newWings.Length > 0)
        {
            for (int i = 0; i < GarderobeNewObtain.newWings.Length; i++)
            {
                if (GarderobeNewObtain.newWings[i] == wingsID)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断是否有住场下可领取的内容(还没有领取过)
    /// </summary>
    /// <param name="residenceID"></param>
    /// <returns></returns>
    public static bool HasCanActivationForResidence(int residenceID)
    {
        // True when the number of owned skins in the residence reaches the Reach of at least one
        // of its awards that has not yet been received. Example: with 3 owned skins and awards at
        // Reach 2 and 5, the result is true only if the Reach-2 award is still unclaimed.
        var residence = LocalResources.ResidenceTable.Find(residenceID);
        int reach = CollectSkinsOwnedOfResidence(residenceID);
        // Each entry in residence.Awards is an id into ResidenceAwardTable. If Awards is empty,
        // the result is false.
        for (int i = 0; i < residence.Awards.Length; i++)
        {
            ResidenceAwardInfo info = LocalResources.ResidenceAwardTable.Find(residence.Awards[i]);
            if (reach >= info.Reach && !IsReceiveResidenceAward(info.Id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查当前住场下是否有可合成的皮肤
    /// </summary>
    /// <param name="residenceID"></param>
    /// <returns></returns>
    public static bool HasCanComposeForSkinResidence(int residenceID)
    {
        // Fills the shared tempList with this residence's skins, which overwrites whatever another
        // check left in it.
        CollectSkinsOfResidence(residenceID, tempList);

        foreach (var skinID in tempList)
        {
            // Skins that are already owned are skipped, so only skins the player still lacks can
            // make this true.
            if (IsSkinOwned(skinID) == false && HasCanComposeForSkin(skinID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查进化点激活状态
    /// </summary>
    public static bool CheckEvolutionPointActiveStatus(int evolutionPointID)
    {
        // The result stays false when the evolution point is unknown or its drop item has a type
        // other than Decoration, Wings or TailPipe.
        bool isActive = false;
        var info = LocalResources.m_SkinEvolutionTable.Find(evolutionPointID);
        if (info != null)
        {
            // The evolution entry refers to a DropItem. Its Type selects which ownership table is
            // checked, and its TypeId is the id looked up in that table.
            DropItem dropItem = LocalResources.DropItemTable.Find(info.ItemId);
            switch (dropItem.Type)
            {
                case DropItemType.Decoration:
                    isActive = LocalPlayerDatabase.IsOrnamentOwned(dropItem.TypeId);
                    break;
                case DropItemType.Wings:
                    isActive = LocalPlayerDatabase.IsWingsOwned(dropItem.TypeId);
                    break;
                case DropItemType.TailPipe:
                    isActive = LocalPlayerDatabase.IsTailPipeOwned(dropItem.TypeId);
                    break;
            }

        }
        else
        {
            // Logs the unknown id and falls through to return false.
            Debug.LogError("找不到该进化点:" + evolutionPointID);
        }
        return isActive;
    }

    /// <summary>
    /// 判断皮肤能否合成
    /// </summary>
    /// <returns>The can compose for skin.</returns>
    /// <param name="skinID">Skin I.</param>
    public static bool HasCanComposeForSkin(int skinID)
    {
        // Composable means the held piece count has reached needPiece on the permanent store
        // entry, looked up with StoreData.BuyForeverSec. If either record is missing, the result
        // is false.
        SkinPieceInfo pieceInfo = LocalPlayerDatabase.FindSkinPieceInfo(skinID);
        SkinStoreItemInfo itemInfo = FindSkinStoreItemInfo(skinID, StoreData.BuyForeverSec);
        //判断碎片是否已经齐全
        if (itemInfo != null && pieceInfo != null && pieceInfo.pieceNum >= itemInfo.needPiece)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查皮肤下是否有新的装饰
    /// </summary>
    /// <returns></returns>
    public static bool CheckNewOrnamentForSkin(int skinID)
    {
        if (GarderobeNewObtain == null) return false;

        // The skin's decoration ids are decoration type ids. Each one is turned into its DropItem
        // before the lookup, because newOrnaments is checked against DropItem Id.
        var decorationIDs = CollectDecorationOfSkin(skinID);
        foreach(var decorationID in decorationIDs)
        {
            DropItem dropItem = FindDropItemFromTypeId(decorationID, DropItemType.Decoration);
            if (dropItem != null && GarderobeNewObtain.newOrnaments.Contains(dropItem.Id))
                return true;
        }
        return false; 
    }

    /// <summary>
    /// 检查皮肤下是否含有新尾喷
    /// </summary>
    /// <param name="skinID"></param>
    /// <returns></returns>
    public static bool CheckNewTailPipeForSkin(int skinID)
    {
        if (GarderobeNewObtain == null) return false;

        // Tail-pipe ids are checked against newTailPipes directly, with no DropItem mapping.
        var oriTailPipeIDs = CollectTailPipeOfSkin(skinID);
        foreach (var tailpipeID in oriTailPipeIDs)
        {
            if (GarderobeNewObtain.newTailPipes.Contains(tailpipeID))
                return true;
        }
        return false;
    }

    /// <summary>
    /// 检查皮肤下是否含有新翅膀
    /// </summary>
    /// <param name="skinID"></param>
    /// <returns></returns>
    public static bool CheckNewWingsForSkin(int skinID)
    {
        if (GarderobeNewObtain == null) return false;

        // Wing ids are checked against newWings directly, with no DropItem mapping.
        var oriWingIDs = CollectWingsOfSkin(skinID);
        foreach (var wingID in oriWingIDs)
        {
            if (GarderobeNewObtain.newWings.Contains(wingID))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Scans every skin in SkinTable whose ResidenceID matches, and returns true as soon as one of
    /// them has a new wing, tail pipe or ornament. The skin's own locked or unlocked state is not
    /// considered.
    /// </summary>
    public static bool CheckNewOrnamentForResidence(int residenceID)
    {
        var skinTable = LocalResources.SkinTable;
        for (int i = 0; i < skinTable.Count; i++)
        {
            if (skinTable[i].ResidenceID == residenceID)
            {
                //不管处于哪个状态，只要有new外观就算new
                if (CheckNewWingsForSkin(skinTable[i].Id))
                    return true;
                if (CheckNewTailPipeForSkin(skinTable[i].Id))
                    return true;
                if (CheckNewOrnamentForSkin(skinTable[i].Id))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 检查住场下是否有新的皮肤
    /// </summary>
    /// <param name="residenceID"></param>
    /// <returns></returns>
    public static int GetNewSkinIDOfResidence(int residenceID)
    {
        // Returns the first id in newSkins whose skin belongs to the residence, in newSkins order,
        // or 0 when there is none.
        if (GarderobeNewObtain != null)
        {
            foreach (var skinID in GarderobeNewObtain.newSkins)
            {
                var skin = LocalResources.SkinTable.Find(skinID);
                if (skin != null && skin.ResidenceID == residenceID)
                    return skinID;
            }
        }
        return 0;
    }

    //获取当前需要打开衣橱中装饰tab的那个皮肤的id
    public static int GetOpenWardrobeDressSkinID()
    {
        // When a new pendant exists, the result is the current skin, because pendants are checked
        // against the player's own skin rather than a particular one.
        if (CheckHasNewPendant())//检查上新吊坠
            return LocalPlayerDatabase.PlayerInfo.currentSkin.skinID;
        else if (LocalPlayerDatabase.CheckHasNewOrnament())//检查上新装扮
        {
            // Residences are walked in table order and their skins in collected order, so the
            // first skin with a new ornament is the one opened.
            foreach (var residence in LocalResources.ResidenceTable)
            {
                // A fresh list is created for each residence so that the shared tempList is left
                // untouched.
                List<int> skinIdList = new List<int>();
                CollectSkinsOfResidence(residence.Id, skinIdList);
                foreach (var skinId in skinIdList)
                {
                    if (CheckNewOrnamentForSkin(skinId))
                        return skinId;
                }
            }
            // The current skin is the fallback when new ornaments exist but none belongs to a
            // collected residence skin.
            return LocalPlayerDatabase.PlayerInfo.currentSkin.skinID;
        }
        else
            return LocalPlayerDatabase.PlayerInfo.currentSkin.skinID;
    }

    //获取当前需要打开衣橱中皮肤tab的那个皮肤的id
    public static int GetOpenWardrobeSkinID()
    {
        //1.有可激活
        List<int> skinIdList = new List<int>();
        // First priority is a residence that has a claimable award and also a new skin, and the
        // result is that new skin.
        foreach (var residence in LocalResources.ResidenceTable)
        {
            if (LocalPlayerDatabase.HasCanActivationForResidence(residence.Id) && LocalPlayerDatabase.GetNewSkinIDOfResidence(residence.Id) > 0)
            {
                return LocalPlayerDatabase.GetNewSkinIDOfResidence(residence.Id);
            }
        }

        // Next priority is any residence with a claimable award. The result is the first owned
        // skin collected for it, which relies on CollectSkinsOwnedOfResidence putting at least one
        // skin into skinIdList.
        foreach (var residence in LocalResources.ResidenceTable)
        {
            if (LocalPlayerDatabase.HasCanActivationForResidence(residence.Id))
            {
                CollectSkinsOwnedOfResidence(residence.Id, skinIdList);
                return skinIdList[0];
            }
        }

        //2.没拥有的可合成
        foreach (var residence in LocalResources.ResidenceTable)
        {
            // skinIdList is reused across residences here, so its contents depend on how
            // CollectSkinsOfResidence treats a non-empty list.
            CollectSkinsOfResidence(residence.Id, skinIdList);
            foreach (var skinId in skinIdList)
            {
                if (!LocalPlayerDatabase.IsSkinOwned(skinId) && LocalPlayerDatabase.HasCanComposeForSkin(skinId))
                {
                    return skinId;
                }
            }
        }

        //3.new中有
        if (LocalPlayerDatabase.GarderobeNewObtain == null)
        {
            return 0;
        }
        else if (LocalPlayerDatabase.GarderobeNewObtain.newSkins != null && LocalPlayerDatabase.GarderobeNewObtain.newSkins.Length > 0)
        {
            // Last resort is the first entry of newSkins.
            return LocalPlayerDatabase.GarderobeNewObtain.newSkins[0];
        }

        return 0;
    }

    //角色界面，装扮页的提醒状态
    //1、有新吊坠
    //2、有新装饰
    //else 不显示
    public static int CheckNewDress()
    {
        // The pendant case also requires Settings.isOpenHangWidget, so it is skipped when that
        // setting is off. The new-ornament check does not depend on it.
        if (CheckHasNewPendant() && LocalPlayerDatabase.Settings.isOpenHangWidget)
            return 4;
        else if (CheckHasNewOrnament())
            return 5;
        return 0;

    }

    /// <summary>
    /// Codes in priority order: 1 claimable award in any residence, 2 any new skin, 3 any
    /// composable unowned skin, otherwise 0.
    /// </summary>
    public static int CheckNewWardrobe()
    {
        foreach (var residence in LocalResources.ResidenceTable)
        {
            if (LocalPlayerDatabase.HasCanActivationForResidence(residence.Id))
                return 1;//有可领取的
        }
        // Returning here when no new-item data is loaded also skips the composable check, so code
        // 3 needs GarderobeNewObtain to be set.
        if (LocalPlayerDatabase.GarderobeNewObtain == null)
            return 0;
        if (LocalPlayerDatabase.GarderobeNewObtain.newSkins.Length > 0)
            return 2;//有new内容
        foreach (var residence in LocalResources.ResidenceTable)
        {
            if (LocalPlayerDatabase.HasCanComposeForSkinResidence(residence.Id))
                return 3;//有可合成
        }
        return 0;
    }

    /// <summary>
    /// Always returns 0, whatever the player state.
    /// </summary>
    public static int CheckNewEvolution()
    {
        return 0;
    }

    /// <summary>
    /// 吊坠是否是新上架
    /// </summary>
    /// <returns></returns>
    public static bool IsNewPendant(int pendantID)
    {
        // Only the start time is compared with 1209600. A start time in the future gives a
        // negative difference and also counts as new here.
        HangWidgetInfo pendant = LocalResources.HangWidgetTable.Get(pendantID);
        return UtcTimeStamp.Now - pendant.StartTimeStamp < 1209600;
    }

    /// <summary>
    /// 获取分组下的吊坠
    /// </summary>
    /// <param name="groupID"></param>
    /// <returns></returns>
    public static List<HangWidgetInfo> GetGroupPendant(int groupID)
    {
        // Returns a new list of every pendant whose HangWidgetGroupID equals groupID, in table
        // order. The list is empty when none match.
        List<HangWidgetInfo> plist = new List<HangWidgetInfo>();
        var hangwidgetTable = LocalResources.HangWidgetTable;
        for (int n = 0; n < hangwidgetTable.Count; n++)
        {
            if (hangwidgetTable[n].HangWidgetGroupID == groupID)
            {
                plist.Add(hangwidgetTable[n]);
            }
        }
        return plist;
    }
   /// <summary>
   /// 分组下吊坠是否是新
   /// </summary>
   /// <param name="groupID"></param>
   /// <returns></returns>
    public static bool CheckNewPendantInGroup(int groupID)
    {
        // Group 201 (commented "new") matches recently listed pendants that also carry a new
        // marker. Group 202 matches any new-marked pendant in the whole table. Any other id checks
        // only pendants in that group.
        var hangwidgetTable = LocalResources.HangWidgetTable;
        for(int n=0;n<hangwidgetTable.Count;n++)
        {
            if(groupID == 201)//new
            {
                if (LocalPlayerDatabase.IsNewPendant(hangwidgetTable[n].Id) && CheckNewPendant(hangwidgetTable[n].Id, hangwidgetTable[n].SkillID))
                    return true;
            }
            else if(groupID == 202)//等级
            {
                if (CheckNewPendant(hangwidgetTable[n].Id, hangwidgetTable[n].SkillID))
                    return true;
            }
            else if (hangwidgetTable[n].HangWidgetGroupID == groupID)//其它
            {
                
                if (CheckNewPendant(hangwidgetTable[n].Id, hangwidgetTable[n].SkillID))
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 分组下吊坠是否拥有
    /// </summary>
    /// <param name="groupID"></param>
    /// <returns></returns>
    public static bool CheckInGroupOwnedPendant(int groupID)
    {
        // Same group rules as CheckNewPendantInGroup, but the test is ownership instead of a new
        // marker.
        var hangwidgetTable = LocalResources.HangWidgetTable;
        for (int n = 0; n < hangwidgetTable.Count; n++)
        {
            if (groupID == 201)//new
            {
                if (LocalPlayerDatabase.IsNewPendant(hangwidgetTable[n].Id) && LocalPlayerDatabase.IsPendantOwned(hangwidgetTable[n].Id))
                    return true;
            }
            else if (groupID == 202)//等级
            {
                if(LocalPlayerDatabase.IsPendantOwned(hangwidgetTable[n].Id))
                    return true;
            }
            else if (hangwidgetTable[n].HangWidgetGroupID == groupID)//其它
            {
               if(LocalPlayerDatabase.IsPendantOwned(hangwidgetTable[n].Id))
                    return true;
                
            }
        }
        return false;
    }

    /// <summary>
    /// Arguments left at 0 or null are not cleared. The request carries all five fields, and the
    /// local new-item arrays change only after the server responds.
    /// </summary>
    public static void ClearNewSkinAndDress(int skinId = 0, int ornamentId = 0, PendantInfo pendant = null, int tailPipeId = 0, int wingsId = 0)
    {
        var req = new HttpRequestClearWardrobeNewObtain();
        req.newSkins = skinId;
        req.newOrnaments = ornamentId;
        req.newPendants = pendant;
        req.newWings = wingsId;
        req.newTailPipes = tailPipeId;
        GameHttpManager.Inst.Send<HttpResponseBase>(req, (response) => {

            // Each removal edits the array in GarderobeNewObtain by reference.
            if (skinId > 0)
                ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newSkins, skinId);
            if (ornamentId > 0)
                ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newOrnaments, ornamentId);
            if (tailPipeId > 0)
                ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newTailPipes, tailPipeId);
            if (wingsId > 0)
                ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newWings, wingsId);
            // Pendants are matched by skillID and pendantID, not by reference. The loop breaks
            // right after the first removal, so it never goes on iterating over the array it has
            // just changed.
            if (pendant != null)
            {
                foreach (var p in LocalPlayerDatabase.GarderobeNewObtain.newPendants)
                {
                    if (p.skillID == pendant.skillID && p.pendantID == pendant.pendantID)
                    {
                        ArrayUtility.Remove(ref LocalPlayerDatabase.GarderobeNewObtain.newPendants, p);
                        break;
                    }
                }
            }
            // Raised once after all removals, so listeners redraw the markers a single time.
            if (OnNewSkinAndDressInfoChanged != null)
                OnNewSkinAndDressInfoChanged();
        });
    }

    public static BubbleBoxMsgInfo GetMsgInfo(int id)
    {
        // Returns null, after logging, when the owned list is missing. It also returns null when
        // no entry has this id.
        if (PlayerInfo.bubbleBoxesOwned == null)
        {
            Debugger.LogError("LocalPlayerDatabase.PlayerInfo.bubbleBoxesOwned is null");
            return null;
        }

        foreach (var info in PlayerInfo.bubbleBoxesOwned)
            if (info.id == id)
                return info;
        return null;
    }

    public static bool CheckExistsUnreadMail()
    {
        // False when the mail data is not loaded or the player's grade is below
        // Settings.mailUnlockGrade.
        if (MailParcel == null) return false;
        if (PlayerInfo.publicInfo.grade < Settings.mailUnlockGrade)
            return false;
        var system = MailParcel.systemParcel.mails;
        var privateMail = MailParcel.privateParcel.mails;

        // System mail is checked first. Private mail is checked only if that result is 0, and only
        // a final value of 1 counts as unread.
        int isExistNew = CheckNewMail(system);

        if (isExistNew == 0)
            isExistNew = CheckNewMail(privateMail);

        return isExistNew == 1;
    }

    /// <summary>
    /// 处理随机商店响应
    /// </summary>
    /// <param name="msg"></param>
    public static void OnHttpRandomStoreInfo(HttpResponseRandomStore msg)
    {
        // A response with no items leaves RandomStoreInfo and the stored refresh time unchanged.
        if (msg.items.Length > 0)
        {
            RandomStoreInfo = msg;
            // Loads the refresh time saved from the previous response, keyed by role id, before it
            // is overwritten below. Listeners invoked next can therefore compare msg.refreshTime
            // with the previous one, and on first use the value is 0.
            RandomStoreInfo.localLastRefreshTime = int.Parse(PlayerPrefs.GetString(LoginInfo.roleID + "_RandomStore", "0"));
            Invoke(OnRandomStoreUpdated);
            // The new refreshTime is stored only after listeners have run, so it becomes the
            // previous value for the next response.
            PlayerPrefs.SetString(LoginInfo.roleID + "_RandomStore", msg.refreshTime.ToString());
        }
    }

    /// <summary>
    /// 登录
    /// </summary>
    static GameAsyncCallback Login(string openID, string openKey, PlatformID pfID, string fbID = "", Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // Builds the login request from the platform credentials and the application version, with
        // an empty sign.
        var req = new HttpRequestLogin();
        req.openID = openID;
        req.openKey = openKey;
        req.pfID = (int)pfID;
        req.fbID = fbID;
        req.version = Application.version;

        req.sign = string.Empty;
        // LoginPlatformID is recorded before any response arrives.
        LoginPlatformID = pfID;

        
        GameAsyncSequence sequence = new GameAsyncSequence();

        // The steps run in order: login request, then settings refresh, which ends in
        // OnRefreshPlayerInfoComplete, then the optional grade-summary refresh.
        sequence.Add(() => GameHttpManager.Inst.Send<HttpResponseLogin>(req, (response) => OnHttpLogin(response, openID)));
        sequence.Add(() => RefreshSettings(OnRefreshPlayerInfoComplete));
        sequence.Add(() => 
        {
            // 每月1号去请求等级榜最近三周的情况
            var receiveTimeStamp = GetPrefValueInt(LAST_RECEIVE_GRADE_SUMMARY_TIME_KEY, 0);
            // The refresh runs when no timestamp was ever saved or when a month boundary lies
            // between the saved time and now. Otherwise the step returns null.
            if (receiveTimeStamp == 0 || UtcTimeStamp.IsCrossMonth(receiveTimeStamp, UtcTimeStamp.Now))
            {
                return LocalPlayerDatabase.RefreshGradeSummary();
            }
            else
                return null;
        });

        // onFailure is wrapped so that a null callback is allowed. onSuccess is passed to Run as
        // given.
        return sequence.Run(onSuccess, () => {
            if (onFailure != null)
                onFailure();
        });

    }

    /// <summary>
    /// Runs after each settings refresh, but its body runs only while IsLogined is false, so these
    /// steps happen once per login state.
    /// </summary>
    private static void OnRefreshPlayerInfoComplete()
    {
        // 初次登录
        if (IsLogined == false)
        {
            // 获得录音权限
            PermissionListener.Instance.SetAudioPermissionGranted(true); 

            ReportEvent(GameMessages.Event.LOGIN, LoginInfo.roleID.ToString());

            RegisterNotifications();

            // IsLogined is set last, after the permission, event report and notification
            // registration steps.
            IsLogined = true;
        }  
    }

    /// <summary>
    /// 注册本地通知
    /// </summary>
	public static void RegisterNotifications()
    {
        // The null check sits in the loop condition, so a missing notifications array simply
        // registers nothing.
        for(int index = 0; Settings.notifications != null && index < Settings.notifications.Length; index++)
        {
            var config = LocalPlayerDatabase.Settings.notifications[index];
            DateTime date;

            // A full date matching the first format is a one-shot notification with repeat 0, sent
            // only if that time is still ahead.
            bool isDatetime = UtcTimeStamp.TryParseDateTime(config.time, out date, "yyyy.M.d HH:mm::ss");
            if (isDatetime)
            {
                if (date > UtcTimeStamp.NowDateTime)
                    UnityLocalNotification.Instance.SendNotification(config.id, (int)(date - UtcTimeStamp.NowDateTime).TotalSeconds, config.title, config.message, 0);
            }
            else
            {
                // A time-only value is tried next. A future time is scheduled with its repeat
                // interval, and a past one is moved forward only when it repeats.
                bool isTime = UtcTimeStamp.TryParseDateTime(config.time, out date, "HH:mm::ss");
                if (isTime)
                {
                    if (date > UtcTimeStamp.NowDateTime)
                        UnityLocalNotification.Instance.SendNotification(config.id, (int)(date - UtcTimeStamp.NowDateTime).TotalSeconds, config.title, config.message, config.repeatInteval);
                    else if (config.repeatInteval > 0) // 如果要立即通知的时间已过，则记算下一次通知时间
                    {
                        // Rounds the elapsed time up to whole intervals so that the next firing
                        // lands after now. Example: 250 seconds past with repeatInteval 100 gives
                        // ceil(2.5) = 3, date moves 300 forward, and it fires in 50 seconds.
                        int wholePeriodInterval = (int)Mathf.Ceil((float)((UtcTimeStamp.NowDateTime - date).TotalSeconds / config.repeatInteval));
                        date = date.AddSeconds(wholePeriodInterval * config.repeatInteval);
                        UnityLocalNotification.Instance.SendNotification(config.id, (int)(date - UtcTimeStamp.NowDateTime).TotalSeconds, config.title, config.message, config.repeatInteval);
                    }
                }
                else
                {
                    // Entries that match neither format are logged and skipped.
                    Debugger.LogError("RegisterNotifications Wrong time format " + config.ToString());
                }
            }
        }
    }

    public static void AcquireLocalArea(Delegates.VoidCallback onSuccess = null)
    {
        // The handler is attached before GetCountryCode is called, so the result is handled even
        // if it arrives during that call. It detaches itself when the result arrives.
        Action<string> onResult = null;
        // CountryCode is set locally before the save request is sent, and the request is
        // fire-and-forget through SendNoWait.
        onResult = (arg) =>
        {
            AndroidSDKAdapter.OnCountryCodeResult -= onResult;
            var req = new HttpRequestSaveIpAndArea();
            req.IP = PlayerInfo.publicInfo.ip;
            req.area = arg;
            CountryCode = arg;
            GameHttpManager.Inst.SendNoWait<HttpResponseBase>(req);
            if (onSuccess != null)
                onSuccess();
        };
        AndroidSDKAdapter.OnCountryCodeResult += onResult;
        AndroidSDKAdapter.Instance.GetCountryCode();
    }

    private static void OnAcquireLocalAreaComplete(RegionInfoSimply regionInfoSimply)
    {
        // Strips the localized province and city words from the region text before saving it. An
        // empty or null region sends nothing and leaves PlayerInfo unchanged.
        string area = regionInfoSimply.region;
        if (string.IsNullOrEmpty(area) == false)
        {
            if (area.Contains(Localization.Province))
            {
                area = area.Replace(Localization.Province, string.Empty);
            }
            if (area.Contains(Localization.City))
            {
                area = area.Replace(Localization.City, string.Empty);
            }
            if (Debugger.IsNormalLevel)
                Debugger.Log("OnAcquireLocalAreaComplete " + regionInfoSimply.ToString());
            // The cleaned area is stored on PlayerInfo first and then sent, together with the raw
            // city and province ids from regionInfoSimply.
            PlayerInfo.publicInfo.area = area;
            var req = new HttpRequestSaveIpAndArea();
            req.IP = PlayerInfo.publicInfo.ip;
            req.area = PlayerInfo.publicInfo.area;
            req.cityID = regionInfoSimply.cityID;
            req.provinceID = regionInfoSimply.provinceID;
            GameHttpManager.Inst.SendNoWait<HttpResponseBase>(req);

        }
       
    }

    /// <summary>
    /// 本地增加拥有的皮肤
    /// </summary>
    static void AddLocalOwnedSkin(int skinID, int expiredTimeStamp)
    {
        // Appends a new owned-skin record without checking for an existing entry with the same
        // skinID.
        var skinInfo = new GameMessages.SkinInfo();
        skinInfo.skinID = skinID;
        skinInfo.expiredTimeStamp = expiredTimeStamp;
        ArrayUtility.Add<GameMessages.SkinInfo>(ref PlayerInfo.skinsOwned, skinInfo);
        LocalPlayerDatabase.Invoke(LocalPlayerDatabase.OnPlayerInfoChanged);
    }

    /// <summary>
    /// 本地修改当前皮肤
    /// </summary>
    static void ChangeLocalUsingSkin(int skinID)
    {
        // Only the first owned entry with this skinID becomes current. If none matches,
        // currentSkin stays as it was, but the change event is still raised.
        for (int i = 0; i < PlayerInfo.skinsOwned.Length; i++)
        {
            if (PlayerInfo.skinsOwned[i].skinID == skinID)
            {
                PlayerInfo.currentSkin = PlayerInfo.skinsOwned[i];
                break;
            }
        }
        LocalPlayerDatabase.Invoke(LocalPlayerDatabase.OnPlayerInfoChanged);
    }

    /// <summary>
    /// 本地增减货币
    /// </summary>
    static void ChangeLocalCurrency(int amountCoin, int amountDiamond = 0)
    {
        // Amounts are added as given, so negative values deduct.
        PlayerInfo.gold += amountCoin;
        PlayerInfo.diamonds += amountDiamond;
        LocalPlayerDatabase.Invoke(LocalPlayerDatabase.OnPlayerInfoChanged);
    }

    static List<HistoryAccount> GetHistoryAccounts()
    {
        var list = new List<HistoryAccount>();
        // Stored as one account per line, with three tab-separated fields: name, login key,
        // platform id.
        var historyAccountsData = PlayerPrefs.GetString("HistoryAccounts");
        if (string.IsNullOrEmpty(historyAccountsData))//如果没存着信息直接跳过
            return list;

        bool isTouristAccountExist = false;//游客账户只保留一个
        var accountInfos = historyAccountsData.Split('\n');
        foreach (var accountInfo in accountInfos)
        {
            var accountFields = accountInfo.Split('\t');
            // Lines without exactly three fields are skipped, including a trailing empty line.
            if (accountFields.Length == 3)
            {
                HistoryAccount account = new HistoryAccount();
                account.accountName = accountFields[0];
                account.loginKey = accountFields[1];
                // Enum.Parse accepts a PlatformID name or number and throws on anything else.
                account.pfID = (PlatformID)Enum.Parse(typeof(PlatformID), accountFields[2]);//将字符串转枚举
                // Only the first guest account read is kept, and later guest lines are dropped.
                if (account.pfID == PlatformID.PFID_Guest)
                {
                    if(isTouristAccountExist)
                        continue;
                    isTouristAccountExist = true;
                }
                list.Add(account);
            }
        }

        return list;
    }

    //把该账号的历史记录移到列表最前面并保存
    static void UpdateHistoryAccounts(string accountName,string loginKey,PlatformID pfID)
    {
        //删除此账户原有的历史记录
        for(int i = 0;i< HistoryAccounts.Count; i++)
        {
            //账号名相同，或者都是游客账户
            if (HistoryAccounts[i].accountName == accountName || (pfID == PlatformID.PFID_Guest && HistoryAccounts[i].pfID == PlatformID.PFID_Guest))
            {
                HistoryAccounts.RemoveAt(i);
                break;
            }
        }

        HistoryAccount account = new HistoryAccount();
        account.accountName = accountName;
        account.loginKey = loginKey;
        account.pfID = pfID;
        // The account is inserted at the front so the most recent login is listed first, and the
        // list is then persisted.
        HistoryAccounts.Insert(0, account);
        SaveHistoryAccounts();
    }

    static LastLoginInfo GetLastLoginInfo(string openID)
    {
        // Reads back the format written by SaveLastLoginInfo: sign, server login time, local save
        // time.
        var lastLoginData = PlayerPrefs.GetString("LastLoginInfo_" + openID);
        if (string.IsNullOrEmpty(lastLoginData))
            return null;
        var dataFields = lastLoginData.Split('\t');
        // Returns null when the entry is missing, has fewer than three fields or holds a
        // non-integer time.
        if (dataFields.Length < 3)
            return null;
        LastLoginInfo loginInfo = new LastLoginInfo();
        loginInfo.sign = dataFields[0];
        if (int.TryParse(dataFields[1], out loginInfo.timeStamp) == false)//最后登陆时间（为服务器时间，统一计算）
            return null;
        if (int.TryParse(dataFields[2], out loginInfo.localTimeStamp) == false)//上一次登陆存储时本地当前时间 用于过期时间计算（为客户端本地时间 不可统一）
            return null;
        // Expiry uses the local clock at both ends. Data saved more than 48 * 3600 ago on that
        // clock is treated as absent.
        if (UtcTimeStamp.LocalNow() - loginInfo.localTimeStamp > 48 * 3600)
            return null;
        return loginInfo;
    }

    static void SaveLastLoginInfo(string openID, int lastLoginTimeStamp, string sign)
    {
        // Field order must match what GetLastLoginInfo reads. The third field is the local time
        // used for its expiry check.
        string loginData = string.Format("{0}\t{1}\t{2}", sign, lastLoginTimeStamp, UtcTimeStamp.LocalNow());
        PlayerPrefs.SetString("LastLoginInfo_" + openID, loginData);
        PlayerPrefs.Save();
    }

    static void DeleteLastLoginInfo(string openID)
    {
        // Removing the key makes GetLastLoginInfo return null for this openID.
        PlayerPrefs.DeleteKey("LastLoginInfo_" + openID);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 刷新开箱子信息
    /// </summary>
    /// <param name="onSuccess"></param>
    public static void RefreshBoxList(Delegates.VoidCallback onSuccess = null)
    {
        // Replaces BoxListInfo wholesale with the server list and raises OnBoxInfoChanged before
        // onSuccess is handed on.
        GameHttpManager.Inst.Send<HttpResponseBoxList>(new HttpRequestBoxList(),
            (response) =>
            {
                BoxListInfo = response;
                Invoke(OnBoxInfoChanged);
            }, onSuccess);
    }


    /// <summary>
    /// 刷新每日勋章信息不等待后端消息
    /// </summary>
    /// <param name="onSuccess"></param>
    public static void RefreshDailyMedalInfo(Delegates.VoidCallback onSuccess = null)
    {
        // Sent with SendNoWait. The response replaces DailyMedalsInfo and raises
        // OnDailyMedalChanged.
        GameHttpManager.Inst.SendNoWait<HttpResponseDailyMedalAward>(new HttpRequestDailyMedalAward(),
            (response) =>
            {
                DailyMedalsInfo = response;
                Invoke(OnDailyMedalChanged);

                Debug.Log("RefreshDailyMedalInfo");
            }, onSuccess);
    }

    public static void RefreshUnionMembers(Delegates.VoidCallback onSuccess = null)
    {
        GameHttpManager.Inst.SendNoWait<HttpResponseUnionMemberRoleIDs>(new HttpRequestUnionMemberRoleIDs(),
            (response) =>
            {
                // The member list is replaced only when the response has roleIDs. A null array
                // leaves the old list in place.
                if (response.roleIDs != null)
                {
                    UnionMemberRoleIDList.Clear();
                    UnionMemberRoleIDList.AddRange(response.roleIDs);
                }
            }, onSuccess);
    }

    public static bool IsNpc(uint id)
    {
        // Ids up to and including 1000000 count as NPCs. Example: 1000000 gives true and 1000001
        // gives false.
        if (id > 1000000) return false;
        else
            return true;
    }
    /// <summary>
    /// 更新开箱子本地信息
    /// </summary>
    public static void UpdateBoxListInfo(int boxPosition,int cdEndTimestamp)
    {
        // Updates the first box at this position, and raises OnBoxInfoChanged only when one is
        // found.
        for(int i=0;i< BoxListInfo.boxList.Length;i++)
        {
            if(BoxListInfo.boxList[i].boxPosition == boxPosition)
            {
                BoxListInfo.boxList[i].cdEndTimestamp = cdEndTimestamp;
                Invoke(OnBoxInfoChanged);
                break;
            }
        }
    }

    public static void ReceiveAdAward(int type, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        HttpRequestReceiveAdAward req = new HttpRequestReceiveAdAward();
        req.type = type;
        // No response handler is given, so only the onSuccess and onFailure callbacks react.
        GameHttpManager.Inst.Send<HttpResponseBase>(req, null, onSuccess, onFailure);
    }

    public static ADdataInfo GetADdataInfo(ADawardType type)
    {
        // Returns the first entry of this type. When the box list is not loaded or no entry
        // matches, it returns a new default ADdataInfo instead of null.
        if (BoxListInfo != null)
        {
            for (int i = 0; i < BoxListInfo.adDataInfos.Length; i++)
            {
                if (BoxListInfo.adDataInfos[i].type == type)
                {
                    return BoxListInfo.adDataInfos[i];
                }
            }
        }
        return new ADdataInfo();
    }

    /// <summary>
    /// 刷新登录奖励信息
    /// </summary>
    /// <param name="onSuccess"></param>
    public static void RefreshLoginAwardInfo(Delegates.VoidCallback onSuccess = null)
    {
        HttpRequestGetLoginAward req = new HttpRequestGetLoginAward();
        // OnHttpLoginAwardInfo stores the response before onSuccess is handed on.
        GameHttpManager.Inst.Send<HttpResponseLoginAwardInfo>(req, OnHttpLoginAwardInfo, onSuccess);
    }

    public static void OnHttpLoginAwardInfo(HttpResponseLoginAwardInfo response)
    {
        LoginAwardInfo = response;
    }

    public static bool EveryBoxPositionEnpy()
    {
        // True when no box list is loaded or when no slot has a positive boxID.
        if (BoxListInfo == null)
            return true;
        List<BoxItemInfo> boxList = BoxListInfo.boxList.ToList();
        for (int i=0;i< boxList.Count;i++)
        {
            BoxItemInfo info = BoxListInfo.boxList[i];
            if(info.boxID>0)
            {
                return false;
            }
        }

        return true;
    }

    public static void AddBoxListInfo(BoxItemInfo boxItemInfo)
    {
        // Creates an empty list on first use so the append below has an array to extend.
        if(BoxListInfo==null)
        {
            BoxListInfo = new HttpResponseBoxList();
            BoxListInfo.boxList = new BoxItemInfo[0];
        }

        // The box is appended as given, with no check for an existing box at the same position.
        ArrayUtility.Add(ref BoxListInfo.boxList, boxItemInfo);
        Invoke(OnBoxInfoChanged);

    }

}
