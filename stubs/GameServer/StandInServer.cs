// Stand-in for the game's server (not rebuilt): answers the client's GameMessages requests over HTTP on
// 127.0.0.1, keeps one record per player made at login, stores what requests change where later responses
// read it back, and serves the update config (and bundle) that the loading screen downloads. What only a
// server makes (random store, mails, draws' awards, settings, box list) comes from PlayerData.json. No game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using GameMessages;
using UnityEngine;

namespace GameServer
{
    public class StandInServer
    {
        /// <summary>Error codes of the answers (ErrorInfo rows of the client).</summary>
        public const int ErrorUnknownRequest = 1;
        public const int ErrorNotLoggedIn = 2;

        // The update config: release or develop environment, a server URL that overrides the client's, a bundle.
        public bool IsRelease;
        public string OverrideServer = "";
        public byte[] BundleBytes;
        /// <summary>Request type names answered with ErrorUnknownRequest, so that a host or test can make a call fail.</summary>
        public readonly HashSet<string> Refused = new HashSet<string>();

        class Player
        {
            public HttpResponseLogin Login;
            public HttpResponsePlayerInfo Info;
            public Dictionary<string, string> Storage = new Dictionary<string, string>();
            public List<uint> Follows = new List<uint>();
            // The server-made answers, by response type name, copied from PlayerData.json at login.
            public Dictionary<string, HttpResponseBase> Data;
        }

        readonly Dictionary<uint, Player> m_Players = new Dictionary<uint, Player>();
        readonly Dictionary<string, uint> m_RoleByOpenID = new Dictionary<string, uint>();
        readonly Dictionary<string, string> m_PlatformAccounts = new Dictionary<string, string>();
        uint m_NextRoleID = 10001;
        readonly Dictionary<string, Type> m_RequestTypes;
        HttpListener m_Listener;

        public StandInServer()
        {
            // Every request type of GameMessages, found by its HttpRequest<TResponse> base, under its name.
            m_RequestTypes = typeof(HttpResponseBase).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && HttpMessageTypes.ResponseTypeOf(t) != null)
                .ToDictionary(t => t.Name);
        }

        /// <summary>A loopback port that is free now.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start(int port)
        {
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
        }

        /// <summary>Forgets every player, the update config and the refused requests.</summary>
        public void Reset()
        {
            lock (m_Players)
            {
                m_Players.Clear();
                m_RoleByOpenID.Clear();
                m_PlatformAccounts.Clear();
            }
            IsRelease = false;
            OverrideServer = "";
            BundleBytes = null;
            Refused.Clear();
        }

        // One request at a time, in the order they come.
        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("GameServer: " + e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            if (context.Request.HttpMethod == "GET" && path == "update/config")
            {
                string config = JsonUtility.ToJson(new AssetBundleUpdater.UpdateConfig
                {
                    isRelease = IsRelease,
                    overrideServer = OverrideServer ?? "",
                    bundleURL = BundleBytes != null ? "bundle" : "", // relative to this config's URL
                    bundleSize = BundleBytes != null ? BundleBytes.Length : 0
                });
                Write(context, Encoding.UTF8.GetBytes(config), "application/json");
                return;
            }
            if (context.Request.HttpMethod == "GET" && path == "update/bundle" && BundleBytes != null)
            {
                Write(context, BundleBytes, "application/octet-stream");
                return;
            }

            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            uint roleID;
            uint.TryParse(context.Request.Headers["X-Role-ID"], out roleID);

            HttpResponseBase response;
            Type requestType;
            if (context.Request.HttpMethod != "POST" || !m_RequestTypes.TryGetValue(path, out requestType) || Refused.Contains(path))
            {
                response = new HttpResponseBase { errorCode = ErrorUnknownRequest };
            }
            else
            {
                // Unreadable JSON, or a request the handler can't take (a field it needs is missing), is refused.
                try
                {
                    object request = JsonUtility.FromJson(body, requestType);
                    lock (m_Players)
                        response = Handle(request, roleID);
                }
                catch (Exception)
                {
                    response = new HttpResponseBase { errorCode = ErrorUnknownRequest };
                }
                WellFormed(response);
            }
            Write(context, Encoding.UTF8.GetBytes(JsonUtility.ToJson(response)), "application/json");
        }

        static void Write(HttpListenerContext context, byte[] data, string contentType)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        #region Requests
        HttpResponseBase Handle(object request, uint roleID)
        {
            Type responseType = HttpMessageTypes.ResponseTypeOf(request.GetType());
            // Sign-in: no player needed.
            switch (request)
            {
                case HttpRequestLogin r:
                    return Login(r);
                case PlatformRequestAutoLogin r:
                    return PlatformLogin(r.accountName);
                case PlatformRequestPasswordLogin r:
                    return PlatformLogin(r.accountName);
                case PlatformRequestPhoneLogin r:
                    return PlatformLogin(r.phone);
                case PlatformRequestBind r:
                    m_PlatformAccounts[r.phone ?? ""] = r.openID;
                    return PlatformLogin(r.phone);
                case PlatformRequestResetPassword r:
                    return CopyFields(PlatformLogin(r.phone), new PlatformResponseResetPassword());
                case PlatformRequestPhoneAuthCode _:
                    return (HttpResponseBase)Activator.CreateInstance(responseType);
            }

            Player player;
            if (!m_Players.TryGetValue(roleID, out player))
                return new HttpResponseBase { errorCode = ErrorNotLoggedIn };

            switch (request)
            {
                case HttpRequestPlayerInfo _:
                    player.Info.followNum = player.Follows.Count;
                    player.Info.friendNum = Friends(player).Length;
                    return player.Info;
                case HttpRequestSetStorage r:
                    player.Storage[r.field] = r.value;
                    break;
                case HttpRequestGetStorage r:
                    return new HttpResponseGetStorage
                    {
                        values = (r.fields ?? new string[0]).Select(f => player.Storage.TryGetValue(f, out string v) ? v : "").ToArray()
                    };
                case HttpRequestChangeDescription r:
                    player.Info.description = r.description;
                    break;
                case HttpRequestResetSexAge r:
                    player.Info.publicInfo.sex = r.sex;
                    player.Info.publicInfo.age = r.age;
                    return new HttpResponseResetSexAge { sex = r.sex, age = r.age };
                case HttpRequestResetAccountName r:
                    player.Login.accountName = r.newAccountName;
                    player.Info.publicInfo.name = r.newAccountName;
                    return new HttpResponseResetAccountName { newAccountName = r.newAccountName };
                case HttpRequestChangeSkin r:
                    player.Info.currentSkin = player.Info.skinsOwned.FirstOrDefault(s => s.skinID == r.skinID) ?? new GameMessages.SkinInfo { skinID = r.skinID };
                    return new HttpResponseChangeSkin { skinID = r.skinID };
                case HttpRequestAssetsInfo _:
                    return CopyFields(player.Info, new HttpResponseAssetsInfo());
                case HttpRequestChangeDress r:
                    SkinRelation dress = Relation(player, r.skinID);
                    if (r.type == (int)LayoutBoxState.Ornament)
                        dress.ornamentID = r.dressID;
                    else if (r.type == (int)LayoutBoxState.TailPipe)
                        dress.tailPipeID = r.dressID;
                    else if (r.type == (int)LayoutBoxState.Wing)
                        dress.wingsID = r.dressID;
                    break;
                case HttpRequestChangePendant r:
                    Relation(player, r.skinID).pendantID = r.pendantID;
                    break;
                case HttpRequestChangeBubble r:
                    player.Info.currentBubbleBox = r.Id;
                    break;
                case HttpRequestFollow r:
                    if (!player.Follows.Contains(r.followRoleID))
                        player.Follows.Add(r.followRoleID);
                    Player other;
                    return new HttpResponseFollow { friend = m_Players.TryGetValue(r.followRoleID, out other) && other.Follows.Contains(player.Login.roleID) };
                case HttpRequestCancelFollow r:
                    player.Follows.Remove(r.followRoleID);
                    break;
                case HttpRequestRelationCount _:
                    return new HttpResponseRelationCount { followNum = player.Follows.Count, friendNum = Friends(player).Length, flowerTotalNum = player.Info.flowerTotalNum };
                case HttpRequestFollowList _:
                    return new HttpResponseFollowList { followIDs = player.Follows.ToArray(), friendIDs = Friends(player) };
                case HttpRequestSendFlower r:
                    Player receiver;
                    if (m_Players.TryGetValue(r.receiverRoleID, out receiver))
                        receiver.Info.flowerTotalNum += r.count;
                    break;
                case HttpRequestJionUnion r:
                    player.Info.curUnionID = r.unionID;
                    break;
                case HttpRequestBuyRandomGoods r:
                    RandomStoreItemInfo good = Data<HttpResponseRandomStore>(player).items[r.pos];
                    good.sold = true;
                    return new HttpResponseBuyRandomGoods { id = good.id };
                case HttpRequestMailContent r:
                    MailInfo mail = Parcel(player, r.typeID).Find(r.mailID) ?? new MailInfo();
                    return new HttpResponseMailContent { mailID = r.mailID, typeID = r.typeID, status = mail.status, content = mail.content, url = mail.url };
                case HttpRequestChangeMailStatus r:
                    MailParcelInfo parcel = Parcel(player, r.typeID);
                    MailInfo changed = parcel.Find(r.mailID);
                    if (r.status == (int)MailStatus.Deleted)
                        parcel.Remove(r.mailID);
                    else if (changed != null)
                        changed.status = (MailStatus)r.status;
                    break;
                case HttpRequestReceiveResidenceAward r:
                    HttpResponseResidenceAwardStatus awards = Data<HttpResponseResidenceAwardStatus>(player);
                    if (!awards.receiveID.Contains(r.receiveID))
                        awards.receiveID = awards.receiveID.Append(r.receiveID).ToArray();
                    return awards;
            }
            // What the server made for this player, else an empty answer.
            HttpResponseBase kept;
            if (player.Data.TryGetValue(responseType.Name, out kept))
                return kept;
            return (HttpResponseBase)Activator.CreateInstance(responseType);
        }

        // The player's server-made answer of this type (made empty when it has none), well-formed.
        static T Data<T>(Player player) where T : HttpResponseBase, new()
        {
            HttpResponseBase kept;
            if (!player.Data.TryGetValue(typeof(T).Name, out kept))
                player.Data[typeof(T).Name] = kept = new T();
            WellFormed(kept);
            return (T)kept;
        }

        // The parcel of a mail type as the client reads it: 0 system, 1 private; no mail is of another type.
        static MailParcelInfo Parcel(Player player, int typeID)
        {
            HttpResponseMailParcel mails = Data<HttpResponseMailParcel>(player);
            return typeID == 0 ? mails.systemParcel : typeID == 1 ? mails.privateParcel : new MailParcelInfo();
        }

        // A new player's server-made answers: PlayerData.json beside the program, keyed by response type name.
        static Dictionary<string, HttpResponseBase> NewPlayerData()
        {
            var data = new Dictionary<string, HttpResponseBase>();
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerData.json"));
            foreach (JsonProperty entry in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                Type type = typeof(HttpResponseBase).Assembly.GetType("GameMessages." + entry.Name, true);
                data[entry.Name] = (HttpResponseBase)JsonUtility.FromJson(entry.Value.GetRawText(), type);
            }
            return data;
        }

        // The skin's relation (what it is dressed in), added when it has none.
        static SkinRelation Relation(Player player, int skinID)
        {
            SkinRelation relation = player.Info.skinRelation.FirstOrDefault(x => x.skinID == skinID);
            if (relation == null)
            {
                relation = new SkinRelation { skinID = skinID };
                player.Info.skinRelation = player.Info.skinRelation.Append(relation).ToArray();
            }
            return relation;
        }

        // Copies the fields that the answer shares (by name and type) with the record.
        static T CopyFields<T>(object from, T to)
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                FieldInfo source = from.GetType().GetField(field.Name);
                if (source != null && source.FieldType == field.FieldType)
                    field.SetValue(to, source.GetValue(from));
            }
            return to;
        }

        // The followed players who follow back.
        uint[] Friends(Player player)
        {
            Player other;
            return player.Follows.Where(id => m_Players.TryGetValue(id, out other) && other.Follows.Contains(player.Login.roleID)).ToArray();
        }

        // The player of this openID (of the Facebook user for a Facebook login), made at its first login.
        HttpResponseBase Login(HttpRequestLogin request)
        {
            string openID = request.pfID == (int)GameMessages.PlatformID.FaceBook ? "fb:" + request.fbID : request.openID ?? "";
            uint roleID;
            if (!m_RoleByOpenID.TryGetValue(openID, out roleID))
            {
                Player created = new Player { Data = NewPlayerData() };
                roleID = m_NextRoleID++;
                m_RoleByOpenID[openID] = roleID;
                created.Login = new HttpResponseLogin { roleID = roleID, accountName = "Player" + roleID };
                created.Info = new HttpResponsePlayerInfo();
                WellFormed(created.Info);
                created.Info.publicInfo.name = created.Login.accountName;
                m_Players[roleID] = created;
            }
            Player player = m_Players[roleID];
            player.Login.serverTimeStamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return player.Login;
        }

        // The platform account stand-in: an account name (or phone) signs in as the openID bound to it, else one made from it.
        HttpResponseBase PlatformLogin(string accountName)
        {
            accountName = accountName ?? "";
            string openID;
            if (!m_PlatformAccounts.TryGetValue(accountName, out openID))
                openID = "pf_" + accountName;
            return new PlatformResponseLogin { accountName = accountName, openID = openID, openKey = "", loginKey = openID };
        }
        #endregion

        /// <summary>
        /// Fills every null string, array, list and message object in the answer, as the engine's JsonUtility
        /// would when it reads the answer (it has no nulls for them).
        /// </summary>
        static void WellFormed(object message)
        {
            if (message == null)
                return;
            foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                object value = field.GetValue(message);
                if (value == null)
                {
                    if (type == typeof(string))
                        value = "";
                    else if (type.IsArray)
                        value = Array.CreateInstance(type.GetElementType(), 0);
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                        value = Activator.CreateInstance(type);
                    else if (type.IsClass && !type.IsAbstract && type.Assembly == typeof(HttpResponseBase).Assembly && type.GetConstructor(Type.EmptyTypes) != null)
                        value = Activator.CreateInstance(type);
                    if (value != null)
                        field.SetValue(message, value);
                }
                if (value != null && type.IsClass && type.Assembly == typeof(HttpResponseBase).Assembly)
                    WellFormed(value);
            }
        }
    }
}
