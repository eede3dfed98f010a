/*
 * Sends HTTP requests for lobby activities, note boards, mess info, unions and store purchases
 * through GameHttpManager.Inst, keeps the typed responses in this class's static fields, and
 * raises the matching change event so open views can redraw. Send takes a response handler plus
 * the caller's onSuccess, and sometimes onFailure, and hands back a GameAsyncCallback. Many
 * requests call ShowWait(false) before sending and HideWait() inside the response handler.
 * Fire-and-forget reports go through SendNoWait. The static handlers near the end apply login,
 * player, store and account results to shared state, and they work alongside local helpers for
 * skin expiry, saved accounts, follows, guides and match hours.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public static partial class LocalPlayerDatabase
{
    #region refresh
    /// <summary>
    /// Replaces LuckyToyInfo with the whole server response, then tells OnLuckyToyInfoChanged
    /// subscribers; the null check stops a call with no subscribers from throwing.
    /// </summary>
    public static GameMessages.GameAsyncCallback RefreshLuckyToyInfo(Delegates.VoidCallback onSuccess = null)
    {
        Debugger.Log("RefreshLuckyToyInfo");

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseLuckyToyInfo>(new GameMessages.HttpRequestLuckyToyInfo(),
            delegate (GameMessages.HttpResponseLuckyToyInfo response)
            {
                LuckyToyInfo = response;

                if (OnLuckyToyInfoChanged != null)
                {
                    OnLuckyToyInfoChanged();
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback PlayLuckToy(int luckyToyID, GameMessages.DrawType type, System.Action<GameMessages.HttpResponsePlayLuckyToy> OnLuckyToyAward = null, Delegates.VoidCallback onSuccess = null)
    {
        GameMessages.HttpRequestPlayLuckyToy request = new GameMessages.HttpRequestPlayLuckyToy();
        request.luckyToyID = luckyToyID;
        // The enum goes over the wire as its int value.
        request.drawType = (int)type;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponsePlayLuckyToy>(request,
            delegate (GameMessages.HttpResponsePlayLuckyToy response)
            {
                // Writes the requested enum back onto the response, so the award callback always
                // sees the draw type that was asked for, whatever the server sent.
                response.drawType = type;
                // An empty items array is logged as an error and the award callback is skipped;
                // neither branch changes any stored field.
                if (response.items.Length > 0)
                {
                    if (OnLuckyToyAward != null)
                    {
                        OnLuckyToyAward(response);
                    }
                }
                else
                {
                    Debugger.LogError("没有收到物品");
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshGoldTreeInfo(Delegates.VoidCallback onSuccess = null)
    {
        // Puts up the lobby wait indicator. The HideWait() in the response handler takes it down
        // again.
        UILobby.Current.ShowWait(false);
        Debugger.Log("RefreshGoldTreeInfo");
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseGoldTreeActivityInfos>(new GameMessages.HttpRequestGoldTreeActivityInfos(),
            delegate (GameMessages.HttpResponseGoldTreeActivityInfos response)
            {
                UILobby.Current.HideWait();

                // Overwrites any earlier GoldTreeInfo rather than merging, then raises
                // OnGoldTreeInfoChanged.
                GoldTreeInfo = response;

                if (OnGoldTreeInfoChanged != null)
                {
                    OnGoldTreeInfoChanged();
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RockGoldTree(int count, System.Action<GameMessages.HttpResponseRockGoldTree> OnRockGoldTreeAward = null, Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        GameMessages.HttpRequestRockGoldTree request = new GameMessages.HttpRequestRockGoldTree();
        // The count is sent as given; no range check happens here.
        request.count = count;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseRockGoldTree>(request,
            delegate (GameMessages.HttpResponseRockGoldTree response)
            {
                UILobby.Current.HideWait();

                // Same rule as PlayLuckToy: awards reach the callback only when at least one item
                // came back.
                if (response.items.Length > 0)
                {
                    if (OnRockGoldTreeAward != null)
                    {
                        OnRockGoldTreeAward(response);
                    }
                }
                else
                {
                    Debugger.LogError("没有收到物品");
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback ShootDiamond(System.Action<GameMessages.HttpResponseDiamondShootAward> OnDiamondShootAward = null, Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        // The request carries no fields. The response is passed straight to the callback and is
        // not stored.
        GameMessages.HttpRequestDiamondShootAward request = new GameMessages.HttpRequestDiamondShootAward();
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseDiamondShootAward>(request,
            delegate (GameMessages.HttpResponseDiamondShootAward response)
            {
                UILobby.Current.HideWait();

                if (OnDiamondShootAward != null)
                {
                    OnDiamondShootAward(response);
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshTimeLimitedTaskInfo(int moduleID, Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        GameMessages.HttpRequestTimeLimitedTaskActivityInfos request = new GameMessages.HttpRequestTimeLimitedTaskActivityInfos();
        // The module ID is copied onto the request unchanged, and the stored result replaces the
        // previous one whatever module was asked for before.
        request.moduleID = moduleID;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseTimeLimitedTaskActivityInfos>(request,
    delegate (GameMessages.HttpResponseTimeLimitedTaskActivityInfos response)
    {
        UILobby.Current.HideWait();

        // Field name kept as spelled; listeners read it after OnTimeLimitedTaskChanged fires.
        TimeLimitedTaskActitvityInfos = response;

        if (OnTimeLimitedTaskChanged != null)
        {
            OnTimeLimitedTaskChanged();
        }
    }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshTimeLimitedTaskTextMessage(Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        GameMessages.HttpRequestTimeLimitedTaskActivityTextMessage request = new GameMessages.HttpRequestTimeLimitedTaskActivityTextMessage();
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseTimeLimitedTaskActivityTextMessage>(request,
    delegate (GameMessages.HttpResponseTimeLimitedTaskActivityTextMessage response)
    {
        UILobby.Current.HideWait();

        // Raises no change event, so callers read MyTimeLimitedTaskActivityTextMessage from their
        // onSuccess callback.
        MyTimeLimitedTaskActivityTextMessage = response;
    }, onSuccess);

    }

    public static GameMessages.GameAsyncCallback RefreshExchangeTaskInfo(int moduleID, Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        Debugger.Log("RefreshExchangeTaskInfo");

        GameMessages.HttpRequestExchangeTaskActivityInfos request = new GameMessages.HttpRequestExchangeTaskActivityInfos();
        // Same shape as the time-limited refresh: the module ID goes out as given and the stored
        // response is replaced whole.
        request.moduleID = moduleID;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseExchangeTaskActivityInfos>(request,
            delegate (GameMessages.HttpResponseExchangeTaskActivityInfos response)
            {
                UILobby.Current.HideWait();

                ExchangeTaskActivityInfos = response;

                if (OnExchangeTaskChanged != null)
                {
                    OnExchangeTaskChanged();
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshExchangeTaskTextMessage(Delegates.VoidCallback onSuccess = null)
    {
        UILobby.Current.ShowWait(false);
        var request = new GameMessages.HttpRequestExchangeTaskActivityTextMessage();
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseExchangeTaskActivityTextMessage>(request,
    delegate (GameMessages.HttpResponseExchangeTaskActivityTextMessage response)
    {
        UILobby.Current.HideWait();

        // Like the time-limited text refresh, this stores the result without raising an event.
        MyExchangeTaskActivityTextMessage = response;

    }, onSuccess);
    }

    //获取留言板信息
    public static GameMessages.GameAsyncCallback RefreshNoteBoard(uint masterID, System.Action<GameMessages.HttpResponseNoteBoard> OnNoteBoard = null, Delegates.VoidCallback onSuccess = null)
    {
        // Shows no wait indicator and stores nothing; the board data reaches the caller only
        // through OnNoteBoard.
        var request = new GameMessages.HttpRequestNoteBoard();
        request.masterID = masterID;

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseNoteBoard>(request,
            delegate (GameMessages.HttpResponseNoteBoard response)
            {
                if (OnNoteBoard != null)
                {
                    OnNoteBoard(response);
                }
            }, onSuccess);
    }

    //获取更多留言
    public static GameMessages.GameAsyncCallback RequestMoreNotes(uint masterID, int msgNum, int lastMsgID, System.Action<GameMessages.HttpResponseMoreNotes> OnMoreNotes = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        GameMessages.HttpRequestMoreNotes request = new GameMessages.HttpRequestMoreNotes();
        request.masterID = masterID;
        request.msgNum = msgNum;
        // masterID, msgNum and lastMsgID are forwarded unchanged; the server response decides
        // which notes come back.
        request.lastMsgID = lastMsgID;

        // The guard skips building the format string when the normal debug level is off.
        if (Debugger.IsNormalLevel)
            Debugger.Log(string.Format("HttpRequestMoreNotes masterID:{0} msgNum:{1} lastMsgID:{2}",
                masterID,
                msgNum,
                lastMsgID));

        // Unlike RefreshNoteBoard, this forwards onFailure so the caller can react when a request
        // fails.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseMoreNotes>(request,
            delegate (GameMessages.HttpResponseMoreNotes response)
            {
                if (OnMoreNotes != null)
                {
                    OnMoreNotes(response);
                }
            },
            onSuccess, onFailure);
    }

    //请求留言
    public static GameMessages.GameAsyncCallback WriteNote(uint masterID, int refMsgID, uint refRoleID, string content, System.Action<GameMessages.HttpResponseWriteNote> OnWriteNote = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        GameMessages.HttpRequestWriteNote request = new GameMessages.HttpRequestWriteNote();
        request.masterID = masterID;
        request.refMsgID = refMsgID;
        request.refRoleID = refRoleID;
        // The content is sent as given; no length or empty check happens here.
        request.content = content;

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseWriteNote>(request,
            delegate (GameMessages.HttpResponseWriteNote response)
            {
                if (OnWriteNote != null)
                {
                    OnWriteNote(response);
                }
            },
            onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback DeleteNote(uint masterID, int msgID, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestDeleteNote();
        request.masterID = masterID;
        request.msgID = msgID;
        // A null handler with the base response type means the caller learns of success only
        // through onSuccess; no local note list is changed.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBase>(request, null, onSuccess);
    }

    public static GameMessages.GameAsyncCallback MarkNote(uint masterID, int msgID, GameMessages.MessageMarkType type, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestMarkNote();
        request.masterID = masterID;
        request.msgID = msgID;
        // The mark type is sent as the int value of the enum.
        request.type = (int)type;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBase>(request, null, onSuccess);
    }

    /// <summary>
    /// 请求留言的回复
    /// </summary>
    public static GameMessages.GameAsyncCallback RequestReplyNotes(int lastMsgID, int msgNum, System.Action<GameMessages.HttpResponseReplyNotes> OnReplyNotes = null, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        // This request is not keyed by masterID, unlike RequestMoreNotes.
        GameMessages.HttpRequestReplyNotes request = new GameMessages.HttpRequestReplyNotes();
        request.lastMsgID = lastMsgID;
        request.msgNum = msgNum;

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseReplyNotes>(request,
            delegate (GameMessages.HttpResponseReplyNotes response)
            {
                if (OnReplyNotes != null)
                {
                    OnReplyNotes(response);
                }
            },
            onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshBoxActivityInfo(Delegates.VoidCallback onSuccess = null)
    {
        Debugger.Log("RefreshBoxActivityInfo");

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBoxActivity>(new GameMessages.HttpRequestBoxActivity(),
            delegate (GameMessages.HttpResponseBoxActivity response)
            {
                // Replaces BoxActivityInfo whole before raising OnBoxActivityInfoChanged.
                BoxActivityInfo = response;

                if (OnBoxActivityInfoChanged != null)
                {
                    OnBoxActivityInfoChanged();
                }
            }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RefreshMessInfo(int isGameOver = 0, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        GameMessages.HttpRequestMessInfo request = new GameMessages.HttpRequestMessInfo();
        // The isGameOver flag is an int that defaults to 0 and is forwarded unchanged.
        request.isGameOver = isGameOver;
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseMessInfo>(request,
            delegate (GameMessages.HttpResponseMessInfo res)
            {
                MessInfo = res;

                Invoke(OnMessInfoChanged);
            }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshSkillMessInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        GameMessages.HttpRequestSkillMessInfo request = new GameMessages.HttpRequestSkillMessInfo();
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseSkillMessInfo>(request,
            delegate (GameMessages.HttpResponseSkillMessInfo res)
            {
                SkillMessInfo = res;

                // Raises the same OnMessInfoChanged as RefreshMessInfo, so one subscriber covers
                // both, but it cannot tell whether MessInfo or SkillMessInfo changed.
                Invoke(OnMessInfoChanged);
            }, onSuccess, onFailure);
    }


    public static GameMessages.GameAsyncCallback RefreshHangWidgetGiftsInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        Debug.Log("RefreshHangWidgetGiftsInfo");

        var req = new GameMessages.HttpRequestHangWidgetGifts();
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseHangWidgetGifts>(req, (res) =>
        {
            // The stored gift info is replaced whole before OnHangWidgetGiftsInfoChanged is
            // invoked.
            HangWidgetGiftsInfo = res;
            Invoke(OnHangWidgetGiftsInfoChanged);
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RefreshGloryRoadInfo(Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        Debug.Log("RefreshGloryRoadInfo");

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseGloryRoadInfo>(new GameMessages.HttpRequestGloryRoadInfo(), (res) =>
        {
            GloryRoadInfo = res;
            // The field is passed by ref so OnHttpGloryRoadInfo can replace or clear the stored
            // value itself.
            OnHttpGloryRoadInfo(ref GloryRoadInfo);
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback RequestGradeReward(int grade, System.Action<GameMessages.HttpResponseGradeReward> onResponse, Delegates.VoidCallback onSuccess = null)
    {
        // onResponse is called without a null check, so callers must supply it; the grade goes out
        // as receiveGrade.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseGradeReward>(new GameMessages.HttpRequestGradeReward() { receiveGrade = grade }, (res) =>
        {
            onResponse(res);
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RequestBoxPositionUnlock(int boxPosition, System.Action<GameMessages.HttpResponseBoxUnlockPosition> onResponse, Delegates.VoidCallback onSuccess = null)
    {

        var req = new GameMessages.HttpRequestBoxUnlockPosition();
        req.boxPosition = boxPosition;

        // As with RequestGradeReward, onResponse must not be null here.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBoxUnlockPosition>(req, (res) =>
        {
            onResponse(res);
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback RequestChangeUnionIcon(string Icon, Delegates.VoidCallback onSuccess = null)
    {
        var req = new GameMessages.HttpRequestChangeUnionIcon();
        req.unionIcon = Icon;

        // The handler is empty, so no local union icon is updated; callers act in onSuccess.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseChangeUnionIcon>(req, (res) =>
        {
        }, onSuccess);
    }

    public static GameMessages.GameAsyncCallback SendJoinUnion(int unionID, Delegates.VoidCallback onSuccess = null, Delegates.VoidCallback onFailure = null)
    {
        var req = new GameMessages.HttpRequestJionUnion();
        req.unionID = unionID;
        // The response handler only logs; no union membership state changes here.
        return GameHttpManager.Inst.Send<GameMessages.HttpResponseJionUnion>(req, res =>
        {
            Debugger.Log("Join Union Success");
        }, onSuccess, onFailure);
    }

    public static GameMessages.GameAsyncCallback BuyCommonGoods(int id, int type, Delegates.VoidCallback onSuccess = null)
    {
        var request = new GameMessages.HttpRequestBuyCommonGoods();
        request.type = type;
        request.id = id;

        return GameHttpManager.Inst.Send<GameMessages.HttpResponseBuyCommonGoods>(request, (res) =>
        {
            // The closure captures the request's id, so subscribers get the bought goods' id
            // together with res.info.
            if (OnCommonGoodsBought != null)
                OnCommonGoodsBought.Invoke(id, res.info);
        }, onSuccess);
    }

    #endregion

    #region pre charm
    public static void SaveMyPreCharmValue(int value)
    {
        // The value is stored locally under MY_PRE_CHARM_KEY.
        SetPrefValue(MY_PRE_CHARM_KEY, value);
    }

    public static int GetMyPreCharmValue()
    {
        // Returns 0 when nothing has been saved yet.
        return GetPrefValueInt(MY_PRE_CHARM_KEY, 0);
    }
    #endregion


    public static void HeartBeat(Delegates.ObjectCallback<GameMessages.HttpResponseHeartbeat> onResponse = null, Delegates.VoidCallback onComplete = null)
    {
        GameMessages.HttpRequestHeartbeat request = new GameMessages.HttpRequestHeartbeat();
        // LoginTime is set in OnHttpLogin from the server clock, so a heartbeat sent before login
        // carries whatever LoginTime holds then.
        request.startTime = LoginTime;
        request.nowTime = UtcTimeStamp.Now;
        // Goes through SendNoWait instead of Send, and returns nothing to the caller.
        GameHttpManager.Inst.SendNoWait(request, onResponse, onComplete);
    }

    public static void UploadClientAndDeviceInfo()
    {
        GameMessages.HttpRequestUploadClientAndDeviceInfo request = new GameMessages.HttpRequestUploadClientAndDeviceInfo();
        // Joins four SystemInfo values with underscores and puts an M after the memory size, e.g.
        // "ModelA_Android OS 10_4096M_ARM64".
        request.deviceInfo = SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem + "_" + SystemInfo.systemMemorySize + "M_" + SystemInfo.processorType;
        GameHttpManager.Inst.SendNoWait<GameMessages.HttpResponseBase>(request, null, null);
    }

    public static void ReportClickEvent(string param1 = "", string param2 = "")
    {
        // If no second parameter is given, the app version is sent in its place.
        ReportEvent(GameMessages.Event.CLICK_COUNT, param1, (string.IsNullOrEmpty(param2)) ? Application.version : param2);
    }

    public static void ReportEvent(GameMessages.Event e, string param1 = "", string param2 = "")
    {
        GameMessages.HttpRequestReportEvent request = new GameMessages.HttpRequestReportEvent();
        request.eventID = (int)e;
        request.param1 = param1;
        request.param2 = param2;
        // The result is ignored: no handler and no completion callback.
        GameHttpManager.Inst.SendNoWait<GameMessages.HttpResponseBase>(request, null, null);

        // Logs after sending, and only at the normal debug level.
        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("ReportEvent eventID = " + e.ToString() + " , param1 = " + param1 + " , param2 = " + param2);
        }
    }

    /// <summary>
    /// Returns the shared tempList. It is cleared on every call, so a caller that keeps the list
    /// sees it change on the next call.
    /// </summary>
    public static List<int> ValidateLocalOwnedSkin()
    {
        tempList.Clear();
        bool isChanged = false;
        int i = 0;
        while (i < PlayerInfo.skinsOwned.Length)
        {
            // Lists skins with 0 to 86399 left; negative values are neither listed nor removed.
            if (PlayerInfo.skinsOwned[i].expiredTimeLeft < 86400 && PlayerInfo.skinsOwned[i].expiredTimeLeft >= 0)
            {
                tempList.Add(PlayerInfo.skinsOwned[i].skinID);
            }
            // A skin with exactly 0 left is listed above and then removed from skinsOwned.
            if (PlayerInfo.skinsOwned[i].expiredTimeLeft == 0) //到期
            {
                isChanged = true;
                ArrayUtility.RemoveAt(ref PlayerInfo.skinsOwned, i);
            }
            else
            {
                // The index moves on only when nothing was removed, because RemoveAt shifts the
                // next skin into slot i. Example: times [0, 500, 90000] give a listed and removed,
                // then b listed at i=0, c skipped, so the result is [a, b].
                ++i;
            }
        }
        // OnPlayerInfoChanged fires only when at least one skin was removed.
        if (isChanged)
        {
            Invoke(OnPlayerInfoChanged);
        }

        return tempList;
    }
    #region historyAccount
    //根据accountName删除历史账号
    public static void DeleteHistoryAccount(string accountName)
    {
        // Removes only the first entry with that name, then saves even when nothing matched.
        for (int i = 0; i < HistoryAccounts.Count; i++)
        {
            if (HistoryAccounts[i].accountName == accountName)
            {
                HistoryAccounts.RemoveAt(i);
                break;
            }
        }
        SaveHistoryAccounts();
    }

    public static void SaveHistoryAccounts()
    {
        // Only the first Official-platform entry is written; any later Official entries stay in
        // memory but are not saved.
        bool isMasterAccountSaved = false;
        var sb = new System.Text.StringBuilder(256);
        foreach (var item in HistoryAccounts)
        {
            if (item.pfID == GameMessages.PlatformID.Official)
            {
                if (isMasterAccountSaved)
                {
                    continue;
                }
                isMasterAccountSaved = true;
            }
            // Each account becomes one line of name, loginKey and platform enum name, separated by
            // tabs, e.g. "bob\tkey\tOfficial\n".
            sb.AppendFormat("{0}\t{1}\t{2}\n", item.accountName, item.loginKey, item.pfID.ToString());
        }
        PlayerPrefs.SetString("HistoryAccounts", sb.ToString());
        // Save writes the prefs to disk at once instead of waiting for the app to quit.
        PlayerPrefs.Save();
        Invoke(OnHistoryAccountsChanged);
    }

    /// <summary>
    /// Returns the first account with a matching name, or null if none matches.
    /// </summary>
    public static HistoryAccount FindHistoryAccount(string accountName)
    {
        for (int i = 0; i < HistoryAccounts.Count; i++)
        {
            if (HistoryAccounts[i].accountName == accountName)
            {
                return HistoryAccounts[i];
            }
        }

        return null;
    }
    #endregion

    #region follows
    public static bool IsInFollowList(uint id)
    {
        // With no follow data loaded, every ID counts as not followed.
        if (Follows == null)
        {
            return false;
        }
        for (int i = 0; i < Follows.followIDs.Length; i++)
        {
            if (Follows.followIDs[i] == id)
                return true;
        }
        return false;
    }

    public static bool IsInFriendList(uint id)
    {
        // Same rule as IsInFollowList, but checks friendIDs.
        if (Follows == null)
        {
            return false;
        }
        for (int i = 0; i < Follows.friendIDs.Length; i++)
        {
            if (Follows.friendIDs[i] == id)
                return true;
        }
        return false;
    }
    #endregion

    #region guide


    /// <summary>
    /// 检查某id是否完成指导完成。
    /// 若没有此id的值，默认为已完成（已完成的指导不用记录，避免记录文件过大）
    /// </summary>
    public static bool IsGuideComplete(int guideId)
    {
        // Only stored IDs can report false. A missing ID counts as complete, as the summary says.
        if (GuideValues.ContainsKey(guideId))
        {
            return GuideValues[guideId];
        }
        return true;
    }
    #endregion

    public static bool CheckMatchDateTime()
    {
        // With no match data, the player is told the match is not open.
        if (MatchInfo == null)
        {
            UILobby.Current.ShowTips(string.Format(Localization.MatchNotOpen));
            return false;
        }

        int time = UtcTimeStamp.Now;
        // preStartDate, finalDate, openHour and closeHour are all compared as full timestamps
        // against the current time.
        GameMessages.HttpResponseMatchInfo info = MatchInfo;
        // Example with preStartDate 100, openHour 200, closeHour 300 and finalDate 500: time 50 is
        // too early, 150 is too early in the hour, 250 passes, 350 is too late and 600 has ended.
        if (info.preStartDate > time)
        {
            UILobby.Current.ShowTips(string.Format(Localization.MatchDateTooEarly, UtcTimeStamp.GetDate(info.preStartDate, -18000), UtcTimeStamp.GetDate(info.openHour, -18000)));
            return false;
        }
        else if (info.finalDate > time)
        {
            if (time < info.openHour)
            {
                UILobby.Current.ShowTips(string.Format(Localization.MatchHourTooEarly, UtcTimeStamp.GetDate(info.openHour, -18000)));
                return false;
            }
            else if (time > info.closeHour)
            {
                UILobby.Current.ShowTips(string.Format(Localization.MatchHourTooLate));
                return false;
            }
        }
        else
        {
            UILobby.Current.ShowTips(string.Format(Localization.MatchEnd));
            return false;
        }
        return true;
    }
    #region msg callback
    // 这些过程执行后会收到游戏的消息，服务器消息一般将数据分为两部分：
    // 账号信息/LoginInfo  角色信息/PlayerInfo
    static void OnPlatformLogin(GameMessages.PlatformResponseLogin msg)
    {
        // The platform is always set to Official here, whatever platform the response came from.
        LoginPlatformID = GameMessages.PlatformID.Official;
        PlatformLoginInfo = msg;

        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("OnPlatformLogin:openID=" + PlatformLoginInfo.openID);
        }
    }

    static void OnHttpLogin(GameMessages.HttpResponseLogin msg, string openID)
    {
        // Clears earlier session state first, so nothing from a previous account survives the new
        // login.
        Clear();
        // Takes the server's clock before LoginTime is read, so LoginTime and later heartbeats use
        // server time.
        UtcTimeStamp.Now = msg.serverTimeStamp;
        LoginInfo = msg;
        LoginTime = UtcTimeStamp.Now;
        // The guide and player info refreshes are started only after LoginInfo has been stored.
        RefreshGuide();
        RefreshPlayerInfo();
        Invoke(OnLoginInfoChanged);

        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("OnHttpLogin:roleID=" + LoginInfo.roleID);
        }
    }

    static void OnHttpPlayerInfo(GameMessages.HttpResponsePlayerInfo msg)
    {
        // Grade checks are skipped for the first PlayerInfo, when there is nothing to compare
        // with.
        if (PlayerInfo != null && msg.publicInfo.grade != PlayerInfo.publicInfo.grade)
        {
            GradeMappingInfo gradeMappingInfo;
            GradeInfo oldGradeInfo = LocalResources.GetGradeInfo(PlayerInfo.publicInfo.grade, out gradeMappingInfo);
            GradeInfo currGradeInfo = LocalResources.GetGradeInfo(msg.publicInfo.grade, out gradeMappingInfo);
            // When the grade maps to a different GradeInfo, the cached glory road data is dropped
            // so it is fetched again; the gradeMappingInfo output is not used.
            if (currGradeInfo.Id != oldGradeInfo.Id)
            {
                GloryRoadInfo = null;
            }
            //升级时清除用户等级礼包数据
            if (msg.publicInfo.grade > PlayerInfo.publicInfo.grade)
            {
                GradeActivityInfo = null;
            }
        }
        // The new player info replaces the old object whole.
        PlayerInfo = msg;
        Invoke(OnPlayerInfoChanged);

        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("OnHttpPlayerInfo:accountName=" + msg.publicInfo.name);
        }
    }

    static void OnHttpGoodsStatus(GameMessages.HttpResponseRefreshGoodsStatus msg)
    {
        DiamondGoodsStatus = msg.goodsStatus;
        Invoke(OnDiamondStoreStatusRefreshed);
    }

    static void OnHttpSkinStore(GameMessages.HttpResponseSkinStore msg)
    {
        // The count is taken before the loop, so skins added during this call are not matched
        // again; two new items with the same id are therefore both added.
        int storeCount = SkinStoreInfo.skins.Length;
        foreach (var newItem in msg.skins)
        {
            bool isNewItem = true;
            for (int i = 0; i < storeCount; i++)
            {
                GameMessages.SkinStoreItemInfo oldItem = SkinStoreInfo.skins[i];
                if (oldItem.id == newItem.id)
                {
                    isNewItem = false;
                    // A known id is replaced in place. Example: store [1, 2] plus message [2, 3]
                    // gives [1, 2', 3]. Old items are never removed.
                    SkinStoreInfo.skins[i] = newItem;
                    break;
                }
            }
            if (isNewItem)
                ArrayUtility.Add(ref SkinStoreInfo.skins, newItem);
        }
        Invoke(OnStoreInfoChanged);

        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("OnHttpSkinStore:" + msg.skins.Length);
        }
    }

    static void OnHttpShareInfo(GameMessages.HttpResponseShareInfo msg)
    {
        Debugger.Log("OnHttpShareInfo");
        ShareInfo = msg;
        // The share response also overwrites the player's diamond count, so PlayerInfo must
        // already be set.
        PlayerInfo.diamonds = msg.newDiamonds;
        Invoke(OnShareInfoChanged);
    }

    static void OnHttpChangeSkin(GameMessages.HttpResponseChangeSkin msg)
    {
        // Applies the server's chosen skin through the local skin change path.
        ChangeLocalUsingSkin(msg.skinID);

        if (Debugger.IsNormalLevel)
        {
            Debugger.Log("OnHttpChangeSkin:" + msg.skinID);
        }
    }

    static void OnHttpNotice(GameMessages.HttpResponseNotice msg)
    {
        // Stores the notice whole before raising OnNoticeChanged.
        NoticeInfo = msg;
        Debugger.Log("OnHttpNotice");
        Invoke(OnNoticeChanged);
    }

    //等级奉献汇总
    static void OnHttpGradeSummary(GameMessages.HttpResponseGradeSummary msg)
    {
        GradeSummaryInfo = msg;
        //初始化
        if (GetPrefValueInt(LAST_RECEIVE_GRADE_SUMMARY_TIME_KEY, 0) == 0)
        {
            int saveTime = UtcTimeStamp.Now;
            //若前一月有数据，则将key置成前一月时间戳
            if (msg.isValid != 0)
            {
                // A valid previous month moves the saved time back one month from now.
                saveTime = UtcTimeStamp.GetTimestamp(UtcTimeStamp.NowDateTime.AddMonths(-1), -18000);
            }

            SetPrefValue(LAST_RECEIVE_GRADE_SUMMARY_TIME_KEY, saveTime);

        }
        Debugger.Log("OnHttpGradeSummary");
    }

    static void OnHttpGuide(GameMessages.HttpResponseGetStorage msg, int[] guideIds)
    {
        // guideIds and msg.values are matched by index, so values must have at least as many
        // entries as guideIds; a non-empty value marks that guide as done.
        for (int i = 0; i < guideIds.Length; i++)
        {
            string v = msg.values[i];
            GuideValues[guideIds[i]] = !string.IsNullOrEmpty(v);
        }
        Invoke(OnGuideInfoChanged);
        Debugger.Log("OnHttpGuide");
    }

    static void OnHttpChangeSexAndAge(GameMessages.HttpResponseResetSexAge msg)
    {
        // Only sex and age change; the rest of the player info stays as it was.
        PlayerInfo.publicInfo.sex = msg.sex;
        PlayerInfo.publicInfo.age = msg.age;
        Invoke(OnPlayerInfoChanged);
        Debugger.Log("OnHttpResetSexAndAge");
    }

    public static void OnGetChangeAccountNameInfo(Delegates.VoidCallback onSuccess = null)
    {
        GameMessages.HttpRequestGetChangeAccountNameInfo request = new GameMessages.HttpRequestGetChangeAccountNameInfo();
        // Sends a request, stores the reply in ChangeAccountNameInfo, and raises no event.
        GameHttpManager.Inst.Send(request, (GameMessages.HttpResponseChangeAccountNameInfo response) =>
        {
            ChangeAccountNameInfo = response;
        }, onSuccess, null);
    }

    static void OnHttpChangeAccountName(GameMessages.HttpResponseResetAccountName msg)
    {
        // The old name is removed from the saved accounts before the rename, so it does not linger
        // there.
        DeleteHistoryAccount(LoginInfo.accountName);

        // A null new name becomes an empty string, which is then written to LoginInfo and
        // PlayerInfo.
        string newAccountName = msg.newAccountName == null ? string.Empty : msg.newAccountName;

        LoginInfo.accountName = newAccountName;
        PlayerInfo.publicInfo.name = newAccountName;
        // The saved history gets the new name only when a platform login exists to supply the
        // login key.
        if (PlatformLoginInfo != null)
        {
            PlatformLoginInfo.accountName = newAccountName;
            UpdateHistoryAccounts(newAccountName, PlatformLoginInfo.loginKey, LoginPlatformID);
        }
        Invoke(OnLoginInfoChanged);
        Invoke(OnPlayerInfoChanged);
        Debugger.Log("OnHttpChangeAccountName");
    }

    static void OnHttpChangePassword(GameMessages.PlatformResponseResetPassword msg)
    {
        // Saves the new login key under the account name as an Official-platform entry.
        UpdateHistoryAccounts(msg.accountName, msg.loginKey, GameMessages.PlatformID.Official);
        Debugger.Log("OnHttpChangePassword");
    }

    static void OnHttpFollow(bool friend, uint id)
    {
        // Following an ID already in the list does nothing, so a friend flag sent later for a
        // followed ID does not add it to friendIDs.
        if (!IsInFollowList(id))
        {
            ArrayUtility.Add(ref Follows.followIDs, id);
            if (friend)
                ArrayUtility.Add(ref Follows.friendIDs, id);
            // The counts are recomputed from the array lengths rather than incremented, so they
            // always match the lists.
            PlayerInfo.followNum = Follows.followIDs.Length;
            PlayerInfo.friendNum = Follows.friendIDs.Length;
            Invoke(OnPlayerInfoChanged);
            Invoke(OnFollowListChanged);

            if (Debugger.IsNormalLevel)
            {
                Debugger.Log(string.Format("OnHttpFollow:{0}, friend={1}", id, friend));
            }
        }
    }
    #endregion
}
