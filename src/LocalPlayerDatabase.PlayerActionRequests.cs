/*
 * Sends each player action or data refresh as a typed HTTP request through GameHttpManager.Inst
 * and mirrors the result into LocalPlayerDatabase's shared static cache. Most methods fill a
 * request and pass Send a response handler that writes the reply into state such as PlayerInfo,
 * MailParcel, Settings or the union and gift snapshots. The handler then raises the matching
 * change event so listeners re-read that state, and the caller's onSuccess and onFailure are
 * passed along with it. Cached state changes only inside these handlers. Some calls depend on data
 * loaded earlier: coin deductions read costs from Settings, mail calls read MailParcel, and
 * BuyRandomGoods reads RandomStoreInfo.
 */
using GameMessages;
using System.Collections.Generic;
using UnityEngine;

public static partial class LocalPlayerDatabase
{
	#region Change dress
	/// <summary>
	/// Sets one dress slot (ornament, tail pipe or wing, chosen by type) for a skin. The handler
	/// then updates PlayerInfo.skinRelation to match, editing the skin's existing relation or
	/// adding a new one. Finally it raises OnPlayerInfoChanged.
	/// </summary>
	public static GameAsyncCallback ChangeDress(int skinID, int dressID, LayoutBoxState type, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestChangeDress();
		request.skinID = skinID;
		request.dressID = dressID;
		// The enum goes on the wire as its integer value, so LayoutBoxState values must match what
		// the server expects.
		request.type = (int)type;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				var found = false;
				// The loop does not break, so every relation with this skinID gets the change.
				// Duplicate entries therefore stay in step.
				foreach (var skinRelation in PlayerInfo.skinRelation)
				{
					if (skinRelation.skinID == skinID)
					{
						found = true;
						// For a LayoutBoxState other than these three cases, the matching relation
						// is left as it was.
						switch (type)
						{
							case LayoutBoxState.Ornament:
								skinRelation.ornamentID = dressID;
								break;
							case LayoutBoxState.TailPipe:
								skinRelation.tailPipeID = dressID;
								break;
							case LayoutBoxState.Wing:
								skinRelation.wingsID = dressID;
								break;
						}
					}
				}
				// A dressID of 0 can only overwrite an existing slot and never creates an entry.
				// For example, skin 7 with no relation and dressID 0 adds nothing, while dressID
				// 12 appends a relation for skin 7 with that slot set to 12.
				if (!found && dressID != 0)
				{
					var skinRelation = new SkinRelation { skinID = skinID };
					switch (type)
					{
						case LayoutBoxState.Ornament:
							skinRelation.ornamentID = dressID;
							break;
						case LayoutBoxState.TailPipe:
							skinRelation.tailPipeID = dressID;
							break;
						case LayoutBoxState.Wing:
							skinRelation.wingsID = dressID;
							break;
					}
					// The array is passed by ref so the helper can replace PlayerInfo.skinRelation
					// itself with the grown array.
					ArrayUtility.Add(ref PlayerInfo.skinRelation, skinRelation);
				}
				Invoke(OnPlayerInfoChanged);
			}, onSuccess, onFailure);
	}
	#endregion

	#region Change pendant
	/// <summary>
	/// Passes no response handler and no failure callback. No cached state changes here and no
	/// change event fires; only onSuccess is passed to Send.
	/// </summary>
	public static GameAsyncCallback ChangePendantForUsing(int pendantId, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestChangePendantForUsing();
		request.itemID = pendantId;

		return GameHttpManager.Inst.Send<HttpResponseBase>(request, null, onSuccess, null);
	}

    /// <summary>
    /// Works like ChangeDress but sets pendantID. Every relation for the skin is updated, and a new
    /// relation is created only when none exists and pendantId is not 0.
    /// </summary>
    public static GameAsyncCallback ChangePendant(int skinID, int pendantId, Delegates.VoidCallback onSuccess = null)
    {
        var request = new HttpRequestChangePendant();
        request.skinID = skinID;
        request.pendantID = pendantId;
        return GameHttpManager.Inst.Send<HttpResponseBase>(request,
            delegate(HttpResponseBase response)
            {
                var found = false;
                foreach (var skinRelation in PlayerInfo.skinRelation)
                {
                    if (skinRelation.skinID == skinID)
                    {
                        found = true;
                        skinRelation.pendantID = pendantId;
                    }
                }
                if (!found && pendantId != 0)
                {
                    var skinRelation = new SkinRelation { skinID = skinID };
                    skinRelation.pendantID = pendantId;
                    ArrayUtility.Add(ref PlayerInfo.skinRelation, skinRelation);
                }
                Invoke(OnPlayerInfoChanged);
            }, onSuccess);
    }
	#endregion

	#region Sell
	/// <summary>
	/// Once the sale has a response, the handler removes the first pendant whose pendantID equals
	/// itemID from PlayerInfo.pendants. It then passes itemID to
	/// RemoveNotOwnedPendantFromSkinRelation.
	/// </summary>
	public static GameAsyncCallback SellDropItem(int itemID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestSellDropItem();
		request.itemID = itemID;

		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				for (var i = 0; i < PlayerInfo.pendants.Length; i++)
				{
					var pendantInfo = PlayerInfo.pendants[i];
					if (pendantInfo.pendantID == itemID)
					{
						// The break right after RemoveAt matters because the array has just been
						// replaced and shortened, so the loop index no longer matches it. Only the
						// first matching pendant is removed.
						ArrayUtility.RemoveAt(ref PlayerInfo.pendants, i);
                        RemoveNotOwnedPendantFromSkinRelation(itemID);

                        break;
					}
				}

				// Fires even when no pendant matched, so listeners refresh in both cases.
				Invoke(OnPlayerInfoChanged);
			}, onSuccess);
	}
	#endregion

	#region Change skin
	/// <summary>
	/// The response is handled by the shared OnHttpChangeSkin handler, which receives the typed
	/// HttpResponseChangeSkin.
	/// </summary>
	public static GameAsyncCallback ChangeSkin(int skinID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestChangeSkin();
		request.skinID = skinID;
		return GameHttpManager.Inst.Send<HttpResponseChangeSkin>(request, OnHttpChangeSkin, onSuccess);
	}
	#endregion

	#region Change bubble
	/// <summary>
	/// The handler records the new bubble in PlayerInfo.currentBubbleBox. The success delegate then
	/// raises OnBubbleChanged and shows the change-success tip through UILobby.Current. This method
	/// takes no caller callbacks.
	/// </summary>
	public static GameAsyncCallback ChangeBubble(int bubbleId)
	{
		var request = new HttpRequestChangeBubble();
		request.Id = bubbleId;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request, delegate(HttpResponseBase response)
		{
			PlayerInfo.currentBubbleBox = bubbleId;
		}, delegate()
		{
			OnBubbleChanged();
			UILobby.Current.ShowTips(Localization.ChangeSuccess);
		});
	}
	#endregion

	#region Refresh chat channel
	/// <summary>
	/// The whole response object replaces ChatChannelInfos. OnRefreshChatChannelChanged is raised
	/// from the success delegate rather than from the handler.
	/// </summary>
	public static GameAsyncCallback RefreshChatChannel()
	{
		HttpRequestGetChatChannelInfos request = new HttpRequestGetChatChannelInfos();
		return GameHttpManager.Inst.Send<HttpResponseGetChatChannelInfos>(request, delegate(HttpResponseGetChatChannelInfos response)
		{ 
			LocalPlayerDatabase.ChatChannelInfos = response; 
		}, delegate
		{
			OnRefreshChatChannelChanged();
		});
	}
	#endregion

	#region Submit advice
	/// <summary>
	/// The account name comes from LoginInfo, so LoginInfo must already be set when this is called.
	/// No cached state changes.
	/// </summary>
	public static GameAsyncCallback SubmitAdvice(string advice, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestSubmitAdvice();
		request.advice = advice;
		request.accountName = LocalPlayerDatabase.LoginInfo.accountName;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request, null, onSuccess);
	}
	#endregion

	#region Change description
	/// <summary>
	/// The handler stores the description the caller passed in, not a value read from the response,
	/// and then raises OnPlayerInfoChanged.
	/// </summary>
	public static GameAsyncCallback ChangeDescription(string description, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestChangeDescription();
		request.description = description;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				PlayerInfo.description = description;
				Invoke(OnPlayerInfoChanged);
			}, onSuccess, onFailure);
	}
	#endregion

	#region Change sex and age
	/// <summary>
	/// Sex and age are sent together, and the HttpResponseResetSexAge reply is handled by
	/// OnHttpChangeSexAndAge.
	/// </summary>
	public static GameAsyncCallback ChangeSexAndAge(int sex, int age, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestResetSexAge();
		request.age = age;
		request.sex = sex;
		return GameHttpManager.Inst.Send<HttpResponseResetSexAge>(request, OnHttpChangeSexAndAge, onSuccess, onFailure);
	}
	#endregion

	#region Change account name and password
	/// <summary>
	/// The HttpResponseResetAccountName reply is handled by OnHttpChangeAccountName.
	/// </summary>
	public static GameAsyncCallback ChangeAccountName(string newAccountName, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestResetAccountName();
		request.newAccountName = newAccountName;
		return GameHttpManager.Inst.Send<HttpResponseResetAccountName>(request, OnHttpChangeAccountName, onSuccess, onFailure);
	}

	/// <summary>
	/// The new password goes through MathUtility.SHA1Encode and only the encoded result is put on
	/// the request. The phone number and auth code travel alongside it, and the reply is handled by
	/// OnHttpChangePassword.
	/// </summary>
	public static GameAsyncCallback ChangePassword(string newPwd, string phone, string phoneAuthCode, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new PlatformRequestResetPassword();
		request.newPassword = MathUtility.SHA1Encode(newPwd);
		request.phone = phone;
		request.phoneAuthCode = phoneAuthCode;
		return GameHttpManager.Inst.Send<PlatformResponseResetPassword>(request, OnHttpChangePassword, onSuccess, onFailure);
	}
	#endregion

	#region Follow / Cancel
	/// <summary>
	/// On success, OnHttpFollow receives the friend entry from the response together with the
	/// followed role ID.
	/// </summary>
	public static GameAsyncCallback Follow(uint id, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestFollow();
		request.followRoleID = id;
		return GameHttpManager.Inst.Send<HttpResponseFollow>(request, 
			delegate(HttpResponseFollow response)
			{
				OnHttpFollow(response.friend, id);
			}, onSuccess);
	}

	/// <summary>
	/// The cancel response carries nothing used here; OnHttpCancelFollow works from the role ID
	/// alone.
	/// </summary>
	public static GameAsyncCallback CancelFollow(uint id, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestCancelFollow();
		request.followRoleID = id;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				OnHttpCancelFollow(id);
			}, onSuccess);
	}
	#endregion

	#region Send flower
	/// <summary>
	/// count is the number of flowers and isFree selects the free send. Only paid sends deduct
	/// coins locally, and that happens in the handler, after the request has been answered.
	/// </summary>
	public static GameAsyncCallback SendFlower(uint id, bool isFree, Delegates.VoidCallback onSuccess = null, int count = 1)
	{
		var request = new HttpRequestSendFlower();
		request.receiverRoleID = id;
		// The flag is sent as a byte, 1 for a free send and 0 for a paid one.
		request.free = (byte)(isFree ? 1 : 0);
		request.count = count;

		return GameHttpManager.Inst.Send<HttpResponseBase>(request, 
			delegate(HttpResponseBase response)
			{
				if (!isFree)
				{
					// Each paid flower costs flowerCostCoin; for count 3 with a cost of 10 the local
					// balance drops by 30.
					ChangeLocalCurrency(-Settings.flowerCostCoin * count);
				}

				Debugger.Log("SendFlower:" + id);
			}, onSuccess);
	}
	#endregion
    
    #region Send custom words
    /// <summary>
    /// Deducts Settings.wordsCostCoin exactly once per call. The cost is read when the response
    /// arrives, so it uses whatever Settings holds at that moment.
    /// </summary>
    public static GameAsyncCallback SendCustomWords(Delegates.VoidCallback onSuccess = null)
    {
        var request = new HttpRequestSendCustomWords();

        return GameHttpManager.Inst.Send<HttpResponseWitnessList>(request,
            delegate(HttpResponseWitnessList response)
            {
                ChangeLocalCurrency(-Settings.wordsCostCoin);

                if(Debugger.IsNormalLevel)
                Debugger.Log("SendCustomWords cost:" + Settings.wordsCostCoin);
            }, onSuccess);
    }
    #endregion

	#region Send voice chat
	/// <summary>
	/// Each voice-chat request deducts Settings.voiceChatCostCoin once from the local balance after
	/// the response.
	/// </summary>
	public static GameAsyncCallback SendVoiceChat(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestVoiceChat();
		return GameHttpManager.Inst.Send<HttpResponseBase>(request, 
			delegate(HttpResponseBase response)
			{
				ChangeLocalCurrency(-Settings.voiceChatCostCoin);
			}, onSuccess);
	}
	#endregion

    #region Set Guide
    /// <summary>
    /// Marks a guide as done by storing "1" in the server-side storage field named by that guide's
    /// FlagName. The local GuideValues entry is then set and OnGuideInfoChanged is raised.
    /// </summary>
    public static GameAsyncCallback SetGuide(int guideID, Delegates.VoidCallback onSuccess = null)
	{
		Debug.LogFormat("SetGuide {0}", guideID);
		var request = new HttpRequestSetStorage();
		// The guideID must exist in LocalResources.GuideTable, because the field name is read
		// straight from the entry Get returns.
		request.field = LocalResources.GuideTable.Get(guideID).FlagName;
		request.value = "1";
		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				GuideValues[guideID] = true;
				Invoke(OnGuideInfoChanged);
			}, onSuccess);
	}
	#endregion

	#region Share Info
	/// <summary>
	/// The HttpResponseShareInfo reply is handled by OnHttpShareInfo.
	/// </summary>
	public static GameAsyncCallback RefreshShareInfo(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestShareInfo();
		return GameHttpManager.Inst.Send<HttpResponseShareInfo>(request, OnHttpShareInfo, onSuccess);
	}
	#endregion

	#region Store Key

	/// <summary>
	/// Scans GoodsTable in order and returns the Id of the first entry whose AppStoreKey equals
	/// key. It returns 0 when nothing matches.
	/// </summary>
	public static int GetTheGoodsInfoAppStoreKey(string key)
	{
		foreach(var info in LocalResources.GoodsTable){
			if(info.AppStoreKey==key)
			{
				return info.Id;
			}
		}
		return 0;
	}

	/// <summary>
	/// Same scan as the App Store lookup, but matched on GpStoreKey. The first match wins, and 0 is
	/// returned when nothing matches.
	/// </summary>
	public static int GetTheGoodsInfoGooglePlayStoreKey(string key)
	{
		foreach(var info in LocalResources.GoodsTable){
			if(info.GpStoreKey==key)
			{
				return info.Id;
			}
		}
		return 0;
	}

	#endregion

    #region Recharge

    /// <summary>
    /// Asks for the status of one module and reports it through callbacks instead of a returned
    /// handle. A status above 0 counts as success and is passed to onSuccess; anything else calls
    /// onFailure.
    /// </summary>
    public static void QueryRechargeRecordsNoWait(ModuleType moduleType, Delegates.IntCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var module = (int)moduleType;
        // Captured by both delegates: the response handler writes it and the completion delegate
        // reads it. If the module is never found it stays 0, which leads to onFailure.
        int status = 0;

		var request = new HttpRequestModuleStatus { module = new int[] { module } };
		GameHttpManager.Inst.SendNoWait<HttpResponseModuleStatus>(request, 
			delegate(HttpResponseModuleStatus response)
			{
				// module and status are parallel arrays matched by index. For example, module [3,
				// 5] and status [0, 2], queried for module 5, give status 2 and onSuccess(2).
				for (var i = 0; i < response.module.Length; i++)
				{
					if (response.module[i] == module)
					{
						status = response.status[i];
						break;
					}
				}
			},
            delegate()
            {
                if (status > 0)
				{
                    // A positive status for a VIP or diamond recharge moves firstChargeStatus from
                    // 0 to 1. Any other value of firstChargeStatus is left alone.
                    if ((moduleType == ModuleType.RECHARGE_VIP 
                        || moduleType == ModuleType.RECHARGE_DIAMOND)
                        && PlayerInfo.firstChargeStatus == 0)
                    {
                        PlayerInfo.firstChargeStatus = 1;
                    }
                    if (null != onSuccess)
                        onSuccess.Invoke(status);
                    Invoke(OnRechargeRecordChanged);
                }
                else
                {
                    if (null != onFailure)
                        onFailure.Invoke();
                }
            });
    }

    #endregion

    #region RefreshRelationCount

    /// <summary>
    /// Returns nothing. The reply is handled by OnHttpFollowList, which also receives onSuccess.
    /// </summary>
    public static void RefreshFollowList(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestFollowList();
		GameHttpManager.Inst.Send<HttpResponseFollowList>(request, OnHttpFollowList, onSuccess);
	}
	/// <summary>
	/// Copies the six follow, fan, friend and flower counters from the response into PlayerInfo.
	/// </summary>
	public static GameAsyncCallback RefreshRelationCount(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestRelationCount();
		return GameHttpManager.Inst.Send<HttpResponseRelationCount>(request,
			delegate(HttpResponseRelationCount response)
			{
				PlayerInfo.followNum = response.followNum;
				PlayerInfo.fansNum = response.fansNum;
				PlayerInfo.friendNum = response.friendNum;
				PlayerInfo.flowerSenderNum = response.flowerSenderNum;
				PlayerInfo.flowerTotalNum = response.flowerTotalNum;
				PlayerInfo.flowerSenderWeekNum = response.flowerSenderWeekNum;
				Invoke(OnPlayerInfoChanged);
				// onSuccess is invoked here inside the handler, right after OnPlayerInfoChanged,
				// instead of being passed to Send.
				Invoke(onSuccess);
				Debugger.Log("RefreshRelationCount");
			});
	}
    
    #endregion

    #region RefreshWitnessList

    public static GameAsyncCallback RefreshWitnessList(Delegates.VoidCallback onSuccess = null)
    {
        var request = new HttpRequestWitnessList();
        return GameHttpManager.Inst.Send<HttpResponseWitnessList>(request,
        delegate(HttpResponseWitnessList response)
        {
            WitnessList = response;
            Invoke(OnWitnessListChanged);
            Debugger.Log("RefreshWitnessList");
        }, onSuccess);
    }

    #endregion

    #region RefreshPlayerUnionInfo

    /// <summary>
    /// Loads either the player's own union or another union. The reply goes to PlayerUnionInfo or
    /// to OtherPlayerUnionInfo, and OnPlayerUnionInfoChanged is raised in both cases.
    /// </summary>
    public static GameAsyncCallback RefreshPlayerUnionInfo(int unionID = 0, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestPlayerUnionInfo();
		// Asking for the player's own union is treated as asking with 0. For example, with
		// curUnionID 42, a call with 42 takes the own-union branch, while a call with 17 fetches
		// union 17 into OtherPlayerUnionInfo.
		if (unionID == PlayerInfo.curUnionID)
			unionID = 0;
		if (unionID != 0)
		{
			request.requestUnionID = unionID;
			return GameHttpManager.Inst.Send<HttpResponsePlayerUnionInfo>(request,
				delegate(HttpResponsePlayerUnionInfo response)
				{
					OtherPlayerUnionInfo = response;
					Invoke(OnPlayerUnionInfoChanged);
					Debugger.Log("RefreshOtherPlayerUnionInfo");
				}, onSuccess);
		}
		else
		{
			// requestUnionID is left unset on this path. Along with PlayerUnionInfo, the handler
			// also copies the union's grade into PlayerInfo and stores the player's job in
			// MyUnionJob.
			return GameHttpManager.Inst.Send<HttpResponsePlayerUnionInfo>(request,
				delegate(HttpResponsePlayerUnionInfo response)
				{
					PlayerUnionInfo = response;
					PlayerInfo.curUnionGrade = response.unionPublicinfo.grade;
					MyUnionJob = response.curUnionJob;
					Invoke(OnPlayerUnionInfoChanged);
					Debugger.Log("RefreshPlayerUnionInfo");
				}, onSuccess);
		}
	}
    
    #endregion

    #region RefreshUnionRecommendList

    /// <summary>
    /// showNeedReview is passed to the server unchanged. The whole list replaces UnionItemList, and
    /// then OnUnionRecommendItemListChanged is raised.
    /// </summary>
    public static GameAsyncCallback RefreshUnionRecommendList(int showNeedReview, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestUnionItemList();
		request.showNeedReview = showNeedReview;
		return GameHttpManager.Inst.Send<HttpResponseUnionItemList>(request, 
			delegate(HttpResponseUnionItemList response)
			{
				UnionItemList = response;
				Invoke(OnUnionRecommendItemListChanged);
				Debugger.Log("RefreshUnionItemList");
			}, onSuccess);
	}
    
    #endregion

	#region RefreshUnionPieceDonateList
	/// <summary>
	/// Replaces UnionDonatePieceList with the response and raises OnUnionPieceDonateListChanged.
	/// </summary>
	public static GameAsyncCallback RefreshUnionPieceDonateList(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestUnionPieceDonateList();
		return GameHttpManager.Inst.Send<HttpResponseUnionPieceDonateList>(request,
			delegate(HttpResponseUnionPieceDonateList response)
			{
				UnionDonatePieceList = response;
				Invoke(OnUnionPieceDonateListChanged);
				Debugger.Log("RefreshUnionPieceDonateList");
			}, onSuccess);
	}
	#endregion

    #region RefreshUnionReviewList

    /// <summary>
    /// Replaces UnionReviewList with the response and raises OnUnionReviewListChanged.
    /// </summary>
    public static GameAsyncCallback RefreshUnionReviewList(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestUnionReviewList();
		return GameHttpManager.Inst.Send<HttpResponseUnionReviewList>(request, 
			delegate(HttpResponseUnionReviewList response)
			{
				UnionReviewList = response;
				Invoke(OnUnionReviewListChanged);
				Debugger.Log("RefreshUnionReviewList");
			}, onSuccess);
	}
    
    #endregion

    #region RefreshUnionNewsList

    /// <summary>
    /// startIndex is passed to the server for paging. The response replaces UnionNewsList outright
    /// and is not appended to it.
    /// </summary>
    public static GameAsyncCallback RefreshUnionNewsList(int startIndex, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestUnionNews();
		request.startIndex = startIndex;
		return GameHttpManager.Inst.Send<HttpResponseUnionNews>(request, 
			delegate(HttpResponseUnionNews response)
			{
				UnionNewsList = response;
				Invoke(OnUnionNewsListChanged);
				Debugger.Log("RefreshUnionNewsList");
			}, onSuccess);
	}
    
    #endregion

    #region RefreshWishingTreeNewsList

    /// <summary>
    /// Only stores the response in WishingTreeNewsList and raises no change event, so callers read
    /// it from onSuccess.
    /// </summary>
    public static GameAsyncCallback RefreshWishingTreeNewsList(Delegates.VoidCallback onSuccess = null)
    {
        var request = new HttpRequestWishingTreeNews();
        return GameHttpManager.Inst.Send<HttpResponseWishingTreeNews>(request,
            delegate(HttpResponseWishingTreeNews response)
            {
                WishingTreeNewsList = response;
                Debugger.Log("RefreshUnionNewsList");
            }, onSuccess);
    }
    #endregion

    #region RefreshSpaceGiftNewsLists

    /// <summary>
    /// start and end give the range requested for requestRoleID's gift news. The response replaces
    /// MySpaceGiftNews and no event is raised.
    /// </summary>
    public static GameAsyncCallback RefreshSpaceGiftNewsLists(int start, int end, uint requestRoleID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestGiftNews();
		request.requestRoleID = requestRoleID;
		request.start = start;
		request.end = end;

		return GameHttpManager.Inst.Send<HttpResponseGiftNews>(request,
			delegate(HttpResponseGiftNews response)
			{
				MySpaceGiftNews = response;
			}, onSuccess);
	}
    #endregion

    #region RefreshGiftHistoryList

    /// <summary>
    /// The request names the role, the gift and a start/end range. The response replaces
    /// GiftHisList and no event is raised.
    /// </summary>
    public static GameAsyncCallback RefreshGiftHistoryList(int start, int end, uint roleID, int giftID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestMyGiftHistoryList();
		request.requestRoleID = roleID;
		request.giftID = giftID;
		request.start = start;
		request.end = end;
		return GameHttpManager.Inst.Send<HttpResponseMyGiftHistoryList>(request, 
			delegate(HttpResponseMyGiftHistoryList response)
			{
				GiftHisList = response;
			}, onSuccess);
	}
    #endregion

    #region RefreshMyOwnedGifts

    /// <summary>
    /// Replaces MyOwnedGifts with the response and raises OnMyOwnedGiftsChanged. onFailure is
    /// passed along to Send.
    /// </summary>
    public static GameAsyncCallback RefreshMyOwnedGifts(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestMyOwnedGifts();
		return GameHttpManager.Inst.Send<HttpResponseMyOwnedGifts>(request,
			delegate(HttpResponseMyOwnedGifts response)
			{
				MyOwnedGifts = response;
				Invoke(OnMyOwnedGiftsChanged);
				Debugger.Log("RefreshMyOwnedGifts");
			}, onSuccess, onFailure);
	}
	#endregion

	#region RefreshMyGiftValueInfo
	/// <summary>
	/// MyGiftValueInfo is always overwritten with the response, whichever role was asked for.
	/// </summary>
	public static GameAsyncCallback RefreshMyGiftValueInfo(uint roleID, int type, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestGiftValue();
		request.requestRoleID = roleID;
		request.type = type;
		return GameHttpManager.Inst.Send<HttpResponseGiftValue>(request, 
			delegate(HttpResponseGiftValue response)
			{
				MyGiftValueInfo = response;
				// MyGiftScore is updated only when the requested role is the logged-in player.
				if (roleID == LoginInfo.roleID)
				{
					MyGiftScore = response.myGiftScore;
				}
				Debugger.Log("RefreshMyGiftsInfo");
			}, onSuccess);
	}
	#endregion

	#region RefreshSettings
	/// <summary>
	/// Replaces Settings as a whole. The coin costs deducted by the flower, custom-words and
	/// voice-chat handlers are read from it.
	/// </summary>
	public static GameAsyncCallback RefreshSettings(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
	{
		var request = new HttpRequestSettings();
		return GameHttpManager.Inst.Send<HttpResponseSettings>(request,
			delegate(HttpResponseSettings response)
			{
				Settings = response;
				Debugger.Log("RefreshSettings");
			}, onSuccess, onFailure);
	}
	#endregion

	#region RefreshMail

	/// <summary>
	/// Requests mail incrementally by sending the highest ID and last time already known for the
	/// system and private parcels. The reply is handled by OnHttpMailParcel.
	/// </summary>
	public static void RefreshMailParcel(Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestMailParcel();
		// With no parcel cached yet, all four values are sent as 0.
		if (null == MailParcel)
		{
			request.sMaxID = 0;
			request.sLastTime = 0;
			request.pMaxID = 0;
			request.pLastTime = 0;
		}
		else
		{
			request.sMaxID = MailParcel.systemParcel.maxID;
			request.sLastTime = MailParcel.systemParcel.lastTime;
			request.pMaxID = MailParcel.privateParcel.maxID;
			request.pLastTime = MailParcel.privateParcel.lastTime;
		}
		GameHttpManager.Inst.Send<HttpResponseMailParcel>(request, OnHttpMailParcel, onSuccess);
	}

	/// <summary>
	/// typeID 0 means the system parcel and 1 the private parcel. The handler finds the mail by the
	/// response's typeID and mailID, not by the arguments, and MailParcel must already be loaded.
	/// </summary>
	public static GameAsyncCallback RequestMailContent(uint mailID, int typeID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestMailContent();
		request.mailID = mailID;
		request.typeID = typeID;
		return GameHttpManager.Inst.Send<HttpResponseMailContent>(request,
			delegate(HttpResponseMailContent response)
			{
				Debugger.Log("RequestMailContent");
				MailInfo mi = null;
				if (0 == response.typeID)
				{
					mi = MailParcel.systemParcel.Find(response.mailID);
				}
				if (1 == response.typeID)
				{
					mi = MailParcel.privateParcel.Find(response.mailID);
				}
				// Any other typeID, or a mail not in the cache, leaves mi null and only logs the
				// ID.
				if (null != mi)
				{
					// The cached MailInfo takes the status, content and url from the response
					// before OnMailOpened is raised.
					mi.status = response.status;
					mi.content = response.content;
					mi.url = response.url;
					if (null != OnMailOpened)
						OnMailOpened();
				}
				else
				{
					Debugger.Log("can't find the mail Id : " + response.mailID);
				}
			}, onSuccess);
	}
	
	/// <summary>
	/// Sends the new status and then applies it to the cached mail, found by the mailID and typeID
	/// arguments. As in RequestMailContent, 0 means system and 1 means private.
	/// </summary>
	public static GameAsyncCallback ChangeMailStatus(MailStatus status, uint mailID, int typeID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestChangeMailStatus();
		request.mailID = mailID;
		request.typeID = typeID;
		request.status = (int)status;
		return GameHttpManager.Inst.Send<HttpResponseBase>(request,
			delegate(HttpResponseBase response)
			{
				MailInfo mi = null;

				if (0 == typeID)
				{
					mi = MailParcel.systemParcel.Find(mailID);
				}
				if (1 == typeID)
				{
					mi = MailParcel.privateParcel.Find(mailID);
				}
				if (null != mi)
				{
					// ReadClaimed updates the cached status in place. Deleted removes the mail
					// from its parcel and then raises OnMailDeleted with the ID and type.
					switch (status)
					{
						case MailStatus.ReadClaimed: 
						{
							mi.status = status;
						} break;
						case MailStatus.Deleted:
						{
							if (0 == typeID)
							{
								MailParcel.systemParcel.Remove(mailID);
							}
							if (1 == typeID)
							{
								MailParcel.privateParcel.Remove(mailID);
							}

							if (null != OnMailDeleted)
								OnMailDeleted(mailID, typeID);
                        
                        } break;
						// For any other status the server is told, but the local cache is left
						// unchanged.
						default: break;
					}
				}
				else
				{
					Debugger.Log("can't find the mail Id : " + mailID);
				}
			}, onSuccess);
	}
	#endregion

	/// <summary>
	/// Changes no local balance. The count from the response is handed to OnSugarBeanRecharged
	/// listeners.
	/// </summary>
	public static GameAsyncCallback RechargeSugarBean(int goodsID, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestRechargeSugarBean();
		request.goodsID = goodsID;
		return GameHttpManager.Inst.Send<HttpResponseRechargeSugarBean>(request,
			delegate(HttpResponseRechargeSugarBean response)
			{
				if (null != OnSugarBeanRecharged)
					OnSugarBeanRecharged(response.count);
			}, onSuccess);
	}

	#region Random Store

	/// <summary>
	/// Returns nothing. It shares OnHttpRandomStoreInfo with RefreshRandomStore, and only the
	/// request type differs between them.
	/// </summary>
	public static void RequestRandomStore(Delegates.VoidCallback onSuccess = null)
	{
		Debugger.Log("HttpRequestRandomStore");
		GameHttpManager.Inst.Send<HttpResponseRandomStore>(new HttpRequestRandomStore(), OnHttpRandomStoreInfo, onSuccess);
	}
	
	/// <summary>
	/// Sends the refresh request and handles the reply with the same OnHttpRandomStoreInfo handler.
	/// </summary>
	public static GameAsyncCallback RefreshRandomStore(Delegates.VoidCallback onSuccess = null)
	{
		Debugger.Log("RefreshRandomStore");
		return GameHttpManager.Inst.Send<HttpResponseRandomStore>(new HttpRequestRefreshRandomStore(), OnHttpRandomStoreInfo, onSuccess);
	}

	/// <summary>
	/// Buys the goods at slot pos, so RandomStoreInfo must already be loaded and pos must be a
	/// valid index into its items.
	/// </summary>
	public static GameAsyncCallback BuyRandomGoods(int pos, int id, Delegates.VoidCallback onSuccess = null)
	{
		var request = new HttpRequestBuyRandomGoods();
		// Sends the refreshTime of the store the player is looking at together with the slot and
		// goods ID.
		request.refreshTime = RandomStoreInfo.refreshTime;
		request.pos = pos;
		request.id = id;
		return GameHttpManager.Inst.Send<HttpResponseBuyRandomGoods>(request,
			delegate(HttpResponseBuyRandomGoods response)
			{
				RandomGoodsBoughtInfo = response;
				// The slot is marked sold only if it still holds the bought goods ID. If the slot
				// now holds a different ID, sold is left as it was.
				if (LocalPlayerDatabase.RandomStoreInfo.items[pos].id == response.id)
					LocalPlayerDatabase.RandomStoreInfo.items[pos].sold = true;
				if (null != OnRandomGoodsBought)
					OnRandomGoodsBought(pos, response.item);
			}, onSuccess);
	}
	#endregion
}
