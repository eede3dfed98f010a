/*
 * Checks LocalPlayerDatabase's rules by writing its static state directly (PlayerInfo,
 * GarderobeNewObtain, Settings, LoginInfo, SkinActivity and others) and then calling its members.
 * Private members are reached through reflection. Each test calls TestHost.Reset() first and then
 * builds only the state it needs. The helpers build a message and install it in the database in
 * one step, so the object a test gets back is the live one, and later edits to it are seen by the
 * rules. Tests that depend on time set UtcTimeStamp.Now themselves. Persistence tests read and
 * write PlayerPrefs, and the one server round trip waits on a change event through
 * TestHost.RunUntil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using GameMessages;
using PlatformID = GameMessages.PlatformID;
using UnityEngine;
using DB = LocalPlayerDatabase;
using Xunit;

// LocalPlayerDatabase's local rules on the shipped config tables (src/Resources/Tables) and on
// player data that each test sets.
public class LocalRulesTests
{
    #region helpers
    /// <summary>
    /// Builds a player whose owned collections are all empty arrays rather than null, installs it
    /// as DB.PlayerInfo and returns it. Tests then assign the arrays they need. Calling it twice
    /// leaves only the second player installed, which is how tests get an "other" player that the
    /// rules should not see by default.
    /// </summary>
    static HttpResponsePlayerInfo NewPlayer(int level = 10)
    {
        var player = new HttpResponsePlayerInfo
        {
            publicInfo = new PlayerPublicInfo { levelInfo = new LevelInfo { level = level } },
            skinsOwned = new GameMessages.SkinInfo[0], skinsOwnedPiece = new SkinPieceInfo[0], pendants = new PendantInfo[0],
            ornaments = new OrnamentInfo[0], tailPipes = new TailPipeMsgInfo[0], wings = new WingsMsgInfo[0], skinRelation = new SkinRelation[0]
        };
        // The returned object is the installed one, so assignments to its arrays after this point
        // are what the rules read.
        DB.PlayerInfo = player;
        return player;
    }

    /// <summary>
    /// The defaults are -1 for both time fields and 0 for remaining uses. Tests treat Skin(id) as a
    /// forever copy; for example, Skin(1001) is the one counted by CollectSkinsOwnedOfResidence.
    /// </summary>
    static GameMessages.SkinInfo Skin(int id, int expiredTimeLeft = -1, int expiredTimeStamp = -1, int remainingTimes = 0) =>
        new GameMessages.SkinInfo { skinID = id, expiredTimeLeft = expiredTimeLeft, expiredTimeStamp = expiredTimeStamp, remainingTimes = remainingTimes };

    /// <summary>
    /// The piece count is kept as given, including 0; Find_LookupsOfPlayerStoreAndTables relies on
    /// a 0-piece entry still being found.
    /// </summary>
    static SkinPieceInfo Piece(int skinID, int pieceNum) => new SkinPieceInfo { skinID = skinID, pieceNum = pieceNum };

    /// <summary>
    /// Tests use expiredTimeLeft -1 for no limit, a positive value for seconds left and 0 for
    /// expired. The skill id is what CheckNewPendant and FindBestPendantSkillFromOwned match on.
    /// </summary>
    static PendantInfo Pendant(int id, int expiredTimeLeft, int skillID = 0) =>
        new PendantInfo { pendantID = id, expiredTimeLeft = expiredTimeLeft, skillID = skillID };

    /// <summary>
    /// Replaces the new-obtain record with one whose lists are all empty and returns it. A bare
    /// NewObtain() call therefore clears every "new" flag at once.
    /// </summary>
    static HttpResponseGetGarderobeNewObtain NewObtain() => DB.GarderobeNewObtain = new HttpResponseGetGarderobeNewObtain
    {
        newSkins = new int[0], newOrnaments = new int[0], newTailPipes = new int[0], newWings = new int[0], newPendants = new PendantInfo[0]
    };

    /// <summary>
    /// Offsets are seconds from UtcTimeStamp.Now at the time of the call. Window(-10, 10) began 10
    /// s ago and ends in 10 s.
    /// </summary>
    static ActivityTime Window(int fromNow, int toNow) =>
        new ActivityTime { beginDate = UtcTimeStamp.Now + fromNow, endDate = UtcTimeStamp.Now + toNow };

    /// <summary>
    /// Fresh settings have every window null and every flag at its default, so tests set only the
    /// fields a rule reads.
    /// </summary>
    static HttpResponseSettings NewSettings() => DB.Settings = new HttpResponseSettings();

    /// <summary>
    /// The role id becomes part of preference keys; Preferences_KeptPerRole sees "sound" stored
    /// under "sound12" for role 12.
    /// </summary>
    static void LogInAs(uint roleID) => DB.LoginInfo = new HttpResponseLogin { roleID = roleID };

    // Runs one of LocalPlayerDatabase's private rules.
    static object CallPrivate(string name, params object[] args) =>
        typeof(DB).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
    #endregion

    #region tables
    [Fact]
    public void ReLoadLocalResources_TablesHoldTheRowsOfTheirFiles()
    {
        TestHost.Reset();
        // Every public field of LocalResources must have a JSON file named after it with "m_"
        // removed, in the Tables folder. A field with no file makes File.ReadAllText throw and
        // fail the test.
        foreach (FieldInfo table in typeof(LocalResources).GetFields())
        {
            string file = Path.Combine(Resources.Folder, "Tables", table.Name.Replace("m_", "") + ".json");
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            // Rows may name their key "Id" or "id". TryGetProperty tries the capitalised form
            // first, and GetProperty throws if neither exists.
            int[] fileIds = doc.RootElement.EnumerateArray()
                .Select(row => (row.TryGetProperty("Id", out var id) ? id : row.GetProperty("id")).GetInt32()).ToArray();
            var rows = ((System.Collections.IEnumerable)table.GetValue(null)).Cast<object>();
            Assert.NotEmpty(fileIds);
            // The comparison is over the whole sequence, so the loaded rows must keep the file's
            // order as well as its ids. IdBased rows are compared by Id; any other row must be a
            // StoreInfo, compared by its lower-case id.
            Assert.Equal(fileIds, rows.Select(row => row is IdBased r ? r.Id : ((StoreInfo)row).id));
        }
    }
    #endregion

    #region ownership and use
    [Fact]
    public void Skins_OwnedTimeLimitedAndForever()
    {
        TestHost.Reset();
        // Stamps -1, 500 and 0 give one case on each side of zero and one at zero.
        NewPlayer().skinsOwned = new[] { Skin(1001, expiredTimeStamp: -1), Skin(1002, expiredTimeStamp: 500), Skin(2001, expiredTimeStamp: 0) };
        Assert.True(DB.IsSkinOwned(1002));
        Assert.False(DB.IsSkinOwned(2002));
        // Only a positive stamp is time-limited, only a negative one is forever; 0 is neither.
        Assert.Equal(new[] { false, true, false }, new[] { 1001, 1002, 2001 }.Select(DB.IsTimeLimitSkin));
        // Only the -1 stamp counts as forever; 500 is time-limited and 0 is neither.
        Assert.Equal(new[] { true, false, false }, new[] { 1001, 1002, 2001 }.Select(DB.HasForeverOfSkin));
    }

    /// <summary>
    /// Row by row: -1 (no limit) and 5 (seconds left) are both owned-and-usable; 0 is neither; -2
    /// is usable but not owned-and-usable. The two checks therefore disagree for negative values
    /// other than -1.
    /// </summary>
    [Theory]
    [InlineData(-1, true, true)]
    [InlineData(5, true, true)]
    [InlineData(0, false, false)]
    [InlineData(-2, false, true)]
    public void Pendants_OwnedAndUsableByTimeLeft(int expiredTimeLeft, bool ownedAndCanUse, bool canUse)
    {
        TestHost.Reset();
        var player = NewPlayer();
        player.pendants = new[] { Pendant(501, expiredTimeLeft) };
        player.skinRelation = new[] { new SkinRelation { skinID = 1001, pendantID = 501 } };
        Assert.True(DB.IsPendantOwned(501));
        Assert.False(DB.IsPendantOwned(502));
        Assert.Equal(ownedAndCanUse, DB.IsPendantOwnedAndCanUse(501));
        Assert.Equal(canUse, DB.IsPendantCanUse(501));
        // Worn only while owned and usable, and only on that skin.
        Assert.Equal(ownedAndCanUse, DB.IsPendantUsing(501, 1001));
        // The relation ties pendant 501 to skin 1001 only, so asking about skin 1002 is false even
        // while 501 is worn.
        Assert.False(DB.IsPendantUsing(501, 1002));
    }

    [Theory]
    // Pendant 501 has CanRenew 1, 502 CanRenew 0, 503 CanRenew 2; all have started.
    [InlineData(501, true, false)]
    [InlineData(502, false, true)]
    [InlineData(503, true, true)]
    public void Pendants_RenewAndOverdueOfExpiredOnes(int pendantID, bool canRenew, bool overdue)
    {
        TestHost.Reset();
        // At 4000000 every pendant in the table has started, so only the renewal settings and the
        // expired state decide the results.
        UtcTimeStamp.Now = 4000000;
        var player = NewPlayer();
        // Time left 0 is the expired case; 501 can be renewed but is not overdue, 502 is overdue
        // but cannot be renewed, and 503 is both.
        player.pendants = new[] { Pendant(pendantID, 0) };
        Assert.Equal(canRenew, DB.IsCanRenewPendant(pendantID));
        Assert.Equal(canRenew, DB.IsCanRenewPendantShow(pendantID));
        Assert.Equal(overdue, DB.IsOverduePendant(pendantID));
        UtcTimeStamp.Now = 500000; // before every start
        // Before the start time a pendant is neither renewable nor open, whatever its CanRenew
        // value.
        Assert.False(DB.IsCanRenewPendant(pendantID) || DB.ThePendantIsOpenUp(pendantID));
        player.pendants = new[] { Pendant(pendantID, 100) };
        // With 100 s left and the clock still before the start, the pendant is neither renewable
        // nor overdue.
        Assert.False(DB.IsCanRenewPendant(pendantID) || DB.IsOverduePendant(pendantID));
    }

    [Fact]
    public void Dress_OrnamentsWingsTailPipesOwnedAndUsed_OfThePlayerOrAnother()
    {
        TestHost.Reset();
        // Created first, so it is not the installed player; it is passed explicitly below to show
        // that the rules read the given player instead of DB.PlayerInfo.
        var other = NewPlayer();
        var me = NewPlayer();
        me.ornaments = new[] { new OrnamentInfo { ornamentID = 301 } };
        me.wings = new[] { new WingsMsgInfo { wingsID = 601 } };
        me.tailPipes = new[] { new TailPipeMsgInfo { tailPipeID = 401 } };
        me.skinRelation = new[] { new SkinRelation { skinID = 1001, ornamentID = 301, tailPipeID = 401 } };
        Assert.True(DB.IsOrnamentOwned(301) && DB.IsWingsOwned(601) && DB.IsTailPipeOwned(401));
        // With one ornament, one tail pipe and one pair of wings owned, evolution points 1, 2 and
        // 3 all report active.
        Assert.True(DB.CheckEvolutionPointActiveStatus(1) && DB.CheckEvolutionPointActiveStatus(2) && DB.CheckEvolutionPointActiveStatus(3));
        Assert.True(DB.IsOrnamentUsing(301) && DB.IsTailPipeUsing(401));
        // The wings are owned, but the relation for skin 1001 sets no wingsID, so they are not in
        // use.
        Assert.False(DB.IsWingsUsing(601));
        // The same ids are checked against the other player, whose arrays are empty, so both
        // answers are false.
        Assert.False(DB.IsOrnamentOwned(301, other) || DB.IsTailPipeUsing(401, other));
    }

    [Fact]
    public void Collect_DressOfSkinFromTheTables()
    {
        TestHost.Reset();
        // These come from the config tables alone; the player built by Reset plays no part.
        Assert.Equal(new[] { 301, 302 }, DB.CollectDecorationOfSkin(1001));
        Assert.Equal(new[] { 601 }, DB.CollectWingsOfSkin(1001));
        Assert.Equal(new[] { 402 }, DB.CollectTailPipeOfSkin(1002));
        // A skin with no wings rows gives an empty collection, not null.
        Assert.Empty(DB.CollectWingsOfSkin(1003));
    }

    [Fact]
    public void Collect_SkinsOfResidence_HiddenOnesOnlyWithPieceOrOwned_OwnedOnesOnlyForever()
    {
        TestHost.Reset();
        var player = NewPlayer();
        var skins = new List<int>();
        // Returns the count and fills the given list.
        Assert.Equal(2, DB.CollectSkinsOfResidence(1, skins)); // 1003 is hidden (IsCanShow 0)
        Assert.Equal(new[] { 1001, 1002 }, skins);
        player.skinsOwnedPiece = new[] { Piece(1003, 2) };
        // One piece of hidden skin 1003 is enough to make it count, raising the total from 2 to 3.
        Assert.Equal(3, DB.CollectSkinsOfResidence(1, skins));

        // Time-limited copies (time left, or uses left) are not counted as owned.
        player.skinsOwned = new[] { Skin(1001), Skin(1002, expiredTimeLeft: 3600), Skin(2001), Skin(2002, remainingTimes: 2) };
        // Residence 1 holds 1001 (forever) and 1002 (3600 s left), so only 1001 counts.
        Assert.Equal(1, DB.CollectSkinsOwnedOfResidence(1, skins));
        // The list held earlier results and now holds only 1001, so the method replaces the list's
        // contents rather than appending to them.
        Assert.Equal(new[] { 1001 }, skins);
        // A null list is accepted and only the count is returned. In residence 2, 2001 is forever
        // and 2002 has 2 uses left, so the count is 1.
        Assert.Equal(1, DB.CollectSkinsOwnedOfResidence(2, null));
    }

    [Fact]
    public void Find_DropItemsByTypeAndTypeId()
    {
        TestHost.Reset();
        // Without a type argument the lookup is by skin id.
        Assert.Equal(10010, DB.FindDropItemFromTypeId(1001).Id); // Skin by default
        Assert.Equal(3012, DB.FindDropItemFromTypeId(301, DropItemType.Decoration).Id);
        // Rows 5013 and 5023 both name pendant 501: the first is kept.
        Assert.Equal(5013, DB.FindDropItemFromTypeId(501, DropItemType.HangingWidget).Id);
        // Decoration 301 has a drop item, but looking it up as wings finds nothing and returns
        // null.
        Assert.Null(DB.FindDropItemFromTypeId(301, DropItemType.Wings));
        Assert.Equal(5013, DB.GetPendantDropItem(501).Id);
        // Row 5023 names pendant 501, so 502 has no drop item.
        Assert.Null(DB.GetPendantDropItem(502)); // row 5023 belongs to 501
        Assert.Equal(10011, DB.GetSkinForeverDropItem(1001).Id);
        // Skin 2001 has no forever drop item, so the lookup is null rather than a time-limited
        // row.
        Assert.Null(DB.GetSkinForeverDropItem(2001));
    }

    [Fact]
    public void Find_LookupsOfPlayerStoreAndTables()
    {
        TestHost.Reset();
        var other = NewPlayer();
        var player = NewPlayer();
        player.skinsOwned = new[] { Skin(1001) };
        player.skinsOwnedPiece = new[] { Piece(2001, 0) };
        player.skinRelation = new[] { new SkinRelation { skinID = 1001, pendantID = 501 } };
        // Same checks reference identity: the lookup returns the player's own SkinInfo object, not
        // a copy.
        Assert.Same(player.skinsOwned[0], DB.FindSkinsOwnedItemInfo(1001));
        Assert.Null(DB.FindSkinsOwnedItemInfo(1001, other));
        // An entry with 0 pieces is still found, but IsSkinHaveAnyPiece is false for it.
        Assert.False(DB.FindSkinPieceInfo(2001) == null || DB.IsSkinHaveAnyPiece(2001)); // found with 0 pieces
        // The lookup in player data returns null on a miss, unlike FindSkinRelationFromSkinID
        // below.
        Assert.Null(DB.FindSkinRelationFromPlayerInfo(2001));
        // A miss gives the one shared empty relation.
        Assert.Same(DB.FindSkinRelationFromSkinID(2001), DB.FindSkinRelationFromSkinID(2002));
        // Skin 2001's residence is found from the tables; its id is 2.
        Assert.Equal(2, DB.FindResidenceInfoOfSkin(2001).Id);

        // The store is built from StoreTable on first use; each duration is its own entry.
        DB.SkinStoreInfo = null;
        // The forever entry of skin 1001 needs 30 pieces; CheckNewSkinAndDressOfResidence_Codes
        // gives the player exactly that many.
        Assert.Equal(30, DB.FindSkinStoreItemInfo(1001, StoreData.BuyForeverSec).needPiece);
        // 604800 s is 7 × 86400, a separate store entry for the same skin, with id 2.
        Assert.Equal(2, DB.FindSkinStoreItemInfo(1001, 604800).id);
        // A skin with no forever store entry gives null.
        Assert.Null(DB.FindSkinStoreItemInfo(2002, StoreData.BuyForeverSec));

        // Store keys map to goods ids; a key that is not found gives 0, as the next line shows.
        Assert.Equal(2, DB.GetTheGoodsInfoAppStoreKey("diamond.large"));
        Assert.Equal(0, DB.GetTheGoodsInfoGooglePlayStoreKey("none"));
    }

    [Fact]
    public void FindBestPendantSkillFromOwned_HighestLevelOfTheSameType_FirstOnTies()
    {
        TestHost.Reset();
        var other = NewPlayer();
        // 701: type 1 level 1; 702 and 703: type 1 level 3; 704: type 2 level 5.
        NewPlayer().pendants = new[] { Pendant(501, -1, 701), Pendant(502, -1, 703), Pendant(503, -1, 702), Pendant(504, -1, 704) };
        // 702 and 703 both have level 3 in type 1. 703 comes first in the owned order, so it wins
        // the tie over 702 and beats the queried 701 at level 1.
        Assert.Equal(703, DB.FindBestPendantSkillFromOwned(701).Id);
        // 704 is the only owned skill of its type, so it is its own best.
        Assert.Equal(704, DB.FindBestPendantSkillFromOwned(704).Id);
        // A skill id with no table row gives null.
        Assert.Null(DB.FindBestPendantSkillFromOwned(799));
        // The other player owns no pendants, so there is nothing to choose.
        Assert.Null(DB.FindBestPendantSkillFromOwned(701, other));
    }
    #endregion

    #region new items
    [Fact]
    public void CheckNew_ItemsListedAsNewObtain_AndTheDressReminder()
    {
        TestHost.Reset();
        NewPlayer();
        DB.GarderobeNewObtain = null;
        // With no new-obtain record every new check is false; none of them throws.
        Assert.False(DB.CheckNewSkin(1001) || DB.CheckHasNewOrnament() || DB.CheckHasNewPendant());

        var obtain = NewObtain();
        obtain.newSkins = new[] { 1002 };
        // The 0 entry is ignored by the "has new ornament" check further down; only 3012 makes it
        // true.
        obtain.newOrnaments = new[] { 0, 3012 };
        obtain.newTailPipes = new[] { 402 };
        obtain.newWings = new[] { 602 };
        // 501 has 0 time left and so is not new; 502 has 100 s left with skill 702.
        obtain.newPendants = new[] { Pendant(501, 0, 701), Pendant(502, 100, 702) };
        Assert.True(DB.CheckNewSkin(1002) && DB.CheckNewOrnament(3012) && DB.CheckNewPailPipe(402) && DB.CheckNewWings(602));
        Assert.False(DB.CheckNewWings(601));
        // A pendant entry needs its skill too, and one with no time left does not count.
        Assert.True(DB.CheckNewPendant(502, 702));
        // The skill must match too (502 with 701 fails), and an expired entry never matches.
        Assert.False(DB.CheckNewPendant(502, 701) || DB.CheckNewPendant(501, 701));
        Assert.True(DB.CheckHasNewPendant());
        // The dress reminder shows new pendants only while hang widgets are open.
        var settings = NewSettings();
        settings.isOpenHangWidget = true;
        // With hang widgets open the code is 4; with them closed it is 5, from the same data.
        Assert.Equal(4, DB.CheckNewDress());
        settings.isOpenHangWidget = false;
        Assert.Equal(5, DB.CheckNewDress());
        obtain.newPendants = new[] { Pendant(501, 0, 701) };
        // Only the expired 501 entry remains, so no new pendant is reported.
        Assert.False(DB.CheckHasNewPendant());
        Assert.True(DB.CheckHasNewOrnament());
        obtain.newOrnaments = new[] { 0 };
        Assert.False(DB.CheckHasNewOrnament());
        // Once only the 0 ornament entry is left, it does not count, and the reminder code falls
        // to 0.
        Assert.Equal(0, DB.CheckNewDress());
    }

    [Fact]
    public void CheckNew_DressOfSkinAndResidence_OrnamentsByTheirDropItemId()
    {
        TestHost.Reset();
        NewPlayer();
        var obtain = NewObtain();
        // The new-ornament list holds drop item ids. The bare decoration id does not match skin
        // 1001's decoration.
        obtain.newOrnaments = new[] { 301 }; // a decoration id, not its drop item id 3012
        Assert.False(DB.CheckNewOrnamentForSkin(1001));
        obtain.newOrnaments = new[] { 3012 };
        Assert.True(DB.CheckNewOrnamentForSkin(1001) && DB.CheckNewOrnamentForResidence(1));
        // Drop item 3012 belongs to a skin of residence 1, not residence 2.
        Assert.False(DB.CheckNewOrnamentForResidence(2));
        obtain.newOrnaments = new int[0];
        obtain.newTailPipes = new[] { 402 };
        // The residence check also covers new tail pipes; 402 belongs to skin 1002 of residence 1.
        Assert.True(DB.CheckNewTailPipeForSkin(1002) && DB.CheckNewOrnamentForResidence(1));
        obtain.newWings = new[] { 602 };
        // New wings 602 on skin 2001 make residence 2 report new dress.
        Assert.True(DB.CheckNewWingsForSkin(2001) && DB.CheckNewOrnamentForResidence(2));
    }

    [Fact]
    public void CheckNewWardrobe_ClaimableAwardThenNewSkinThenComposable()
    {
        TestHost.Reset();
        var player = NewPlayer();
        // Clearing the store makes the next lookup rebuild it from StoreTable, so the piece counts
        // read by the compose rule come from the tables.
        DB.SkinStoreInfo = null;
        DB.ResidenceAwardStatus = new HttpResponseResidenceAwardStatus { receiveID = new int[0] };
        DB.GarderobeNewObtain = null;
        // With no owned skins, no pieces and no new-obtain record, the code is 0.
        Assert.Equal(0, DB.CheckNewWardrobe());
        // One forever skin of residence 1 reaches award 11 (Reach 1).
        player.skinsOwned = new[] { Skin(1001) };
        Assert.True(DB.HasCanActivationForResidence(1));
        // One forever skin of residence 1 meets award 11, which gives code 1.
        Assert.Equal(1, DB.CheckNewWardrobe());
        DB.ResidenceAwardStatus.receiveID = new[] { 11 };
        // Once award 11 is in the received list, it is no longer claimable and the code drops to
        // 0.
        Assert.False(DB.HasCanActivationForResidence(1));
        Assert.Equal(0, DB.CheckNewWardrobe());
        NewObtain().newSkins = new[] { 1002 };
        // A new skin gives code 2.
        Assert.Equal(2, DB.CheckNewWardrobe());
        // A bare NewObtain() clears the new skin, so the code below comes from pieces alone.
        NewObtain();
        // 50 pieces compose skin 2001 (its forever store entry needs 50).
        player.skinsOwnedPiece = new[] { Piece(2001, 50) };
        Assert.True(DB.HasCanComposeForSkin(2001));
        // Enough pieces to compose give code 3.
        Assert.Equal(3, DB.CheckNewWardrobe());
        // The skin the wardrobe opens on is the composable one here.
        Assert.Equal(2001, DB.GetOpenWardrobeSkinID());
    }

    [Fact]
    public void CheckNewSkinAndDressOfResidence_Codes()
    {
        TestHost.Reset();
        var player = NewPlayer();
        // A down-frame window that has started and not ended; residence 2's delisting code depends
        // on it.
        NewSettings().downFrameTime = Window(-100, 100);
        DB.SkinStoreInfo = null;
        DB.ResidenceAwardStatus = new HttpResponseResidenceAwardStatus { receiveID = new[] { 11, 21 } };
        // Without new-obtain data only the delisting code: residence 2 leaves in 86400 s.
        DB.GarderobeNewObtain = null;
        // Residence 2 leaves the shop, so the code is 6 even with no new-obtain data.
        Assert.Equal(6, DB.CheckNewSkinAndDressOfResidence(2));
        Assert.Equal(0, DB.CheckNewSkinAndDressOfResidence(1));

        var obtain = NewObtain();
        obtain.newSkins = new[] { 1002 };
        // New skin 1002 in residence 1 gives 4, and GetNewSkinIDOfResidence names it.
        Assert.Equal(4, DB.CheckNewSkinAndDressOfResidence(1));
        Assert.Equal(1002, DB.GetNewSkinIDOfResidence(1));
        obtain.newSkins = new int[0];
        obtain.newOrnaments = new[] { 3012 };
        // A new ornament of shown skin 1001 gives 5.
        Assert.Equal(5, DB.CheckNewSkinAndDressOfResidence(1)); // skin 1001 is shown
        player.skinsOwnedPiece = new[] { Piece(1001, 30) };
        // 30 pieces meet skin 1001's forever entry, so the code is 3 even though ornament 3012 is
        // still new.
        Assert.Equal(3, DB.CheckNewSkinAndDressOfResidence(1));
        player.skinsOwned = new[] { Skin(2001) };
        DB.ResidenceAwardStatus.receiveID = new[] { 11 };
        // Owning 2001 with award 21 not received gives code 2 for residence 2.
        Assert.Equal(2, DB.CheckNewSkinAndDressOfResidence(2));
    }

    [Fact]
    public void NewPendants_ArrivalsWithinFourteenDaysAndGroups()
    {
        TestHost.Reset();
        // StartTimeStamps: 501 1000000, 502 2000000, 503 3000000; 501 and 502 in group 1, 503 in 2.
        UtcTimeStamp.Now = 3000100;
        var player = NewPlayer();
        NewObtain().newPendants = new[] { Pendant(501, 100, 701) };
        Assert.Equal(new[] { 501, 502 }, DB.GetGroupPendant(1).Select(p => p.Id));
        // Group 1 has the new-obtain entry for 501 with 100 s left.
        Assert.True(DB.CheckNewPendantInGroup(1) && DB.CheckNewPendantInGroup(202));
        // 501 started over 14 days ago, so it is not in group 201 (new).
        Assert.False(DB.CheckNewPendantInGroup(2) || DB.CheckNewPendantInGroup(201) || DB.IsNewPendant(501));
        // An expired pendant with 0 time left still counts as owned in its groups.
        player.pendants = new[] { Pendant(503, 0) };
        Assert.True(DB.CheckInGroupOwnedPendant(201) && DB.CheckInGroupOwnedPendant(2));
        Assert.False(DB.CheckInGroupOwnedPendant(1));
        // Newest start first, and 501 falls outside the 14-day limit.
        Assert.Equal(new[] { 503, 502 }, DB.GetNewArrivalPendants());
        // The argument caps how many are returned.
        Assert.Equal(new[] { 503 }, DB.GetNewArrivalPendants(1));
        UtcTimeStamp.Now = 2100000;
        // At 2100000, 502 started 100000 s ago and 501 1100000 s ago, both inside 1209600. 503 has
        // not started and is not listed, so a cap of 5 still gives only two.
        Assert.Equal(new[] { 502, 501 }, DB.GetNewArrivalPendants(5));
        // 503 starts after the clock, and IsNewPendant still reports it as new.
        Assert.True(DB.IsNewPendant(503)); // not started yet still counts as new
    }

    [Fact]
    public void ClearNewSkinAndDress_RemovesOnlyTheNamedItemsAfterTheServerAnswers()
    {
        TestHost.Reset();
        // A logged-in session is needed for ClearNewSkinAndDress to send its request.
        TestHost.TouristLogin();
        var obtain = NewObtain();
        obtain.newSkins = new[] { 1001, 1002 };
        obtain.newWings = new[] { 601 };
        // 501 is listed twice, so the test can show that one clear removes only a single entry.
        obtain.newPendants = new[] { Pendant(501, 100, 701), Pendant(501, 100, 701), Pendant(502, 100, 702) };
        int changed = 0;
        Delegates.VoidCallback onChanged = () => changed++;
        DB.OnNewSkinAndDressInfoChanged += onChanged;
        // The pendant passed in has 0 time left and still matches the 501 entries with skill 701.
        DB.ClearNewSkinAndDress(1002, 0, Pendant(501, 0, 701));
        // Local lists change only when the server answers; until then all entries remain.
        Assert.Equal(new[] { 1001, 1002 }, obtain.newSkins); // not before the answer
        // Pumps the host until the change event fires, which happens after the lists are updated.
        TestHost.RunUntil(() => changed > 0);
        DB.OnNewSkinAndDressInfoChanged -= onChanged;
        Assert.Equal(new[] { 1001 }, obtain.newSkins);
        Assert.Equal(new[] { 601 }, obtain.newWings);
        // One of the two 501 entries is gone; the other and 502 remain.
        Assert.Equal(new[] { 501, 502 }, obtain.newPendants.Select(p => p.pendantID));
    }
    #endregion

    #region frames and activity windows
    [Theory]
    [InlineData(-10, 10, true, false, false)]
    [InlineData(10, 20, false, false, true)]
    [InlineData(-20, -10, false, true, false)]
    public void ActivityTime_DuringEndedNotStarted(int fromNow, int toNow, bool during, bool ended, bool notStarted)
    {
        TestHost.Reset();
        ActivityTime time = Window(fromNow, toNow);
        Assert.Equal(during, time.IsDuringActivity());
        Assert.Equal(ended, time.HasActivityEnded());
        Assert.Equal(notStarted, time.HasActivityNotStarted());
        ActivityTime none = null;
        // These are extension methods; called on a null window they return false rather than
        // throwing.
        Assert.False(none.IsDuringActivity() || none.HasActivityEnded() || none.HasActivityNotStarted());
    }

    [Fact]
    public void UpAndDownFrame_ByTimeLeftThenOwnedSkinsOrPieces()
    {
        TestHost.Reset();
        var player = NewPlayer();
        // Residence 1 has no time left either way; residence 2 has 86400 s left both ways.
        Assert.True(DB.InUpFrame(1) && DB.InDownFrame(1));
        Assert.False(DB.InDownFrame(2) || DB.InUpFrame(2));
        player.skinsOwnedPiece = new[] { Piece(2002, 1) };
        // A single piece of a residence-2 skin puts residence 2 in the up frame.
        Assert.True(DB.InUpFrame(2));
        player.skinsOwned = new[] { Skin(1002) };
        // Owning 1002 forever takes residence 1 out of the down frame.
        Assert.False(DB.InDownFrame(1));
    }

    [Fact]
    public void SkinActivityState_LevelGateThenWindowsInPriorityOrder()
    {
        TestHost.Reset();
        NewPlayer(level: 5);
        DB.Settings = null;
        // With no settings the state is None.
        Assert.Equal(SkinActivitStates.None, DB.GetSkinActivitState());
        var settings = NewSettings();
        settings.luckyToyUnlockLevel = 6;
        settings.downFrameTime = settings.upFrameTime = settings.luckyToyActivityTime = settings.drawSkinActivityTime = Window(-10, 100);
        // All four windows are open, but the player's level 5 is below the unlock level 6, so the
        // state is still None.
        Assert.Equal(SkinActivitStates.None, DB.GetSkinActivitState());
        settings.luckyToyUnlockLevel = 5;
        // At the unlock level, the down frame wins while every window is open.
        Assert.Equal(SkinActivitStates.DownFrame, DB.GetSkinActivitState());
        settings.downFrameTime = Window(-100, -10);
        // With the down frame ended, the up frame comes next.
        Assert.Equal(SkinActivitStates.UpFrame, DB.GetSkinActivitState());
        settings.upFrameTime = Window(10, 100);
        // The up frame has not started yet, so the lucky-toy window is chosen.
        Assert.Equal(SkinActivitStates.luckyToyActivity, DB.GetSkinActivitState());
        settings.luckyToyActivityTime = null;
        // A null lucky-toy window is skipped, and the draw-skin window is the last one checked.
        Assert.Equal(SkinActivitStates.DrawSkinActivity, DB.GetSkinActivitState());
    }

    [Fact]
    public void RemainingTime_UntilTheEndInsideTheWindow_ElseMinusOne()
    {
        TestHost.Reset();
        DB.Settings = null;
        // No settings gives -1.
        Assert.Equal(-1, DB.GetSkinUpActivitRemainingTime());
        var settings = NewSettings();
        settings.pendantDownActivityTime = Window(-100, 200);
        settings.downFrameTime = Window(-100, 300);
        settings.upFrameTime = Window(50, 300);
        // The range allows for the clock ticking one second between Window and the call.
        Assert.InRange(DB.GetPendantDownActivitRemainingTime(), 199, 200);
        Assert.InRange(DB.GetSkinDownActivitRemainingTime(), 299, 300);
        // The up frame starts in 50 s, so the clock is not inside it and the result is -1.
        Assert.Equal(-1, DB.GetSkinUpActivitRemainingTime());
    }

    [Fact]
    public void SkinActivityAwards_ClaimableByIndexAgainstConditions()
    {
        TestHost.Reset();
        // Residence 1 has two owned skins (1001 and 1002); 2001 belongs to residence 2.
        NewPlayer().skinsOwned = new[] { Skin(1001), Skin(1002), Skin(2001) };
        // Activity 1: residence 1, conditions {1, 2, 3}; 2: conditions {1, 10}; 3: conditions {5}.
        var up = new UpFrameInfo
        {
            collectActivityId = 1, receivedCollectActivityAwards = new uint[] { 0, 1 }, luckyToyRestoreActivityId = 2,
            ReceivedluckyToyRestoreActivityAwards = new uint[] { 0 }, useLuckyToyRestoreCount = 4, draw6_SkinID = -1
        };
        var down = new DownFrameInfo { pieceRestoreActivityId = 3, ReceivedPieceRestoreActivityAwards = new uint[0], usePieceRestoreCount = 4 };
        DB.SkinActivity = new HttpResponseSkinActivity { upFrameInfo = up, downFrameInfo = down };
        // Indices 0 and 1 are received; index 2 needs 3 residence-1 skins and only 2 are owned.
        Assert.False(DB.HasUpFrameCollectActivityAwards()); // award 2 needs 3 skins of residence 1
        up.receivedCollectActivityAwards = new uint[] { 0 };
        // With only index 0 received, index 1 needs 2 and is met.
        Assert.True(DB.HasUpFrameCollectActivityAwards());
        // Index 0 of activity 2 is received, and index 1 needs 10 uses against 4.
        Assert.False(DB.HasUpFrameLuckyToyRestoreActivityAwards());
        up.ReceivedluckyToyRestoreActivityAwards = new uint[0];
        // With nothing received, index 0 needs 1 use and 4 meet it.
        Assert.True(DB.HasUpFrameLuckyToyRestoreActivityAwards());
        // Activity 3's only condition, 5, is above the 4 uses.
        Assert.False(DB.HasDownFramePieceRestoreAwards());
        down.usePieceRestoreCount = 5;
        // 5 uses meet the condition exactly.
        Assert.True(DB.HasDownFramePieceRestoreAwards());
        up.collectActivityId = 99;
        // An activity id with no table row gives false.
        Assert.False(DB.HasUpFrameCollectActivityAwards());
        // Draw: -1 is claimable, 0 can be bought.
        Assert.True(DB.HasUpFrameDraw6YSkinActivityAwards() && DB.HasDownFrameDraw6YSkinActivityCanBuy());
        Assert.False(DB.HasUpFrameDraw6YSkinActivityCanBuy() || DB.HasDownFrameDraw6YSkinActivityAwards());

        DB.SkinActivity = new HttpResponseSkinActivity();
        // A response with no frame info returns false instead of throwing.
        Assert.False(DB.HasUpFrameCollectActivityAwards() || DB.HasDownFramePieceRestoreAwards());
    }
    #endregion

    #region guides and grades
    [Fact]
    public void Guides_CompleteWithNoStoredValue_ElseAsStored()
    {
        TestHost.Reset();
        // A guide that has never been loaded reports complete.
        Assert.True(DB.IsGuideComplete(9999));
        // Stored values line up with the ids by position: "" goes with 101, "1" with 102 and null
        // with 116.
        CallPrivate("OnHttpGuide", new HttpResponseGetStorage { values = new[] { "", "1", null } }, new[] { 101, 102, 116 });
        Assert.False(DB.IsGuideComplete(101));
        Assert.True(DB.IsGuideComplete(102));
        // A null value, like the empty string for 101, gives incomplete.
        Assert.False(DB.IsGuideComplete(116));
    }

    [Fact]
    public void GloryRoad_NotYetReceivedGradesFromTwoUpToTheBest()
    {
        TestHost.Reset();
        // Grade 7 maps to grade info 5.
        object[] args = { new HttpResponseGloryRoadInfo { bestGrade = 7, receivedGrades = new[] { 2, 4 } } };
        // The handler writes its result into the response object it was given, so the test reads
        // it back from the same argument.
        CallPrivate("OnHttpGloryRoadInfo", args);
        // Grades 2 to 5 (best grade 7 maps to 5), minus received 2 and 4, leaves 3 and 5.
        Assert.Equal(new[] { 3, 5 }, ((HttpResponseGloryRoadInfo)args[0]).notYetReceiveGrades);
    }
    #endregion

    #region history accounts and last login
    static DB.HistoryAccount Account(string name, PlatformID pfID) =>
        new DB.HistoryAccount { accountName = name, loginKey = "key-" + name, pfID = pfID };

    /// <summary>
    /// Reads the saved list back through the private reader and renders each entry as
    /// name:key:platform.
    /// </summary>
    static IEnumerable<string> ReadBack() =>
        ((List<DB.HistoryAccount>)CallPrivate("GetHistoryAccounts")).Select(a => a.accountName + ":" + a.loginKey + ":" + a.pfID);

    [Fact]
    public void HistoryAccounts_SavedAndReadBack_OneOfficialSavedOneGuestRead()
    {
        TestHost.Reset();
        DB.HistoryAccounts = new List<DB.HistoryAccount>
        {
            Account("a", PlatformID.Official), Account("g1", PlatformID.PFID_Guest), Account("b", PlatformID.Official),
            Account("g2", PlatformID.PFID_Guest), Account("f", PlatformID.FaceBook)
        };
        int changed = 0;
        Delegates.VoidCallback onChanged = () => changed++;
        DB.OnHistoryAccountsChanged += onChanged;
        // Of two official and two guest entries, only the first of each is kept (a and g1); f is
        // kept as well.
        DB.SaveHistoryAccounts();
        DB.OnHistoryAccountsChanged -= onChanged;
        // One save raises the change event exactly once.
        Assert.Equal(1, changed);
        Assert.Equal(new[] { "a:key-a:Official", "g1:key-g1:PFID_Guest", "f:key-f:FaceBook" }, ReadBack());

        // Saved entries are stored one per line with tab-separated fields; a line that cannot be
        // split is skipped.
        PlayerPrefs.SetString("HistoryAccounts", "x\tk\tOfficial\nbroken line\n");
        Assert.Equal(new[] { "x:k:Official" }, ReadBack());
        PlayerPrefs.DeleteKey("HistoryAccounts");
        // With the key removed, the reader gives an empty list, not null.
        Assert.Empty(ReadBack());
    }

    [Fact]
    public void HistoryAccounts_UpdateMovesToTheFront_DeleteRemovesTheFirstMatch()
    {
        TestHost.Reset();
        // Starts from an empty saved list so the order below comes only from these updates.
        DB.ClearHistoryAccounts();
        Assert.Empty(ReadBack());
        CallPrivate("UpdateHistoryAccounts", "a", "k1", PlatformID.Official);
        CallPrivate("UpdateHistoryAccounts", "g1", "k2", PlatformID.PFID_Guest);
        CallPrivate("UpdateHistoryAccounts", "f", "k3", PlatformID.FaceBook);
        CallPrivate("UpdateHistoryAccounts", "a", "k4", PlatformID.Official);
        // Trace: a; g1,a; f,g1,a; then a moves to the front with key k4 as a,f,g1; finally g2
        // takes the front and g1 is dropped.
        CallPrivate("UpdateHistoryAccounts", "g2", "k5", PlatformID.PFID_Guest); // replaces the old guest
        Assert.Equal("k4", DB.FindHistoryAccount("a").loginKey);
        Assert.Equal(new[] { "g2:k5:PFID_Guest", "a:k4:Official", "f:k3:FaceBook" }, ReadBack());

        DB.DeleteHistoryAccount("a");
        // Deleting a name that is not present changes nothing and does not throw.
        DB.DeleteHistoryAccount("none");
        Assert.Null(DB.FindHistoryAccount("a"));
        Assert.Equal(new[] { "g2:k5:PFID_Guest", "f:k3:FaceBook" }, ReadBack());
    }

    [Fact]
    public void LastLogin_SavedAndReadBack_ExpiresAfterFortyEightLocalHours()
    {
        TestHost.Reset();
        // Saved under a key made from the open id, which is why open2 below finds nothing.
        CallPrivate("SaveLastLoginInfo", "open1", 123456, "sig");
        var info = (DB.LastLoginInfo)CallPrivate("GetLastLoginInfo", "open1");
        Assert.Equal("sig", info.sign);
        Assert.Equal(123456, info.timeStamp);
        Assert.Null(CallPrivate("GetLastLoginInfo", "open2"));

        // The third field is the local save time. 48 h and 5 s ago is past the 48-hour limit, so
        // nothing is returned.
        PlayerPrefs.SetString("LastLoginInfo_open1", "sig\t1\t" + (UtcTimeStamp.LocalNow() - 48 * 3600 - 5));
        Assert.Null(CallPrivate("GetLastLoginInfo", "open1"));
        // 47 h old is within the limit.
        PlayerPrefs.SetString("LastLoginInfo_open1", "sig\t1\t" + (UtcTimeStamp.LocalNow() - 47 * 3600));
        Assert.NotNull(CallPrivate("GetLastLoginInfo", "open1"));
        // A timestamp field that is not a number gives null.
        PlayerPrefs.SetString("LastLoginInfo_open1", "sig\tx\t1");
        Assert.Null(CallPrivate("GetLastLoginInfo", "open1"));
        CallPrivate("DeleteLastLoginInfo", "open1");
        // Deleting removes the underlying PlayerPrefs key.
        Assert.False(PlayerPrefs.HasKey("LastLoginInfo_open1"));
    }
    #endregion

    #region preferences and recent teammates
    [Fact]
    public void Preferences_KeptPerRole()
    {
        TestHost.Reset();
        LogInAs(12);
        DB.SetPrefValue("sound", true);
        DB.SetPrefValue("name", "n");
        // A bool is stored as the int 1 under the name followed by the role id.
        Assert.Equal(1, PlayerPrefs.GetInt("sound12"));
        Assert.True(DB.GetPrefValue("sound"));
        Assert.Equal("n", DB.GetPrefValue("name", "d"));
        LogInAs(13);
        // Role 13 has no stored keys, so it sees false and the given default.
        Assert.False(DB.GetPrefValue("sound"));
        Assert.Equal("d", DB.GetPrefValue("name", "d"));
    }

    [Fact]
    public void RecentTeammates_RepeatsMoveToTheEnd_OldestTrimmedPastTwentyEight()
    {
        TestHost.Reset();
        LogInAs(12);
        Assert.False(DB.HasRecentTeammates());
        Assert.Empty(DB.LoadRecentTeammatesLocal());
        DB.SaveRecentTeammatesLocal(new uint[] { 1, 2, 3 });
        DB.SaveRecentTeammatesLocal(new uint[] { 2, 4 });
        // A repeat moves to the end: {1,2,3} plus {2,4} gives {1,3,2,4}.
        Assert.Equal(new uint[] { 1, 3, 2, 4 }, DB.LoadRecentTeammatesLocal());
        DB.SaveRecentTeammatesLocal(Enumerable.Range(100, 26).Select(i => (uint)i).ToArray());
        uint[] kept = DB.LoadRecentTeammatesLocal();
        // Four entries plus 26 new ones make 30; the two oldest (1 and 3) are trimmed to reach 28.
        Assert.Equal(28, kept.Length);
        Assert.Equal(new uint[] { 2, 4, 100 }, kept.Take(3));
    }
    #endregion

    #region notifications, directional gifts, owned skins, match time, texts
    [Fact]
    public void RegisterNotifications_OneOffDatesAndRepeatedTimesOfDay()
    {
        TestHost.Reset();
        // Fixes the clock at 10:30 UTC so every delay below is exact.
        UtcTimeStamp.Now = UtcTimeStamp.GetTimestamp(new DateTime(2026, 1, 5, 10, 30, 0, DateTimeKind.Utc), 0);
        // Clears earlier schedules so only this call's entries are counted.
        UnityLocalNotification.Instance.Scheduled.Clear();
        NewSettings().notifications = new[]
        {
            new NotificationInfo { id = 1, time = "2026.1.6 10:30::00", title = "t1", repeatInteval = 60 },
            new NotificationInfo { id = 2, time = "2026.1.4 10:30::00", title = "t2" },
            new NotificationInfo { id = 3, time = "08:00::00", title = "t3", repeatInteval = 3600 },
            new NotificationInfo { id = 4, time = "12:30::00", title = "t4", repeatInteval = 86400 },
            new NotificationInfo { id = 5, time = "soon", title = "t5" },
        };
        DB.RegisterNotifications();
        var scheduled = UnityLocalNotification.Instance.Scheduled;
        // A date already past (id 2) and an unparsable time (id 5) are not scheduled.
        Assert.Equal(new[] { 1, 3, 4 }, scheduled.Keys.OrderBy(k => k));
        // One day ahead at the same time of day is 86400 s; the range allows for clock ticks.
        Assert.InRange(scheduled[1].delaySeconds, 86398, 86400);
        Assert.Equal(0, scheduled[1].repeatInterval); // a one-off date does not repeat
        Assert.InRange(scheduled[3].delaySeconds, 1798, 1800); // 08:00 + 3 × 1 h = 11:00
        Assert.Equal(3600, scheduled[3].repeatInterval);
        // 12:30 today is two hours after 10:30, which is 7200 s.
        Assert.InRange(scheduled[4].delaySeconds, 7198, 7200);
    }

    [Fact]
    public void DirectionalGifts_CheckStateShowAndSoonExpire()
    {
        TestHost.Reset();
        DB.LuckyToyGift = DB.RandomStoreGift = DB.EvolutionGift = DB.FirstRechargeGift = null;
        // With every gift null, the Login check is true.
        Assert.True(DB.CheckDirectionalGiftState(DirectionalGiftEnum.Login));
        var lucky = DB.LuckyToyGift = new DirectionalGift { giftId = 5, expiredTimeLeft = 100 };
        var store = DB.RandomStoreGift = new DirectionalGift { giftId = 0, expiredTimeLeft = 100 };
        DB.EvolutionGift = new DirectionalGift { giftId = 6, expiredTimeLeft = 0, refreshTimeLeft = 10 };
        Assert.False(DB.CheckDirectionalGiftState(DirectionalGiftEnum.Login));
        // Gift id 5 with time left is an active offer, so the state is false.
        Assert.False(DB.CheckDirectionalGiftState(DirectionalGiftEnum.LuckyToy)); // an active offer
        // Gift id 0 counts as no offer.
        Assert.True(DB.CheckDirectionalGiftState(DirectionalGiftEnum.RandomStore));
        Assert.False(DB.CheckDirectionalGiftState(DirectionalGiftEnum.Evolution)); // still refreshing
        Assert.True(DB.CheckDirectionalGiftState(DirectionalGiftEnum.FirstRecharge));
        // Records whether the failure callback ran.
        bool failed = false;
        DB.CheckDirectionalGift(DirectionalGiftEnum.LuckyToy, null, () => failed = true); // no request
        // No request is sent; the failure callback runs at once and the lucky gift is marked as
        // opening.
        Assert.True(failed && lucky.IsDirectionalGiftOpening());
        Assert.False(store.IsDirectionalGiftOpening());
        ConfirmCtrl.Inst.Shown.Clear();
        DB.ShowDirectionalGift(DirectionalGiftEnum.LuckyToy);
        DB.ShowDirectionalGift(DirectionalGiftEnum.RandomStore);
        lucky.expiredTimeLeft = 3599;
        DB.CheckDirectionalGiftSoonExpire();
        // Trace: lucky is shown once, RandomStore (id 0) shows nothing, 3599 s is under one hour
        // so the soon-expire notice is added, and the repeated lucky show adds nothing.
        DB.ShowDirectionalGift(DirectionalGiftEnum.LuckyToy); // shown once already
        Assert.Equal(new[] { ConfirmType.DirectionalGift, ConfirmType.DirectionalGiftSoonExpire }, ConfirmCtrl.Inst.Shown.Select(s => s.Key));
        Assert.All(ConfirmCtrl.Inst.Shown, s => Assert.Equal(DirectionalGiftEnum.LuckyToy, s.Value));
    }

    [Fact]
    public void ValidateLocalOwnedSkin_ReportsUnderOneDay_RemovesExpired()
    {
        TestHost.Reset();
        var player = NewPlayer();
        // The second argument is expiredTimeLeft; 2001 at -1 has no limit, and 2002 at exactly
        // 86400 s is not reported.
        player.skinsOwned = new[] { Skin(1001, 0), Skin(1002, 0), Skin(1003, 100), Skin(2001, -1), Skin(2002, 86400) };
        int changed = 0;
        Delegates.VoidCallback onChanged = () => changed++;
        DB.OnPlayerInfoChanged += onChanged;
        // Reports every skin with under a day left, including the expired ones.
        Assert.Equal(new[] { 1001, 1002, 1003 }, DB.ValidateLocalOwnedSkin());
        // Only the 0-left entries are removed; 1003 with 100 s stays.
        Assert.Equal(new[] { 1003, 2001, 2002 }, player.skinsOwned.Select(s => s.skinID));
        // The second pass still reports 1003 but removes nothing.
        Assert.Equal(new[] { 1003 }, DB.ValidateLocalOwnedSkin());
        DB.OnPlayerInfoChanged -= onChanged;
        // The event fires only for the pass that removed skins.
        Assert.Equal(1, changed);
    }

    [Theory]
    [InlineData(false, 0, 0, 0, 0, "MatchNotOpen")]
    [InlineData(true, 100, 1000, -100, 500, "MatchDateTooEarly")]
    [InlineData(true, -100, 1000, 100, 500, "MatchHourTooEarly")]
    [InlineData(true, -100, 1000, -500, -100, "MatchHourTooLate")]
    [InlineData(true, -1000, -100, -500, 500, "MatchEnd")]
    [InlineData(true, -100, 1000, -100, 500, null)]
    public void CheckMatchDateTime_TipsOfEachWindow(bool hasInfo, int preStart, int final, int openHour, int closeHour, string tip)
    {
        TestHost.Reset();
        int now = UtcTimeStamp.Now;
        // All four times are offsets from now, so each InlineData row places now before, inside or
        // after a window.
        DB.MatchInfo = hasInfo ? new HttpResponseMatchInfo
        {
            preStartDate = now + preStart, finalDate = now + final, openHour = now + openHour, closeHour = now + closeHour
        } : null;
        // True only when no tip is expected.
        Assert.Equal(tip == null, DB.CheckMatchDateTime());
        string format = tip == null ? null : (string)typeof(Localization).GetField(tip).GetValue(null);
        // Dates in the tips are formatted with the -18000 s offset (-5 × 3600).
        DateTime open = UtcTimeStamp.GetDate(now + openHour, -18000);
        string expected = tip == "MatchDateTooEarly" ? string.Format(format, UtcTimeStamp.GetDate(now + preStart, -18000), open)
            : tip == "MatchHourTooEarly" ? string.Format(format, open) : format;
        // The tip shown in the lobby must equal the formatted localized text.
        Assert.Equal(expected, UILobby.Current.LastTip);
    }

    [Theory]
    [InlineData(173448000, 6, "AdornmentYear")]
    [InlineData(3456000, 2, "AdornmentMonth")]
    [InlineData(172800, 2, "AdornmentDay")]
    [InlineData(5400, 2, "AdornmentHour")]
    [InlineData(3600, 61, "AdornmentMinute")]
    public void GetExpiredTime_RoundsUpToTheUnit(int seconds, int count, string unit)
    {
        TestHost.Reset();
        // Each row pins a number of seconds to the expected count and unit text.
        Assert.Equal(count + (string)typeof(Localization).GetField(unit).GetValue(null), DB.GetExpiredTime(seconds));
    }

    [Fact]
    public void SeasonAndMonthNames_OneToTwelve_ElseEmpty()
    {
        TestHost.Reset();
        Assert.Equal("Jan.Season", DB.GetSeasonStr(1));
        Assert.Equal("Sep.", DB.GetMonthStr(9));
        // Numbers outside 1 to 12 give the empty string for both names.
        Assert.Equal(string.Empty, DB.GetSeasonStr(13));
        Assert.Equal(string.Empty, DB.GetMonthStr(0));
    }
    #endregion
}
