/*
 * Static login and data-refresh calls that build GameMessages requests, send them through
 * GameHttpManager.Inst, and copy each response into the shared static state of LocalPlayerDatabase
 * (PlayerInfo, JackpotInfo, MyVipInfo and similar fields) before raising the matching change event
 * through Invoke. The platform logins are two-step GameAsyncSequence chains: a platform request
 * handled by OnPlatformLogin, then the common Login call using PlatformLoginInfo. Purchase,
 * upgrade and exchange calls end by calling RefreshAssetsInfo, which is the single place that
 * rewrites the player's currencies and owned items and decides whether wardrobe "new" markers and
 * charm listeners need refreshing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class LocalPlayerDatabase
{
    #region 服务器接口

    public static GameMessages.GameAsyncCallback PlatformAutoLogin(string accountName, string loginKey, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // The failure wrapper receives the account name and the caller's onFailure and is passed
        // as the failure handler of the whole sequence rather than of either step.
        var failureWrapper = new LoginFailureWrapper(accountName, onFailure);
        GameMessages.PlatformRequestAutoLogin platformLogin = new GameMessages.PlatformRequestAutoLogin();
        platformLogin.accountName = accountName;
        platformLogin.loginKey = loginKey;

        GameMessages.GameAsyncSequence sequence = new GameMessages.GameAsyncSequence();
        sequence.Add(() => GameHttpManager.Inst.Send(platformLogin, OnPlatformLogin));
        // This lambda reads PlatformLoginInfo.openID and openKey when it runs, not when it is
        // added, so it uses whatever values are present once the first step has completed; the
        // game login always uses the Official platform ID here.
        sequence.Add(() => Login(PlatformLoginInfo.openID, PlatformLoginInfo.openKey, GameMessages.PlatformID.Official, string.Empty));

        return sequence.Run(onSuccess, failureWrapper);
    }

    public static GameMessages.GameAsyncCallback PlatformBind(string openID, string phone, string phoneAuthCode, string pwd, GameMessages.PlatformID pfID, Delegates.VoidCallback onSuccess = null)
    {
        // Binding has no account name or caller failure callback, so the wrapper is built with two
        // nulls.
        var failureWrapper = new LoginFailureWrapper(null, null);
        GameMessages.PlatformRequestBind bind = new GameMessages.PlatformRequestBind();
        bind.openID = openID;
        bind.phone = phone;
        bind.phoneAuthCode = phoneAuthCode;
        // The password goes through MathUtility.SHA1Encode before it is placed on the request, so
        // the raw text is not assigned to the message.
        bind.password = MathUtility.SHA1Encode(pwd);
        // The enum is sent as its integer value.
        bind.pfID = (int)pfID;

        GameMessages.GameAsyncSequence sequence = new GameMessages.GameAsyncSequence();
        // Binding reuses OnPlatformLogin as its response handler, so a successful bind feeds the
        // same PlatformLoginInfo that the following Login step reads.
        sequence.Add(() => GameHttpManager.Inst.Send(bind, OnPlatformLogin));
        sequence.Add(() => Login(PlatformLoginInfo.openID, PlatformLoginInfo.openKey, GameMessages.PlatformID.Official, string.Empty));

        return sequence.Run(onSuccess, failureWrapper);
    }

    public static GameMessages.GameAsyncCallback PlatformPasswordLogin(string accountName, string password, bool isPhone, Delegates.VoidCallback onSuccess = null)
    {
        var failureWrapper = new LoginFailureWrapper(accountName, null);
        GameMessages.PlatformRequestPasswordLogin login = new GameMessages.PlatformRequestPasswordLogin();
        login.accountName = accountName;
        // The password is put through SHA1Encode here in the same way as in PlatformBind and
        // PlatformPhoneLogin.
        login.password = MathUtility.SHA1Encode(password);
        login.isPhone = isPhone;

        GameMessages.GameAsyncSequence sequence = new GameMessages.GameAsyncSequence();
        sequence.Add(() => GameHttpManager.Inst.Send(login, OnPlatformLogin));
        sequence.Add(() => Login(PlatformLoginInfo.openID, PlatformLoginInfo.openKey, GameMessages.PlatformID.Official, string.Empty));

        return sequence.Run(onSuccess, failureWrapper);
    }

    public static GameMessages.GameAsyncCallback PlatformPhoneLogin(string phone, string phoneAuthCode, string newPassword, Delegates.VoidCallback onSuccess = null)
    {
        var failureWrapper = new LoginFailureWrapper(null, null);
        GameMessages.PlatformRequestPhoneLogin login = new GameMessages.PlatformRequestPhoneLogin();
        // The new password is encoded with SHA1Encode, while the phone number and auth code are
        // sent as given.
        login.newPassword = MathUtility.SHA1Encode(newPassword);
        login.phone = phone;
        login.phoneAuthCode = phoneAuthCode;

        GameMessages.GameAsyncSequence sequence = new GameMessages.GameAsyncSequence();
        sequence.Add(() => GameHttpManager.Inst.Send(login, OnPlatformLogin));
        sequence.Add(() => Login(PlatformLoginInfo.openID, PlatformLoginInfo.openKey, GameMessages.PlatformID.Official, string.Empty));

        return sequence.Run(onSuccess, failureWrapper);
    }

    public static GameMessages.GameAsyncCallback PlatformPhoneAuthCode(string phone, GameMessages.PhoneAuthCodeReason reason, Delegates.VoidCallback onSuccess = null)
    {
        GameMessages.PlatformRequestPhoneAuthCode request = new GameMessages.PlatformRequestPhoneAuthCode();
        request.phone = phone;
        request.reason = (int)reason;

        // No response handler is given, and the response is typed as the base HttpResponseBase, so
        // nothing from the reply is stored; only onSuccess is forwarded.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBase>(request, null, onSuccess);
    }

    public static GameMessages.GameAsyncCallback FacebookLogin(string fbID, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // The device's virtual ID serves as the open ID with an empty key, and the Facebook ID
        // travels in the last argument; the wrapper lambda lets a null onSuccess pass without a
        // null call.
        return Login(VirtualUniqueDeviceID.ID, string.Empty, GameMessages.PlatformID.FaceBook, fbID, () =>
        {
            if (onSuccess != null)
                onSuccess();
        }, onFailure);
    }

    public static GameMessages.GameAsyncCallback TouristLogin(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // Tourist login uses the same device ID as FacebookLogin but with the Tourist platform and
        // an empty final argument.
        return Login(VirtualUniqueDeviceID.ID, string.Empty, GameMessages.PlatformID.Tourist, string.Empty, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback ChannelLogin(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // AndroidSDKAdapter supplies the platform as a number that is cast directly to PlatformID,
        // so the channel SDK's value must match an enum member.
        GameMessages.PlatformID platformID = (GameMessages.PlatformID)AndroidSDKAdapter.PlatformID;
        string openID = AndroidSDKAdapter.OpenID;
        string openKey = AndroidSDKAdapter.OpenKey;
        return Login(openID, openKey, platformID, string.Empty, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshPlayerInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestPlayerInfo();
        return GameHttpManager.Inst.Send(request, OnHttpPlayerInfo, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshGoodsStatus(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestRefreshGoodsStatus();
        return GameHttpManager.Inst.Send(request, OnHttpGoodsStatus, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshIngameStatus(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestExistGame();
        // Only the game mode and match mode are copied from the reply; the rest of PlayerInfo is
        // left untouched.
        return GameHttpManager.Inst.Send(request, response =>
        {
            PlayerInfo.inGamePlayMode = response.gameMode;
            PlayerInfo.matchMode = response.matchMode;            
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshJackpotInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestJackpotInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseJackpotInfo res) =>
        {
            Debugger.Log("OnRefreshJackpotInfo");
            // The whole cached JackpotInfo is replaced before listeners are notified, so
            // OnJackpotInfoChanged handlers read the new object.
            JackpotInfo = res;
            Invoke(OnJackpotInfoChanged);
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback GetJackpotBenefit(Delegates.ObjectCallback<GameMessages.HttpResponseJackpotBenefit> onResponse = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestJackpotBenefit();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseJackpotBenefit res) =>
        {
            // Only benefitUsedCnt is written into the existing JackpotInfo, so JackpotInfo must
            // already hold a response, for example from RefreshJackpotInfo.
            JackpotInfo.benefitUsedCnt = res.benefitUsedCnt;
            if (onResponse != null)
                onResponse(res);
        }, onSuccess, onFailure);
    }

    /// <summary>
    /// 我的VIP详情
    /// </summary>
    /// <param name="onSuccess"></param>
    /// <param name="onFailure"></param>
    /// <returns></returns>
    public static GameMessages.GameAsyncCallback GetMyVipInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // The wait indicator is shown before sending and hidden inside the response handler, the
        // same pattern used by the next three Get methods.
        UILobby.Current.ShowWait(false);
        var request = new GameMessages.HttpRequestGetMyVipInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseMyVipInfo res) =>
        {
            UILobby.Current.HideWait();
            MyVipInfo = res;
            // The VIP expiry stored on the public info is the later of the two card expiry times
            // after casting to int; for example monthCard 1000 and weekCard 1500 gives 1500.
            PlayerInfo.publicInfo.vipExpireTime = Mathf.Max((int)res.monthCardExpireTime, (int)res.weekCardExpireTime);
            Invoke(OnMyVipInfoChanged);
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback GetDiamondShootInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        UILobby.Current.ShowWait(false);
        var request = new GameMessages.HttpRequestDiamondShootInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseDiamondShootInfo res) =>
        {
            UILobby.Current.HideWait();
            MyDiamondShootInfo = res;
            Invoke(OnDiamondShootInfoChanged);
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback GetSingleArenaInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        UILobby.Current.ShowWait(false);
        var request = new GameMessages.HttpRequestSingleArenaInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseSingleArenaInfo res) =>
        {
            UILobby.Current.HideWait();
            // Unlike the neighbouring Get calls, no change event is raised here after storing the
            // response.
            MySingleArenaInfo = res;            
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback GetClothStoreInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        UILobby.Current.ShowWait(false);
        var request = new GameMessages.HttpRequestClothGiftStoreInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseClothGiftStoreInfo res) =>
        {
            UILobby.Current.HideWait();
            MyClothStoreInfo = res;
        }, onSuccess, onFailure);
    }


    /// <summary>
    /// Builds the skin store table locally from LocalResources.StoreTable instead of sending a
    /// request; the result is cached in SkinStoreInfo and only built while that field is null, but
    /// onSuccess and OnStoreInfoChanged fire on every call.
    /// </summary>
    public static void InitStoreInfoData(Delegates.VoidCallback onSuccess = null)
    {
        if (SkinStoreInfo == null)
        {
            var skinStoreInfo = new GameMessages.HttpResponseSkinStore();
            var tableItems = LocalResources.StoreTable;
            int idx = 0;
            // The array is sized to the table's Count and filled by the running idx in foreach
            // order, so store entries keep the table's order.
            skinStoreInfo.skins = new GameMessages.SkinStoreItemInfo[tableItems.Count];
            foreach (var item in tableItems)
            {
                var skin = new GameMessages.SkinStoreItemInfo();
                skin.id = item.id;
                skin.skinID = item.skinID;
                skin.costCoin = item.costCoin;
                skin.costDiamond = item.costDiamond;
                skin.expiredTime = item.expiredTime;
                skin.showPriority = item.pos;
                skin.needPiece = item.needPieces;
                skin.canUseAll = item.canUseAll;
                skin.sellStartTimeStamp = item.startTimeStamp;
                skin.sellEndTimeStamp = item.endTimeStamp;
                // obtainType starts at zero and each keyword found as a substring of getType adds
                // its SkinObtainType value; for example a getType containing both "Buy" and
                // "Level" yields Buy + Level, and one containing none stays 0.
                skin.obtainType = 0;
                if (item.getType.IndexOf("Buy") != -1)
                {
                    skin.obtainType += GameMessages.SkinObtainType.Buy;
                }
                if (item.getType.IndexOf("Compose") != -1)
                {
                    skin.obtainType += GameMessages.SkinObtainType.Compose;
                }
                if (item.getType.IndexOf("Level") != -1)
                {
                    skin.obtainType += GameMessages.SkinObtainType.Level;
                }
                if (item.getType.IndexOf("Grade") != -1)
                {
                    skin.obtainType += GameMessages.SkinObtainType.Grade;
                }

                skinStoreInfo.skins[idx] = skin;
                idx++;
            }

            SkinStoreInfo = skinStoreInfo;
        }

        if (onSuccess != null)
            onSuccess();

        Invoke(OnStoreInfoChanged);
    }

    public static void RefreshWardrobeNewObtain(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestGetGarderobeNewObtain();
        // SendNoWait is used here rather than Send, and the method returns nothing, so callers
        // cannot chain on the returned callback.
        GameHttpManager.Inst.SendNoWait(request, response =>
        {
            GarderobeNewObtain = response;
            // For each newly obtained cloth the player does not own, ClothManager.ClearNewCloth is
            // called; a null or empty newCloth array skips this step.
            if (null != GarderobeNewObtain.newCloth && GarderobeNewObtain.newCloth.Length > 0)
            {
                for (int i = 0; i < GarderobeNewObtain.newCloth.Length; i++)
                {

                    if (!ClothManager.IsClothOwned(GarderobeNewObtain.newCloth[i]))
                    {
                        ClothManager.ClearNewCloth(GarderobeNewObtain.newCloth[i]);
                    }
                }
            }
            // The ornament list is copied into a List so entries can be removed, then written back
            // to newOrnaments as an array.
            int nCount = GarderobeNewObtain.newOrnaments.Length;
            List<int> listOrnament = new List<int>();
            listOrnament.AddRange(GarderobeNewObtain.newOrnaments);
            // Iterating backwards keeps RemoveAt from shifting entries that have not been visited
            // yet; for example with [5, 7, 9], removing index 1 leaves index 0 still pointing at
            // 5.
            for (int i = nCount - 1; i >= 0; --i)
            {
                DecorationInfo info = LocalResources.DecorationTable.Find(listOrnament[i]);
                if (null != info)
                {
                    SkinInfo skinInfo = LocalResources.SkinTable.Find(info.SkinID);
                    if (null != skinInfo)
                    {
                        // An ornament is dropped only when its decoration and skin are both found
                        // in the tables and InDownFrame is true for the skin's ResidenceID;
                        // missing table rows keep the entry.
                        if (InDownFrame(skinInfo.ResidenceID))
                        {
                            listOrnament.RemoveAt(i);
                        }
                    }
                }
            }
            GarderobeNewObtain.newOrnaments = listOrnament.ToArray();
            // Listeners are called directly after the null check rather than through Invoke, and
            // only once the filtered arrays have been stored.
            if (null != OnNewSkinAndDressInfoChanged)
            {
                OnNewSkinAndDressInfoChanged();
            }
        }, onSuccess);
    }

    public static void RefreshResidenceAwardStatus(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestResidenceAwardStatus();
        // The response replaces ResidenceAwardStatus before the change listeners run.
        GameHttpManager.Inst.Send(request, response =>
        {
            ResidenceAwardStatus = response;
            if (null != OnResidenceAwardStatusChanged)
            {
                OnResidenceAwardStatusChanged();
            }
        }, onSuccess);
    }

    public static void RefreshNotice(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestNotice();
        GameHttpManager.Inst.Send(request, OnHttpNotice, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshGradeSummary(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestGradeSummary();
        return GameHttpManager.Inst.Send(request, OnHttpGradeSummary, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshGuide(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestGetStorage();
        // Both arrays are projected from GuideTable in the same enumeration order, so position i
        // in the requested fields and in guideIds refer to the same guide row when OnHttpGuide
        // receives them.
        int[] guideIds = LocalResources.GuideTable.Select(info => info.Id).ToArray();
        request.fields = LocalResources.GuideTable.Select(info => info.FlagName).ToArray();

        return GameHttpManager.Inst.Send(request, response =>
        {
            OnHttpGuide(response, guideIds);
        }, onSuccess);
    }

     
    public static GameMessages.GameAsyncCallback LevelUpper(int skinID, int composeType, System.Action<GameMessages.HttpResponseLevelUpper> onResponse, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestLevelUpper();
        request.skinID = skinID;
        request.composeType = composeType;
        return GameHttpManager.Inst.Send(request, response =>
        {
            // onResponse is passed on only from the success callback of RefreshAssetsInfo, so the
            // caller sees the reply after PlayerInfo has been updated with the new assets.
            RefreshAssetsInfo(() => onResponse.Invoke(response));
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback ActivateEvolutionPoint(int evolutionPointID, int skinID, System.Action<GameMessages.HttpResponseEvolutionPoint> onResponse, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestEvolutionPoint();
        request.evolutionID = evolutionPointID;
        request.skinID = skinID;
        return GameHttpManager.Inst.Send(request, response =>
        {
            // Same chaining as LevelUpper: the evolution reply reaches onResponse only after the
            // asset refresh completes.
            RefreshAssetsInfo(() => onResponse.Invoke(response));
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback SendSearchUnion(GameMessages.SearchType type, string name, System.Action<GameMessages.HttpResponseSearchUnion> onResponse, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestSearchUnion();
        request.searchUnion = name;
        request.type = (int)type;
        return GameHttpManager.Inst.Send(request, response =>
        {
            // The search result is handed straight to onResponse without being stored in any
            // static field.
            onResponse.Invoke(response);
        }, onSuccess);
    }

    /// <summary>
    /// Central asset refresh: compares the reply with the current PlayerInfo to choose which
    /// follow-up refreshes and events to trigger, then copies every asset field across.
    /// </summary>
    public static GameMessages.GameAsyncCallback RefreshAssetsInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var request = new GameMessages.HttpRequestAssetsInfo();
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseAssetsInfo response) =>
        {
            // These checks must run before the assignments below, because afterwards PlayerInfo
            // holds the reply and every comparison would be equal; only array lengths are compared
            // at this point.
            bool needRefreshNewSkinAndDressInfo = 
                PlayerInfo.skinsOwned.Length != response.skinsOwned.Length ||
                PlayerInfo.ornaments.Length != response.ornaments.Length ||
                PlayerInfo.pendants.Length != response.pendants.Length ||
                PlayerInfo.wings.Length != response.wings.Length ||
                PlayerInfo.tailPipes.Length != response.tailPipes.Length ||
                PlayerInfo.clothMaterialOwned.Length != response.clothMaterialOwned.Length ||
                PlayerInfo.clothOwned.Length != response.clothOwned.Length;

            // A charm value change is remembered here and reported through OnCharmValueChanged
            // only after the new values are stored.
            bool needRefreshCharmValue = PlayerInfo != null && PlayerInfo.charmValue != response.charmValue;

            // OnPlayerDiamondChanged is invoked here, before PlayerInfo.diamonds is overwritten
            // below.
            if (PlayerInfo.diamonds != response.diamonds)
            {
                Invoke(OnPlayerDiamondChanged);
            }

            // When no count differs, material stacks are compared by position; for example [3, 5]
            // against a reply of [3, 6] sets the flag on the second entry and stops the loop.
            if (PlayerInfo.clothMaterialOwned.Length == response.clothMaterialOwned.Length && !needRefreshNewSkinAndDressInfo)
            {
                for (int i = 0; i < response.clothMaterialOwned.Length; i++)
                {
                    if (PlayerInfo.clothMaterialOwned[i].itemCount != response.clothMaterialOwned[i].itemCount)
                    {
                        needRefreshNewSkinAndDressInfo = true;
                        break;
                    }
                }
            }

            PlayerInfo.diamonds = response.diamonds;
            PlayerInfo.gold = response.gold;
            PlayerInfo.sugarBean = response.sugarBean;
            PlayerInfo.skinsOwned = response.skinsOwned;
            PlayerInfo.skinsOwnedPiece = response.skinsOwnedPiece;
            PlayerInfo.currentSkin = response.currentSkin;
            PlayerInfo.currentCloth = response.currentCloth;
            PlayerInfo.ornaments = response.ornaments;
            PlayerInfo.pendants = response.pendants;
            PlayerInfo.wings = response.wings;
            PlayerInfo.tailPipes = response.tailPipes;
            PlayerInfo.headBoxesOwned = response.headBoxesOwned;
            PlayerInfo.bubbleBoxesOwned = response.bubbleBoxesOwned;
            PlayerInfo.mySpaceAudio = response.mySpaceAudio;
            PlayerInfo.charmValue = response.charmValue;
            PlayerInfo.charmLocalRank = response.charmLocalRank;
            PlayerInfo.charmRank = response.charmRank;
            PlayerInfo.totalReceiveGiftCount = response.totalReceiveGiftCount;
            PlayerInfo.renewTicketOwned = response.renewTicketOwned;
            PlayerInfo.clothOwned = response.clothOwned;
            PlayerInfo.clothMaterialOwned = response.clothMaterialOwned;
            PlayerInfo.isClothOpen = response.isClothOpen;
            // Charm level and rank are also written into the public info under the DressLevel and
            // DressRank parameter types through LocalDataCenter.SetParam.
            LocalDataCenter.SetParam(PlayerInfo.publicInfo, GameMessages.PublicParamType.DressLevel, response.charmLevel);
            LocalDataCenter.SetParam(PlayerInfo.publicInfo, GameMessages.PublicParamType.DressRank, response.charmRank);

            Invoke(OnPlayerInfoChanged);
            Debugger.Log("RefreshAssetsInfo");

            // The wardrobe "new" markers are fetched again only when an owned-item count or a
            // material stack size changed.
            if (needRefreshNewSkinAndDressInfo)
            {
                RefreshWardrobeNewObtain();
            }
            if (needRefreshCharmValue)
            {
                Invoke(OnCharmValueChanged);
            }
        }, onSuccess, onFailure);
    }

    public static void RefreshMatchInfo(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestMatchInfo();
        GameHttpManager.Inst.Send(request, response =>
        {
            // The reply is stored without raising any change event.
            MatchInfo = response;
            Debugger.Log("RefreshMatchInfo");
        }, onSuccess);
    }

    public static void RefreshSpringActivityInfo(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestSpringActivity();
        GameHttpManager.Inst.Send(request, response =>
        {
            // The reply is stored first and then OnSpringActivityInfoChanged is raised, so
            // handlers read the new data.
            SpringActivityInfo = response;
            Invoke(OnSpringActivityInfoChanged);
            Debugger.Log("RefreshSpringActivityInfo");
        }, onSuccess);
    }

    public static void RefreshGradeActivityInfo(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestGradeActivity();
        GameHttpManager.Inst.Send(request, response =>
        {
            // Same store-then-notify order as the spring activity refresh.
            GradeActivityInfo = response;
            Invoke(OnGradeActivityInfoChanged);
            Debugger.Log("RefreshGradeActivityInfo");
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshRewardAddress(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestRewardAddress();
        return GameHttpManager.Inst.Send(request, response =>
        {
            // The returned callback lets callers chain on this request; no event is raised.
            RewardAddress = response;
            Debugger.Log("RefreshRewardAddress");
        }, onSuccess);
    }

    public static void RefreshCarnivalInfo(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestWheelInfo();
        GameHttpManager.Inst.Send(request, response =>
        {
            // The wheel reply is stored as CarnivalInfo before OnCarnivalInfoChanged is invoked.
            CarnivalInfo = response;
            Invoke(OnCarnivalInfoChanged);
            Debugger.Log("RefreshCarnivalInfo");
        }, onSuccess);
    }

    public static void RefreshJackpotWheelInfo(Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestJackpotWheelInfo();
        GameHttpManager.Inst.Send(request, response =>
        {
            // The reply is stored before OnJackpotWheelInfoChanged is invoked.
            JackpotWheelInfo = response;
            Invoke(OnJackpotWheelInfoChanged);
            Debugger.Log("OnJackpotWheelInfoChanged");
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback BuyCoinOrDiamondSkin(int id, int type, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestBuyCoinOrDiamondSkin();
        request.skinID = id;
        request.type = type;

        return GameHttpManager.Inst.Send(request, response =>
        {
            // After a purchase the assets are fetched again to pick up new balances and owned
            // skins; onSuccess is given to the purchase Send, not chained to this refresh.
            RefreshAssetsInfo();
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback BuySkin(int id, int type, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestBuySkin();
        request.id = id;
        request.type = type;

        return GameHttpManager.Inst.Send(request, response =>
        {
            // Same pattern as BuyCoinOrDiamondSkin: the refresh is started from the purchase reply
            // and onSuccess belongs to the purchase request.
            RefreshAssetsInfo();
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RenewPendant(int id, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestRenewPendant();
        // The id is sent in the HangWidgetStoreID field.
        request.HangWidgetStoreID = id;

        return GameHttpManager.Inst.Send(request, response =>
        {
            RefreshAssetsInfo();
        }, onSuccess);
    }
    public static GameMessages.GameAsyncCallback ExchangePiece(int[] skinIds, Delegates.IntCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestExchangePiece();
        request.skinIDList = skinIds;

        // The caller's onSuccess is an IntCallback, so it is not forwarded to Send, which receives
        // null; it is called here with response.num instead.
        return GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseExchangePiece response) =>
        {
            // onSuccess runs right after the refresh is started, not from its completion, unlike
            // LevelUpper, which waits for the refresh callback.
            RefreshAssetsInfo();
            if (onSuccess != null)
                onSuccess(response.num);
        }, null);
    }
    #endregion
}
