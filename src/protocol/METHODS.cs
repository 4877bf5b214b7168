/*
 * Assigns a fixed short number to every message type of a client-server protocol, held as
 * constants in one class with no logic. Most features form a block: an id named C2 plus a prefix,
 * then ids named with that prefix plus 2C and ending in Fail and OK. Other ids stand alone as
 * pushes, notices or numbered Send parts. Values are hexadecimal, lie between 0x03ec and 0x0bb9,
 * and are grouped by feature rather than sorted, so their spacing follows no rule and callers must
 * use the constant names.
 */
namespace protocol {
	/** METHODS -- begin */
	public class METHODS {
		/// <summary>
		/// Lookups with a single answer use a request id and one Result id, here 0x06f8 and 0x06f9
		/// (1784 and 1785), instead of separate Fail and OK ids. The same Result form appears later
		/// for guild lists, chat records, Spoint lists and goods-mall opening.
		/// </summary>
		public const short ID_C2ADS_GetAdList = (short)0x06f8;
		public const short ID_ADS2C_GetAdListResult = (short)0x06f9;
		/// <summary>
		/// Beast ids from 0x0718 to 0x0741 mostly step by one as request, Fail, OK, with breaks.
		/// UpdateBeastHPOK jumps from 0x071f to 0x0722, and BeastLevelupFail jumps from 0x0726 to
		/// 0x072d, skipping 0x0727 to 0x0729, which belong to ExchangeActiveCard further down. A
		/// reply id therefore cannot be found by adding an offset to its request id; only the named
		/// constant is reliable.
		/// </summary>
		public const short ID_C2LS_UntieBeast = (short)0x0718;
		public const short ID_LS2C_UntieBeastFail = (short)0x0719;
		public const short ID_LS2C_UntieBeastOK = (short)0x071a;
		public const short ID_C2LS_TieBeast = (short)0x071b;
		public const short ID_LS2C_TieBeastFail = (short)0x071c;
		public const short ID_LS2C_TieBeastOK = (short)0x071d;
		public const short ID_C2LS_UpdateBeastHP = (short)0x071e;
		public const short ID_LS2C_UpdateBeastHPFail = (short)0x071f;
		public const short ID_LS2C_UpdateBeastHPOK = (short)0x0722;
		public const short ID_C2LS_RestoreBeastHP = (short)0x0723;
		public const short ID_LS2C_RestoreBeastHPFail = (short)0x0724;
		public const short ID_LS2C_RestoreBeastHPOK = (short)0x0725;
		public const short ID_C2LS_BeastLevelup = (short)0x0726;
		public const short ID_LS2C_BeastLevelupFail = (short)0x072d;
		public const short ID_LS2C_BeastLevelupOK = (short)0x072e;
		public const short ID_C2LS_BeastDecompose = (short)0x0733;
		public const short ID_LS2C_BeastDecomposeFail = (short)0x0734;
		public const short ID_LS2C_BeastDecomposeOK = (short)0x0735;
		public const short ID_C2LS_BeastEvolution = (short)0x0736;
		public const short ID_LS2C_BeastEvolutionFail = (short)0x0737;
		public const short ID_LS2C_BeastEvolutionOK = (short)0x0738;
		/// <summary>
		/// The three ballot variants (cash, guild score, cash ten-even) each get their own triple
		/// in one unbroken run from 0x0739 to 0x0741. Within this class they are told apart only by
		/// their ids.
		/// </summary>
		public const short ID_C2LS_BeastBallotByCash = (short)0x0739;
		public const short ID_LS2C_BeastBallotByCashFail = (short)0x073a;
		public const short ID_LS2C_BeastBallotByCashOK = (short)0x073b;
		public const short ID_C2LS_BeastBallotByGuildScore = (short)0x073c;
		public const short ID_LS2C_BeastBallotByGuildScoreFail = (short)0x073d;
		public const short ID_LS2C_BeastBallotByGuildScoreOK = (short)0x073e;
		public const short ID_C2LS_BeastBallotByCashTenEven = (short)0x073f;
		public const short ID_LS2C_BeastBallotByCashTenEvenFail = (short)0x0740;
		public const short ID_LS2C_BeastBallotByCashTenEvenOK = (short)0x0741;
		/// <summary>
		/// Besides the request, Fail and OK triple at 0x08da to 0x08dc, NotifyRecvInviteAward at
		/// 0x08dd has no C2 id of its own. It is a separate message from the SetInviteCode replies,
		/// even though its value follows them directly.
		/// </summary>
		public const short ID_C2LS_SetInviteCode = (short)0x08da;
		public const short ID_LS2C_SetInviteCodeFail = (short)0x08db;
		public const short ID_LS2C_SetInviteCodeOK = (short)0x08dc;
		public const short ID_LS2C_NotifyRecvInviteAward = (short)0x08dd;
		/// <summary>
		/// The role and account blocks from here on are grouped by feature, not by value.
		/// ChangeRoleName starts at 0x051b, ModifyRoleInfo at 0x056d and BindGameAccount at 0x0463.
		/// Reading the file in order gives no hint of numeric neighbours.
		/// </summary>
		public const short ID_C2LS_ChangeRoleName = (short)0x051b;
		public const short ID_LS2C_ChangeRoleNameFail = (short)0x051c;
		public const short ID_LS2C_ChangeRoleNameOK = (short)0x051d;
		public const short ID_C2LS_ModifyRoleInfo = (short)0x056d;
		public const short ID_LS2C_ModifyRoleInfoFail = (short)0x056e;
		public const short ID_LS2C_ModifyRoleInfoOK = (short)0x056f;
		public const short ID_C2LS_BindGameAccount = (short)0x0463;
		public const short ID_LS2C_BindGameAccountFail = (short)0x0464;
		/// <summary>
		/// BindGameAccountOK is 0x046b, seven above its Fail id 0x0464, which shows again that OK
		/// ids need not follow Fail ids by one.
		/// </summary>
		public const short ID_LS2C_BindGameAccountOK = (short)0x046b;
		public const short ID_C2LS_UseRoleUpgradeGoods = (short)0x0829;
		public const short ID_LS2C_UseRoleUpgradeGoodsFail = (short)0x082a;
		public const short ID_LS2C_UseRoleUpgradeGoodsOK = (short)0x082b;
		/// <summary>
		/// These three C2 ids have no Fail or OK ids anywhere in this class, so nothing here names
		/// a reply for them.
		/// </summary>
		public const short ID_C2LS_SharePhoto = (short)0x08c3;
		public const short ID_C2LS_GiveAppScore = (short)0x08c4;
		public const short ID_C2LS_MessageInvite = (short)0x09d1;
		/// <summary>
		/// SetIosNotifyPush uses an ordinary consecutive triple, 0x09b0 to 0x09b2, in the request,
		/// Fail, OK order.
		/// </summary>
		public const short ID_C2LS_SetIosNotifyPush = (short)0x09b0;
		public const short ID_LS2C_SetIosNotifyPushFail = (short)0x09b1;
		public const short ID_LS2C_SetIosNotifyPushOK = (short)0x09b2;
		/// <summary>
		/// The OK and Fail order is not fixed. Here OK is 0x077c and Fail 0x077d, while
		/// SendUserBroad below puts Fail at 0x0781 before OK at 0x0783. Code matching replies must
		/// test each constant by name rather than assume which of the pair is lower.
		/// </summary>
		public const short ID_C2RS_GetUserBroadList = (short)0x077b;
		public const short ID_RS2C_GetUserBroadListOK = (short)0x077c;
		public const short ID_RS2C_GetUserBroadListFail = (short)0x077d;
		public const short ID_C2RS_SendUserBroad = (short)0x0780;
		public const short ID_RS2C_SendUserBroadFail = (short)0x0781;
		public const short ID_RS2C_SendUserBroadOK = (short)0x0783;
		/// <summary>
		/// These HasOne ids have no C2 counterparts and are scattered: 0x0784 and 0x0789 near the
		/// other broad ids, but 0x093d, 0x0981, 0x095f and 0x0961 far above them. SetTop and
		/// UnsetTop differ by two, not one.
		/// </summary>
		public const short ID_RS2C_HasOneSendUserBroad = (short)0x0784;
		public const short ID_RS2C_HasOneDelUserBroad = (short)0x0789;
		public const short ID_RS2C_HasOneShieldUserBroad = (short)0x093d;
		public const short ID_RS2C_HasOneUnShieldUserBroad = (short)0x0981;
		public const short ID_RS2C_HasOneSetTopUserBroad = (short)0x095f;
		public const short ID_RS2C_HasOneUnsetTopUserBroad = (short)0x0961;
		/// <summary>
		/// CommentUserBroad puts its HasOne push at 0x078b, right after the request at 0x078a,
		/// while its Fail and OK ids sit at 0x0794 and 0x0796. The push value is therefore the
		/// nearest neighbour of the request, not of its replies.
		/// </summary>
		public const short ID_C2RS_CommentUserBroad = (short)0x078a;
		public const short ID_RS2C_CommentUserBroadFail = (short)0x0794;
		public const short ID_RS2C_CommentUserBroadOK = (short)0x0796;
		public const short ID_RS2C_HasOneCommentUserBroad = (short)0x078b;
		public const short ID_RS2C_HasOneDelUserBroadComment = (short)0x0790;
		public const short ID_RS2C_HasOneShieldUserBroadComment = (short)0x094b;
		public const short ID_RS2C_HasOneUnShieldUserBroadComment = (short)0x0983;
		/// <summary>
		/// Fetching comments lists OK before Fail, 0x0798 then 0x0799, like GetUserBroadList above.
		/// </summary>
		public const short ID_C2RS_GetUserBroadComment = (short)0x0797;
		public const short ID_RS2C_GetUserBroadCommentOK = (short)0x0798;
		public const short ID_RS2C_GetUserBroadCommentFail = (short)0x0799;
		/// <summary>
		/// Each Pause and Resume pair takes two consecutive values, Pause first: 0x042e/0x042f,
		/// 0x0430/0x0431, 0x0472/0x0473, 0x057b/0x057c and 0x057d/0x057e. None of these ten ids has
		/// a C2 counterpart in this class.
		/// </summary>
		public const short ID_LS2C_NotifyRescProducePause = (short)0x042e;
		public const short ID_LS2C_NotifyRescProduceResume = (short)0x042f;
		public const short ID_LS2C_NotifyTroopTrainPause = (short)0x0430;
		public const short ID_LS2C_NotifyTroopTrainResume = (short)0x0431;
		public const short ID_LS2C_NotifyTroopUpgradePause = (short)0x0472;
		public const short ID_LS2C_NotifyTroopUpgradeResume = (short)0x0473;
		public const short ID_LS2C_NotifyMagicPracticePause = (short)0x057b;
		public const short ID_LS2C_NotifyMagicPracticeResume = (short)0x057c;
		public const short ID_LS2C_NotifyMagicUpgradePause = (short)0x057d;
		public const short ID_LS2C_NotifyMagicUpgradeResume = (short)0x057e;
		/// <summary>
		/// The building operations mostly run request, Fail, OK, but with gaps. Construct uses
		/// 0x0432 to 0x0434, while Upgrade starts at 0x0436 and its Fail jumps to 0x043d. Values
		/// cannot be inferred from the neighbouring operation.
		/// </summary>
		public const short ID_C2LS_BuildingConstruct = (short)0x0432;
		public const short ID_LS2C_BuildingConstructFail = (short)0x0433;
		public const short ID_LS2C_BuildingConstructOK = (short)0x0434;
		public const short ID_C2LS_BuildingUpgrade = (short)0x0436;
		public const short ID_LS2C_BuildingUpgradeFail = (short)0x043d;
		public const short ID_LS2C_BuildingUpgradeOK = (short)0x043e;
		public const short ID_C2LS_BuildingFinish = (short)0x043f;
		public const short ID_LS2C_BuildingFinishFail = (short)0x0440;
		public const short ID_LS2C_BuildingFinishOK = (short)0x0441;
		/// <summary>
		/// BuildingRescUpdate has no Fail or OK ids in this class, unlike BuildingGather on the
		/// next line, which has a full triple from 0x0443 to 0x0445.
		/// </summary>
		public const short ID_C2LS_BuildingRescUpdate = (short)0x0442;
		public const short ID_C2LS_BuildingGather = (short)0x0443;
		public const short ID_LS2C_BuildingGatherFail = (short)0x0444;
		public const short ID_LS2C_BuildingGatherOK = (short)0x0445;
		public const short ID_C2LS_BuildingCancel = (short)0x0446;
		public const short ID_LS2C_BuildingCancelFail = (short)0x0447;
		public const short ID_LS2C_BuildingCancelOK = (short)0x044a;
		public const short ID_C2LS_BuildingAccelerate = (short)0x044d;
		public const short ID_LS2C_BuildingAccelerateFail = (short)0x044e;
		public const short ID_LS2C_BuildingAccelerateOK = (short)0x044f;
		public const short ID_C2LS_BuildingMove = (short)0x0450;
		public const short ID_LS2C_BuildingMoveFail = (short)0x0451;
		public const short ID_LS2C_BuildingMoveOK = (short)0x0452;
		/// <summary>
		/// BuildingDestroyOK is 0x0460, skipping 0x045e and 0x045f after Fail 0x045d. BuildingSell
		/// below sits far away at 0x055f, so building ids do not share one value range.
		/// </summary>
		public const short ID_C2LS_BuildingDestroy = (short)0x045c;
		public const short ID_LS2C_BuildingDestroyFail = (short)0x045d;
		public const short ID_LS2C_BuildingDestroyOK = (short)0x0460;
		public const short ID_C2LS_BuildingSell = (short)0x055f;
		public const short ID_LS2C_BuildingSellFail = (short)0x0560;
		public const short ID_LS2C_BuildingSellOK = (short)0x0561;
		/// <summary>
		/// The five debris operations form one unbroken run from 0x053a to 0x0548. Each operation
		/// takes three values in the order request, Fail, OK: SetDebrisPos at 0x053a, Clear at
		/// 0x053d, ClearFinish at 0x0540, Cancel at 0x0543 and Accelerate at 0x0546.
		/// </summary>
		public const short ID_C2LS_SetDebrisPos = (short)0x053a;
		public const short ID_LS2C_SetDebrisPosFail = (short)0x053b;
		public const short ID_LS2C_SetDebrisPosOK = (short)0x053c;
		public const short ID_C2LS_DebrisClear = (short)0x053d;
		public const short ID_LS2C_DebrisClearFail = (short)0x053e;
		public const short ID_LS2C_DebrisClearOK = (short)0x053f;
		public const short ID_C2LS_DebrisClearFinish = (short)0x0540;
		public const short ID_LS2C_DebrisClearFinishFail = (short)0x0541;
		public const short ID_LS2C_DebrisClearFinishOK = (short)0x0542;
		public const short ID_C2LS_DebrisClearCancel = (short)0x0543;
		public const short ID_LS2C_DebrisClearCancelFail = (short)0x0544;
		public const short ID_LS2C_DebrisClearCancelOK = (short)0x0545;
		public const short ID_C2LS_DebrisClearAccelerate = (short)0x0546;
		public const short ID_LS2C_DebrisClearAccelerateFail = (short)0x0547;
		public const short ID_LS2C_DebrisClearAccelerateOK = (short)0x0548;
		/// <summary>
		/// ModeSwitch is consecutive at 0x06eb to 0x06ed, but FillEnergyOK jumps to 0x06f5 after
		/// Fail 0x06ef.
		/// </summary>
		public const short ID_C2LS_BuildingModeSwitch = (short)0x06eb;
		public const short ID_LS2C_BuildingModeSwitchFail = (short)0x06ec;
		public const short ID_LS2C_BuildingModeSwitchOK = (short)0x06ed;
		public const short ID_C2LS_BuildingFillEnergy = (short)0x06ee;
		public const short ID_LS2C_BuildingFillEnergyFail = (short)0x06ef;
		public const short ID_LS2C_BuildingFillEnergyOK = (short)0x06f5;
		/// <summary>
		/// World, private and by-role-name chat each use four consecutive values: request, OK,
		/// Fail, then a HaveOne push, covering 0x0651 to 0x065c. GuildChat below also uses four
		/// values, 0x0602 to 0x0605, but with Fail before OK.
		/// </summary>
		public const short ID_C2RS_WorldChat = (short)0x0651;
		public const short ID_RS2C_WorldChatOK = (short)0x0652;
		public const short ID_RS2C_WorldChatFail = (short)0x0653;
		public const short ID_RS2C_HaveOneWorldChat = (short)0x0654;
		public const short ID_C2RS_PrivateChat = (short)0x0655;
		public const short ID_RS2C_PrivateChatOK = (short)0x0656;
		public const short ID_RS2C_PrivateChatFail = (short)0x0657;
		public const short ID_RS2C_HaveOnePrivateChat = (short)0x0658;
		public const short ID_C2RS_PrivateChatByRoleName = (short)0x0659;
		public const short ID_RS2C_PrivateChatByRoleNameOK = (short)0x065a;
		public const short ID_RS2C_PrivateChatByRoleNameFail = (short)0x065b;
		public const short ID_RS2C_HaveOnePrivateChatByRoleName = (short)0x065c;
		public const short ID_C2RS_GuildChat = (short)0x0602;
		public const short ID_RS2C_GuildChatFail = (short)0x0603;
		public const short ID_RS2C_GuildChatOK = (short)0x0604;
		public const short ID_RS2C_HaveOneGuildChat = (short)0x0605;
		/// <summary>
		/// GetLastChatRecord answers with one Result id, 0x074c, six above its request 0x0746.
		/// </summary>
		public const short ID_C2RS_GetLastChatRecord = (short)0x0746;
		public const short ID_RS2C_GetLastChatRecordResult = (short)0x074c;
		/// <summary>
		/// ProtectCanceled is a single LS2C id with no request in this class.
		/// </summary>
		public const short ID_LS2C_ProtectCanceled = (short)0x04c9;
		/// <summary>
		/// A fight uses a request with OK and Fail, a ConsumeAndGain id with no reply, and an Over
		/// id with Fail and OK, plus a separate timeout notice at 0x04f6. FightRequest lists OK
		/// (0x04ba) before Fail (0x04bb), while FightOver lists Fail (0x04c7) before OK (0x04c8).
		/// </summary>
		public const short ID_C2LS_FightRequest = (short)0x04b3;
		public const short ID_LS2C_FightRequestOK = (short)0x04ba;
		public const short ID_LS2C_FightRequestFail = (short)0x04bb;
		public const short ID_C2LS_FightConsumeAndGain = (short)0x04bc;
		public const short ID_C2LS_FightOver = (short)0x04be;
		public const short ID_LS2C_FightOverFail = (short)0x04c7;
		public const short ID_LS2C_FightOverOK = (short)0x04c8;
		public const short ID_LS2C_NotifyFightTimeOutOver = (short)0x04f6;
		/// <summary>
		/// FightOneRequest has OK at 0x04e0 and Fail at 0x04e2. The value between them, 0x04e1, is
		/// UpdateUserCash2C further down.
		/// </summary>
		public const short ID_C2LS_FightOneRequest = (short)0x04d9;
		public const short ID_LS2C_FightOneRequestOK = (short)0x04e0;
		public const short ID_LS2C_FightOneRequestFail = (short)0x04e2;
		/// <summary>
		/// The Tuitu fight ids follow the same request, consume, over shape as the plain fight ids
		/// above, with their own values. Its timeout notice, 0x04f7, directly follows the plain
		/// fight's 0x04f6.
		/// </summary>
		public const short ID_C2LS_TuituFightRequest = (short)0x04e3;
		public const short ID_LS2C_TuituFightRequestFail = (short)0x04e4;
		public const short ID_LS2C_TuituFightRequestOK = (short)0x04e5;
		public const short ID_C2LS_TuituFightConsumeAndGain = (short)0x04ef;
		public const short ID_C2LS_TuituFightOver = (short)0x04f0;
		public const short ID_LS2C_TuituFightOverFail = (short)0x04f1;
		public const short ID_LS2C_TuituFightOverOK = (short)0x04f2;
		public const short ID_LS2C_NotifyTuituFightTimeOutOver = (short)0x04f7;
		/// <summary>
		/// HasOfflineFightOccupy and HasAddOneFightReport are BS2C pushes with no request. The
		/// report list itself is a C2BS request with OK and Fail at 0x04d4 and 0x04d5.
		/// </summary>
		public const short ID_BS2C_HasOfflineFightOccupy = (short)0x04f5;
		public const short ID_C2BS_GetMyFightReportList = (short)0x04d3;
		public const short ID_BS2C_GetMyFightReportListOK = (short)0x04d4;
		public const short ID_BS2C_GetMyFightReportListFail = (short)0x04d5;
		public const short ID_BS2C_HasAddOneFightReport = (short)0x04d8;
		public const short ID_LS2C_NotifyModFightBackState = (short)0x054e;
		/// <summary>
		/// Friend handling spans several ranges. The list is at 0x05b8 to 0x05bd, apply and audit
		/// at 0x06c6 to 0x06d0, and NotifyAddFriend at 0x06d3. AddFriendFail and AddFriendOK
		/// (0x05bf, 0x05c3) have no C2BS_AddFriend id in this class.
		/// </summary>
		public const short ID_C2BS_GetMyFriendList = (short)0x05b8;
		public const short ID_BS2C_GetMyFriendListOK = (short)0x05bc;
		public const short ID_BS2C_GetMyFriendListFail = (short)0x05bd;
		public const short ID_C2BS_ApplyFriend = (short)0x06c6;
		public const short ID_BS2C_ApplyFriendFail = (short)0x06c7;
		public const short ID_BS2C_ApplyFriendOK = (short)0x06ca;
		public const short ID_C2BS_AuditFriendApply = (short)0x06ce;
		public const short ID_BS2C_AuditFriendApplyFail = (short)0x06cf;
		public const short ID_BS2C_AuditFriendApplyOK = (short)0x06d0;
		public const short ID_BS2C_NotifyAddFriend = (short)0x06d3;
		public const short ID_BS2C_AddFriendFail = (short)0x05bf;
		public const short ID_BS2C_AddFriendOK = (short)0x05c3;
		public const short ID_C2BS_DelFriend = (short)0x05c4;
		public const short ID_BS2C_DelFriendFail = (short)0x05c5;
		public const short ID_BS2C_DelFriendOK = (short)0x05c9;
		/// <summary>
		/// NotifyPassiveDelFriend at 0x087b and the friend login and logout pushes at 0x066c and
		/// 0x066d have no request ids. DelFriend's own replies are the Fail and OK ids above.
		/// </summary>
		public const short ID_BS2C_NotifyPassiveDelFriend = (short)0x087b;
		public const short ID_BS2C_HaveFriendLogin = (short)0x066c;
		public const short ID_BS2C_HaveFriendLogout = (short)0x066d;
		/// <summary>
		/// The game log list mirrors the fight report list: a request, OK, then Fail, and a
		/// separate HasAddOne push at 0x0698.
		/// </summary>
		public const short ID_C2BS_GetMyGameLogList = (short)0x0693;
		public const short ID_BS2C_GetMyGameLogListOK = (short)0x0694;
		public const short ID_BS2C_GetMyGameLogListFail = (short)0x0695;
		public const short ID_BS2C_HasAddOneGameLog = (short)0x0698;
		/// <summary>
		/// From here to GmLoadGuildMemberList, every id uses the C2GS and GS2C prefixes. These
		/// early lookup triples list OK before Fail, unlike the GM broad triples further down.
		/// </summary>
		public const short ID_C2GS_GmStrEncrypt = (short)0x072f;
		public const short ID_GS2C_GmStrEncryptOK = (short)0x0730;
		public const short ID_GS2C_GmStrEncryptFail = (short)0x0731;
		/// <summary>
		/// User ids can be looked up by login name (0x06de) or by role name (0x0933). The two are
		/// separate triples far apart in value.
		/// </summary>
		public const short ID_C2GS_GmGetUseridByLoginName = (short)0x06de;
		public const short ID_GS2C_GmGetUseridByLoginNameOK = (short)0x06df;
		public const short ID_GS2C_GmGetUseridByLoginNameFail = (short)0x06e0;
		public const short ID_C2GS_GmGetUseridByRoleName = (short)0x0933;
		public const short ID_GS2C_GmGetUseridByRoleNameOK = (short)0x0934;
		public const short ID_GS2C_GmGetUseridByRoleNameFail = (short)0x0935;
		/// <summary>
		/// Each per-user GM query has its own consecutive request, OK, Fail triple. Their starting
		/// values range widely, from 0x0518 for the build list to 0x0742 for the beast list, so no
		/// formula links a list to its id.
		/// </summary>
		public const short ID_C2GS_GmGetUserInfo = (short)0x06e1;
		public const short ID_GS2C_GmGetUserInfoOK = (short)0x06e2;
		public const short ID_GS2C_GmGetUserInfoFail = (short)0x06e3;
		public const short ID_C2GS_GmGetUserRoleInfo = (short)0x06e4;
		public const short ID_GS2C_GmGetUserRoleInfoOK = (short)0x06e5;
		public const short ID_GS2C_GmGetUserRoleInfoFail = (short)0x06e6;
		public const short ID_C2GS_GmGetUserGoodsList = (short)0x06e7;
		public const short ID_GS2C_GmGetUserGoodsListOK = (short)0x06e8;
		public const short ID_GS2C_GmGetUserGoodsListFail = (short)0x06e9;
		public const short ID_C2GS_GmGetUserBuildList = (short)0x0518;
		public const short ID_GS2C_GmGetUserBuildListOK = (short)0x0519;
		public const short ID_GS2C_GmGetUserBuildListFail = (short)0x051a;
		public const short ID_C2GS_GmGetUserDebrisList = (short)0x0549;
		public const short ID_GS2C_GmGetUserDebrisListOK = (short)0x054a;
		public const short ID_GS2C_GmGetUserDebrisListFail = (short)0x054b;
		public const short ID_C2GS_GmGetUserTroopList = (short)0x051e;
		public const short ID_GS2C_GmGetUserTroopListOK = (short)0x051f;
		public const short ID_GS2C_GmGetUserTroopListFail = (short)0x0520;
		public const short ID_C2GS_GmGetUserMagicList = (short)0x0580;
		public const short ID_GS2C_GmGetUserMagicListOK = (short)0x0581;
		public const short ID_GS2C_GmGetUserMagicListFail = (short)0x0582;
		public const short ID_C2GS_GmGetUserBeastList = (short)0x0742;
		public const short ID_GS2C_GmGetUserBeastListOK = (short)0x0743;
		public const short ID_GS2C_GmGetUserBeastListFail = (short)0x0744;
		public const short ID_C2GS_GmGetUserTuituList = (short)0x0525;
		public const short ID_GS2C_GmGetUserTuituListOK = (short)0x0526;
		public const short ID_GS2C_GmGetUserTuituListFail = (short)0x0527;
		public const short ID_C2GS_GmGetUserOperActList = (short)0x08de;
		public const short ID_GS2C_GmGetUserOperActListOK = (short)0x08df;
		public const short ID_GS2C_GmGetUserOperActListFail = (short)0x08e0;
		public const short ID_C2GS_GmGetUserTaskList = (short)0x0868;
		public const short ID_GS2C_GmGetUserTaskListOK = (short)0x0869;
		public const short ID_GS2C_GmGetUserTaskListFail = (short)0x086a;
		/// <summary>
		/// CleanAllOffCache breaks the consecutive pattern: request 0x0638, OK 0x063e, Fail 0x0640.
		/// KickOff and CleanPlayerCache stay consecutive.
		/// </summary>
		public const short ID_C2GS_GmKickOffPlayer = (short)0x06fb;
		public const short ID_GS2C_GmKickOffPlayerOK = (short)0x06fc;
		public const short ID_GS2C_GmKickOffPlayerFail = (short)0x06fd;
		public const short ID_C2GS_GmCleanPlayerCache = (short)0x05aa;
		public const short ID_GS2C_GmCleanPlayerCacheOK = (short)0x05ab;
		public const short ID_GS2C_GmCleanPlayerCacheFail = (short)0x05ac;
		public const short ID_C2GS_GmCleanAllOffCache = (short)0x0638;
		public const short ID_GS2C_GmCleanAllOffCacheOK = (short)0x063e;
		public const short ID_GS2C_GmCleanAllOffCacheFail = (short)0x0640;
		public const short ID_C2GS_GmBlockUser = (short)0x06ff;
		public const short ID_GS2C_GmBlockUserOK = (short)0x0700;
		public const short ID_GS2C_GmBlockUserFail = (short)0x0701;
		public const short ID_C2GS_GmGagUser = (short)0x0704;
		public const short ID_GS2C_GmGagUserOK = (short)0x0705;
		public const short ID_GS2C_GmGagUserFail = (short)0x0706;
		public const short ID_C2GS_GmBindAccount = (short)0x0578;
		public const short ID_GS2C_GmBindAccountOK = (short)0x0579;
		public const short ID_GS2C_GmBindAccountFail = (short)0x057a;
		/// <summary>
		/// The cash, VIP, charge-award and gold adjustments are separate triples. ModifyUserVip
		/// skips from 0x0642 to OK at 0x0645, while AddUserCash (0x0711) and AddUserGold (0x0714)
		/// sit three apart.
		/// </summary>
		public const short ID_C2GS_GmAddUserCash = (short)0x0711;
		public const short ID_GS2C_GmAddUserCashOK = (short)0x0712;
		public const short ID_GS2C_GmAddUserCashFail = (short)0x0713;
		public const short ID_C2GS_GmModifyUserVip = (short)0x0642;
		public const short ID_GS2C_GmModifyUserVipOK = (short)0x0645;
		public const short ID_GS2C_GmModifyUserVipFail = (short)0x0646;
		/// <summary>
		/// The GM charge-award triple at 0x067a is distinct from the player-side
		/// TakeDayPresent4ChargeAward ids at 0x055a, so the two paths never share a value.
		/// </summary>
		public const short ID_C2GS_GmActiveDayPresent4ChargeAward = (short)0x067a;
		public const short ID_GS2C_GmActiveDayPresent4ChargeAwardOK = (short)0x067b;
		public const short ID_GS2C_GmActiveDayPresent4ChargeAwardFail = (short)0x067c;
		public const short ID_C2GS_GmAddUserGold = (short)0x0714;
		public const short ID_GS2C_GmAddUserGoldOK = (short)0x0715;
		public const short ID_GS2C_GmAddUserGoldFail = (short)0x0716;
		public const short ID_C2GS_GmPresentGoods = (short)0x092d;
		public const short ID_GS2C_GmPresentGoodsOK = (short)0x092e;
		public const short ID_GS2C_GmPresentGoodsFail = (short)0x092f;
		public const short ID_C2GS_GmSendMail = (short)0x0936;
		public const short ID_GS2C_GmSendMailOK = (short)0x0937;
		public const short ID_GS2C_GmSendMailFail = (short)0x0938;
		/// <summary>
		/// From the GM broad ids onward, Fail comes before OK within each triple, for example
		/// 0x096f Fail and 0x0970 OK. This is the reverse of the GM lookups above.
		/// </summary>
		public const short ID_C2GS_GmGetUserBroadList = (short)0x096e;
		public const short ID_GS2C_GmGetUserBroadListFail = (short)0x096f;
		public const short ID_GS2C_GmGetUserBroadListOK = (short)0x0970;
		public const short ID_C2GS_GmGetUserBroadComment = (short)0x0974;
		public const short ID_GS2C_GmGetUserBroadCommentFail = (short)0x0975;
		public const short ID_GS2C_GmGetUserBroadCommentOK = (short)0x0976;
		public const short ID_C2GS_GmSendUserBroad = (short)0x097a;
		public const short ID_GS2C_GmSendUserBroadFail = (short)0x097b;
		public const short ID_GS2C_GmSendUserBroadOK = (short)0x097c;
		/// <summary>
		/// Delete, shield and unshield of broads, and the same three for comments, are separate
		/// consecutive triples. Their values are not in the file's order: DelUserBroad 0x093e,
		/// ShieldUserBroad 0x0944, UnShieldUserBroad 0x0984.
		/// </summary>
		public const short ID_C2GS_GmDelUserBroad = (short)0x093e;
		public const short ID_GS2C_GmDelUserBroadFail = (short)0x093f;
		public const short ID_GS2C_GmDelUserBroadOK = (short)0x0940;
		public const short ID_C2GS_GmShieldUserBroad = (short)0x0944;
		public const short ID_GS2C_GmShieldUserBroadFail = (short)0x0945;
		public const short ID_GS2C_GmShieldUserBroadOK = (short)0x0946;
		public const short ID_C2GS_GmUnShieldUserBroad = (short)0x0984;
		public const short ID_GS2C_GmUnShieldUserBroadFail = (short)0x0985;
		public const short ID_GS2C_GmUnShieldUserBroadOK = (short)0x0986;
		public const short ID_C2GS_GmDelUserBroadComment = (short)0x0958;
		public const short ID_GS2C_GmDelUserBroadCommentFail = (short)0x0959;
		public const short ID_GS2C_GmDelUserBroadCommentOK = (short)0x095a;
		public const short ID_C2GS_GmShieldUserBroadComment = (short)0x095b;
		public const short ID_GS2C_GmShieldUserBroadCommentFail = (short)0x095c;
		public const short ID_GS2C_GmShieldUserBroadCommentOK = (short)0x095d;
		public const short ID_C2GS_GmUnShieldUserBroadComment = (short)0x098a;
		public const short ID_GS2C_GmUnShieldUserBroadCommentFail = (short)0x098b;
		public const short ID_GS2C_GmUnShieldUserBroadCommentOK = (short)0x098c;
		/// <summary>
		/// SetTop at 0x0962 and UnsetTop at 0x0968 pair with the HasOneSetTop and HasOneUnsetTop
		/// pushes at 0x095f and 0x0961 declared among the RS2C ids.
		/// </summary>
		public const short ID_C2GS_GmSetTopUserBroad = (short)0x0962;
		public const short ID_GS2C_GmSetTopUserBroadFail = (short)0x0963;
		public const short ID_GS2C_GmSetTopUserBroadOK = (short)0x0964;
		public const short ID_C2GS_GmUnsetTopUserBroad = (short)0x0968;
		public const short ID_GS2C_GmUnsetTopUserBroadFail = (short)0x0969;
		public const short ID_GS2C_GmUnsetTopUserBroadOK = (short)0x096a;
		/// <summary>
		/// System chat and the two push-notify operations use request, Fail, OK triples, matching
		/// the GM broad ordering rather than the earlier GM lookups.
		/// </summary>
		public const short ID_C2GS_GmSendSysChat = (short)0x0648;
		public const short ID_GS2C_GmSendSysChatFail = (short)0x0649;
		public const short ID_GS2C_GmSendSysChatOK = (short)0x064a;
		public const short ID_C2GS_GmLoadPushNotify = (short)0x09b6;
		public const short ID_GS2C_GmLoadPushNotifyFail = (short)0x09b7;
		public const short ID_GS2C_GmLoadPushNotifyOK = (short)0x09b8;
		public const short ID_C2GS_GmSendPushNotify = (short)0x09bc;
		public const short ID_GS2C_GmSendPushNotifyFail = (short)0x09bd;
		public const short ID_GS2C_GmSendPushNotifyOK = (short)0x09be;
		public const short ID_C2GS_GmLoadCashLog = (short)0x050a;
		public const short ID_GS2C_GmLoadCashLogFail = (short)0x050b;
		public const short ID_GS2C_GmLoadCashLogOK = (short)0x050c;
		/// <summary>
		/// Each data statistic is its own request, OK, Fail triple. RegNum through TotalActiveNum
		/// form one unbroken run from 0x08e2 to 0x08ed, but other statistics scatter widely, down
		/// to 0x0407 and up to 0x0a0f.
		/// </summary>
		public const short ID_C2GS_GmDataStat_RegNum = (short)0x08e2;
		public const short ID_GS2C_GmDataStat_RegNumOK = (short)0x08e3;
		public const short ID_GS2C_GmDataStat_RegNumFail = (short)0x08e4;
		public const short ID_C2GS_GmDataStat_TotalRegNum = (short)0x08e5;
		public const short ID_GS2C_GmDataStat_TotalRegNumOK = (short)0x08e6;
		public const short ID_GS2C_GmDataStat_TotalRegNumFail = (short)0x08e7;
		public const short ID_C2GS_GmDataStat_ActiveNum = (short)0x08e8;
		public const short ID_GS2C_GmDataStat_ActiveNumOK = (short)0x08e9;
		public const short ID_GS2C_GmDataStat_ActiveNumFail = (short)0x08ea;
		public const short ID_C2GS_GmDataStat_TotalActiveNum = (short)0x08eb;
		public const short ID_GS2C_GmDataStat_TotalActiveNumOK = (short)0x08ec;
		public const short ID_GS2C_GmDataStat_TotalActiveNumFail = (short)0x08ed;
		/// <summary>
		/// OwnFriendUserNum sits at 0x0407 to 0x0409, well below the other statistic ids near
		/// 0x08e2, although it is listed among them.
		/// </summary>
		public const short ID_C2GS_GmDataStat_OwnFriendUserNum = (short)0x0407;
		public const short ID_GS2C_GmDataStat_OwnFriendUserNumOK = (short)0x0408;
		public const short ID_GS2C_GmDataStat_OwnFriendUserNumFail = (short)0x0409;
		public const short ID_C2GS_GmDataStat_OnlinePerHour = (short)0x08ee;
		public const short ID_GS2C_GmDataStat_OnlinePerHourOK = (short)0x08ef;
		public const short ID_GS2C_GmDataStat_OnlinePerHourFail = (short)0x08f0;
		public const short ID_C2GS_GmDataStat_OnlineTimesPerDay = (short)0x08f1;
		public const short ID_GS2C_GmDataStat_OnlineTimesPerDayOK = (short)0x08f2;
		public const short ID_GS2C_GmDataStat_OnlineTimesPerDayFail = (short)0x08f3;
		public const short ID_C2GS_GmDataStat_TOnlineTimesNumPerDay = (short)0x08f7;
		public const short ID_GS2C_GmDataStat_TOnlineTimesNumPerDayOK = (short)0x08f8;
		public const short ID_GS2C_GmDataStat_TOnlineTimesNumPerDayFail = (short)0x08f9;
		public const short ID_C2GS_GmDataStat_LoginTimesNumPerDay = (short)0x08fa;
		public const short ID_GS2C_GmDataStat_LoginTimesNumPerDayOK = (short)0x08fb;
		public const short ID_GS2C_GmDataStat_LoginTimesNumPerDayFail = (short)0x08fc;
		public const short ID_C2GS_GmDataStat_IpLoginNum = (short)0x0900;
		public const short ID_GS2C_GmDataStat_IpLoginNumOK = (short)0x0901;
		public const short ID_GS2C_GmDataStat_IpLoginNumFail = (short)0x0902;
		public const short ID_C2GS_GmDataStat_LoginTimePointUserNum = (short)0x090f;
		public const short ID_GS2C_GmDataStat_LoginTimePointUserNumOK = (short)0x0910;
		public const short ID_GS2C_GmDataStat_LoginTimePointUserNumFail = (short)0x0911;
		public const short ID_C2GS_GmDataStat_ActiveUserNum = (short)0x09e4;
		public const short ID_GS2C_GmDataStat_ActiveUserNumOK = (short)0x09e5;
		public const short ID_GS2C_GmDataStat_ActiveUserNumFail = (short)0x09e6;
		public const short ID_C2GS_GmDataStat_OfflineWeekNum = (short)0x09fd;
		public const short ID_GS2C_GmDataStat_OfflineWeekNumOK = (short)0x09fe;
		public const short ID_GS2C_GmDataStat_OfflineWeekNumFail = (short)0x09ff;
		/// <summary>
		/// The goods ranks and trends interleave in value: BuyRank 0x0912, UseRank 0x0915, BuyTrend
		/// 0x091b, UseTrend 0x091e. The file lists them as buy rank, buy trend, use rank, use
		/// trend.
		/// </summary>
		public const short ID_C2GS_GmDataStat_GoodsBuyRank = (short)0x0912;
		public const short ID_GS2C_GmDataStat_GoodsBuyRankOK = (short)0x0913;
		public const short ID_GS2C_GmDataStat_GoodsBuyRankFail = (short)0x0914;
		public const short ID_C2GS_GmDataStat_GoodsBuyTrend = (short)0x091b;
		public const short ID_GS2C_GmDataStat_GoodsBuyTrendOK = (short)0x091c;
		public const short ID_GS2C_GmDataStat_GoodsBuyTrendFail = (short)0x091d;
		public const short ID_C2GS_GmDataStat_GoodsUseRank = (short)0x0915;
		public const short ID_GS2C_GmDataStat_GoodsUseRankOK = (short)0x0916;
		public const short ID_GS2C_GmDataStat_GoodsUseRankFail = (short)0x0917;
		public const short ID_C2GS_GmDataStat_GoodsUseTrend = (short)0x091e;
		public const short ID_GS2C_GmDataStat_GoodsUseTrendOK = (short)0x091f;
		public const short ID_GS2C_GmDataStat_GoodsUseTrendFail = (short)0x0920;
		public const short ID_C2GS_GmDataStat_UserLevelDistribute = (short)0x09de;
		public const short ID_GS2C_GmDataStat_UserLevelDistributeOK = (short)0x09df;
		public const short ID_GS2C_GmDataStat_UserLevelDistributeFail = (short)0x09e0;
		public const short ID_C2GS_GmDataStat_GoldDayChange = (short)0x09f1;
		public const short ID_GS2C_GmDataStat_GoldDayChangeOK = (short)0x09f2;
		public const short ID_GS2C_GmDataStat_GoldDayChangeFail = (short)0x09f3;
		/// <summary>
		/// The two cash-charge statistics use 0x0528 to 0x052d, near the GM cash log at 0x050a
		/// rather than near the other statistics.
		/// </summary>
		public const short ID_C2GS_GmDataStat_CashChargeDayChange = (short)0x0528;
		public const short ID_GS2C_GmDataStat_CashChargeDayChangeOK = (short)0x0529;
		public const short ID_GS2C_GmDataStat_CashChargeDayChangeFail = (short)0x052a;
		public const short ID_C2GS_GmDataStat_CashChargeUserRank = (short)0x052b;
		public const short ID_GS2C_GmDataStat_CashChargeUserRankOK = (short)0x052c;
		public const short ID_GS2C_GmDataStat_CashChargeUserRankFail = (short)0x052d;
		public const short ID_C2GS_GmDataStat_TaskFinishInfo = (short)0x0a0d;
		public const short ID_GS2C_GmDataStat_TaskFinishInfoOK = (short)0x0a0e;
		public const short ID_GS2C_GmDataStat_TaskFinishInfoFail = (short)0x0a0f;
		/// <summary>
		/// The active-card ids are declared in the order get, add, mod, del, code page, gen.
		/// Numerically they run get 0x0755, del 0x0758, code page 0x075b, gen 0x075e, add 0x0761,
		/// mod 0x0764, and each triple is request, Fail, OK.
		/// </summary>
		public const short ID_C2GS_GmGetActiveCardPage = (short)0x0755;
		public const short ID_GS2C_GmGetActiveCardPageFail = (short)0x0756;
		public const short ID_GS2C_GmGetActiveCardPageOK = (short)0x0757;
		public const short ID_C2GS_GmAddActiveCard = (short)0x0761;
		public const short ID_GS2C_GmAddActiveCardFail = (short)0x0762;
		public const short ID_GS2C_GmAddActiveCardOK = (short)0x0763;
		public const short ID_C2GS_GmModActiveCard = (short)0x0764;
		public const short ID_GS2C_GmModActiveCardFail = (short)0x0765;
		public const short ID_GS2C_GmModActiveCardOK = (short)0x0766;
		public const short ID_C2GS_GmDelActiveCard = (short)0x0758;
		public const short ID_GS2C_GmDelActiveCardFail = (short)0x0759;
		public const short ID_GS2C_GmDelActiveCardOK = (short)0x075a;
		public const short ID_C2GS_GmGetActiveCardCodePage = (short)0x075b;
		public const short ID_GS2C_GmGetActiveCardCodePageFail = (short)0x075c;
		public const short ID_GS2C_GmGetActiveCardCodePageOK = (short)0x075d;
		public const short ID_C2GS_GmGenActiveCardCode = (short)0x075e;
		public const short ID_GS2C_GmGenActiveCardCodeFail = (short)0x075f;
		public const short ID_GS2C_GmGenActiveCardCodeOK = (short)0x0760;
		/// <summary>
		/// GmLoadGuildMemberList has Fail at 0x0779 and OK at 0x0785, twelve apart, while
		/// GmLoadGuildList stays consecutive.
		/// </summary>
		public const short ID_C2GS_GmLoadGuildList = (short)0x076a;
		public const short ID_GS2C_GmLoadGuildListFail = (short)0x076b;
		public const short ID_GS2C_GmLoadGuildListOK = (short)0x076c;
		public const short ID_C2GS_GmLoadGuildMemberList = (short)0x0777;
		public const short ID_GS2C_GmLoadGuildMemberListFail = (short)0x0779;
		public const short ID_GS2C_GmLoadGuildMemberListOK = (short)0x0785;
		/// <summary>
		/// Guild creation, editing, viewing and search use C2RS and RS2C triples, while
		/// GetGuildList replies with a single Result id. SearchGuild's replies jump from 0x05be to
		/// 0x05cb.
		/// </summary>
		public const short ID_C2RS_CreateGuild = (short)0x05b0;
		public const short ID_RS2C_CreateGuildFail = (short)0x05b1;
		public const short ID_RS2C_CreateGuildOK = (short)0x05b2;
		public const short ID_C2RS_ModifyGuildInfo = (short)0x05b3;
		public const short ID_RS2C_ModifyGuildInfoFail = (short)0x05b4;
		public const short ID_RS2C_ModifyGuildInfoOK = (short)0x05b5;
		public const short ID_C2RS_GetGuildList = (short)0x05b6;
		public const short ID_RS2C_GetGuildListResult = (short)0x05b7;
		public const short ID_C2RS_ViewGuild = (short)0x0625;
		public const short ID_RS2C_ViewGuildFail = (short)0x0626;
		public const short ID_RS2C_ViewGuildOK = (short)0x0627;
		public const short ID_C2RS_SearchGuild = (short)0x05be;
		public const short ID_RS2C_SearchGuildFail = (short)0x05cb;
		public const short ID_RS2C_SearchGuildOK = (short)0x05cc;
		/// <summary>
		/// Applying to join a guild goes out under C2LS and answers under LS2C. The resulting
		/// notices, NotifyHasOneApplyJoinGuild (0x05d0) and NotifyHasOneJoinGuild (0x05d6), carry
		/// RS2C names, so one feature spans two prefixes.
		/// </summary>
		public const short ID_C2LS_ApplyJoinGuild = (short)0x0617;
		public const short ID_LS2C_ApplyJoinGuildFail = (short)0x0618;
		public const short ID_LS2C_ApplyJoinGuildOK = (short)0x0619;
		public const short ID_RS2C_NotifyHasOneApplyJoinGuild = (short)0x05d0;
		public const short ID_RS2C_NotifyHasOneJoinGuild = (short)0x05d6;
		/// <summary>
		/// The apply list answers with a Result id. Auditing has Fail and OK at 0x05d4 and 0x05d5,
		/// and the outcome notices Passed and Rejected follow at 0x05d7 and 0x05d8.
		/// </summary>
		public const short ID_C2RS_GetGuildJoinApplyList = (short)0x05d1;
		public const short ID_RS2C_GetGuildJoinApplyListResult = (short)0x05d2;
		public const short ID_C2RS_AuditGuildJoinApply = (short)0x05d3;
		public const short ID_RS2C_AuditGuildJoinApplyFail = (short)0x05d4;
		public const short ID_RS2C_AuditGuildJoinApplyOK = (short)0x05d5;
		public const short ID_RS2C_NotifyGuildJoinApplyPassed = (short)0x05d7;
		public const short ID_RS2C_NotifyGuildJoinApplyRejected = (short)0x05d8;
		public const short ID_C2RS_GetGuildMemberList = (short)0x05d9;
		public const short ID_RS2C_GetGuildMemberListResult = (short)0x05da;
		public const short ID_C2RS_GuildBroadMail = (short)0x0669;
		public const short ID_RS2C_GuildBroadMailFail = (short)0x066a;
		public const short ID_RS2C_GuildBroadMailOK = (short)0x066b;
		/// <summary>
		/// Quit, kick, chairman change and disband each add a notice id to their triple. Quit
		/// (0x05db to 0x05de), kick (0x05df to 0x05e2) and disband (0x05fe to 0x0601) keep the
		/// notice adjacent. The chairman notice sits at 0x05fc, away from its triple at 0x05e3.
		/// </summary>
		public const short ID_C2RS_QuitGuild = (short)0x05db;
		public const short ID_RS2C_QuitGuildFail = (short)0x05dc;
		public const short ID_RS2C_QuitGuildOK = (short)0x05dd;
		public const short ID_RS2C_NotifyHasOneQuitGuild = (short)0x05de;
		public const short ID_C2RS_KickOffGuild = (short)0x05df;
		public const short ID_RS2C_KickOffGuildFail = (short)0x05e0;
		public const short ID_RS2C_KickOffGuildOK = (short)0x05e1;
		public const short ID_RS2C_NotifyHasOneKickedOffGuild = (short)0x05e2;
		public const short ID_C2RS_ChangeGuildChairman = (short)0x05e3;
		public const short ID_RS2C_ChangeGuildChairmanFail = (short)0x05e4;
		public const short ID_RS2C_ChangeGuildChairmanOK = (short)0x05e5;
		public const short ID_RS2C_NotifyGuildChairmanChanged = (short)0x05fc;
		public const short ID_C2RS_DisbandGuild = (short)0x05fe;
		public const short ID_RS2C_DisbandGuildFail = (short)0x05ff;
		public const short ID_RS2C_DisbandGuildOK = (short)0x0600;
		public const short ID_RS2C_NotifyGuildDisbanded = (short)0x0601;
		/// <summary>
		/// Contributing guild resources has a C2LS query triple at 0x068a and a separate C2RS
		/// contribute triple at 0x0684. NotifyGuildLevelUp is 0x0683, just below the contribute
		/// request.
		/// </summary>
		public const short ID_C2LS_QuyContributeGuildResc = (short)0x068a;
		public const short ID_LS2C_QuyContributeGuildRescFail = (short)0x068b;
		public const short ID_LS2C_QuyContributeGuildRescOK = (short)0x068c;
		public const short ID_C2RS_ContributeGuildResc = (short)0x0684;
		public const short ID_RS2C_ContributeGuildRescFail = (short)0x0685;
		public const short ID_RS2C_ContributeGuildRescOK = (short)0x0686;
		public const short ID_RS2C_NotifyGuildLevelUp = (short)0x0683;
		/// <summary>
		/// Spoint ids come in two shapes: list requests answered by one Result id (occupy, vie,
		/// contribute lists) and per-guild or personal requests answered by Fail and OK.
		/// </summary>
		public const short ID_C2RS_GetSpointOccupyList = (short)0x068d;
		public const short ID_RS2C_GetSpointOccupyListResult = (short)0x068e;
		public const short ID_C2RS_GetGuildSpointOccupy = (short)0x06b1;
		public const short ID_RS2C_GetGuildSpointOccupyFail = (short)0x06b2;
		public const short ID_RS2C_GetGuildSpointOccupyOK = (short)0x06b3;
		public const short ID_C2RS_GetSpointVieList = (short)0x069b;
		public const short ID_RS2C_GetSpointVieListResult = (short)0x069c;
		public const short ID_C2RS_GetGuildSpointVie = (short)0x06b4;
		public const short ID_RS2C_GetGuildSpointVieFail = (short)0x06b5;
		public const short ID_RS2C_GetGuildSpointVieOK = (short)0x06b6;
		public const short ID_C2RS_GetSpointContributeList = (short)0x06a0;
		public const short ID_RS2C_GetSpointContributeListResult = (short)0x06a1;
		public const short ID_C2RS_GetMySpointContribute = (short)0x06a2;
		public const short ID_RS2C_GetMySpointContributeFail = (short)0x06a3;
		public const short ID_RS2C_GetMySpointContributeOK = (short)0x06a4;
		public const short ID_C2RS_GuildJoinSpointVie = (short)0x06a5;
		public const short ID_RS2C_GuildJoinSpointVieFail = (short)0x06a6;
		public const short ID_RS2C_GuildJoinSpointVieOK = (short)0x06a7;
		public const short ID_RS2C_NotifyGuildJoinSpointVie = (short)0x06b7;
		/// <summary>
		/// As with guild resources, the Spoint contribution has a C2LS query answered by a Result
		/// id, 0x06b9, beside a C2RS contribute triple at 0x06ab, 0x06af and 0x06b0.
		/// </summary>
		public const short ID_C2LS_QuyGuildSpointContribute = (short)0x06b8;
		public const short ID_LS2C_QuyGuildSpointContributeResult = (short)0x06b9;
		public const short ID_C2RS_GuildSpointContribute = (short)0x06ab;
		public const short ID_RS2C_GuildSpointContributeFail = (short)0x06af;
		public const short ID_RS2C_GuildSpointContributeOK = (short)0x06b0;
		/// <summary>
		/// QuyTakeSpointAward has Fail at 0x06c9 but OK at 0x06d5, and TakeSpointAward at 0x06bf
		/// sits below both. Neither pair is consecutive with its request.
		/// </summary>
		public const short ID_C2RS_QuyTakeSpointAward = (short)0x06c8;
		public const short ID_RS2C_QuyTakeSpointAwardFail = (short)0x06c9;
		public const short ID_RS2C_QuyTakeSpointAwardOK = (short)0x06d5;
		public const short ID_C2RS_TakeSpointAward = (short)0x06bf;
		public const short ID_RS2C_TakeSpointAwardFail = (short)0x06c0;
		public const short ID_RS2C_TakeSpointAwardOK = (short)0x06c1;
		/// <summary>
		/// A successful reply is split into named parts Send1, Send3 and Send5 and ends with
		/// SendOver. The numbering skips 2 and 4, and the values 0x04cc, 0x0416, 0x0530 and 0x04cf
		/// do not rise with the part number, so parts are matched by name only.
		/// </summary>
		public const short ID_C2LS_RequestSomeUserData = (short)0x04ca;
		public const short ID_LS2C_RequestSomeUserDataFail = (short)0x04cb;
		public const short ID_LS2C_RequestSomeUserDataOK_Send1 = (short)0x04cc;
		public const short ID_LS2C_RequestSomeUserDataOK_Send3 = (short)0x0416;
		public const short ID_LS2C_RequestSomeUserDataOK_Send5 = (short)0x0530;
		public const short ID_LS2C_RequestSomeUserDataOK_SendOver = (short)0x04cf;
		/// <summary>
		/// Magic practice fills one unbroken run from 0x058d to 0x0599. Add, Finish, Cancel and
		/// Accelerate take three values each, and Update takes a single value, 0x0590, with no
		/// reply ids.
		/// </summary>
		public const short ID_C2LS_MagicPracticeAdd = (short)0x058d;
		public const short ID_LS2C_MagicPracticeAddFail = (short)0x058e;
		public const short ID_LS2C_MagicPracticeAddOK = (short)0x058f;
		public const short ID_C2LS_MagicPracticeUpdate = (short)0x0590;
		public const short ID_C2LS_MagicPracticeFinish = (short)0x0591;
		public const short ID_LS2C_MagicPracticeFinishFail = (short)0x0592;
		public const short ID_LS2C_MagicPracticeFinishOK = (short)0x0593;
		public const short ID_C2LS_MagicPracticeCancel = (short)0x0594;
		public const short ID_LS2C_MagicPracticeCancelFail = (short)0x0595;
		public const short ID_LS2C_MagicPracticeCancelOK = (short)0x0596;
		public const short ID_C2LS_MagicPracticeAccelerate = (short)0x0597;
		public const short ID_LS2C_MagicPracticeAccelerateFail = (short)0x0598;
		public const short ID_LS2C_MagicPracticeAccelerateOK = (short)0x0599;
		/// <summary>
		/// MagicNumUpdate at 0x059a has no reply ids. The upgrade operations Launch, Finish, Cancel
		/// and Accelerate then follow unbroken from 0x059b to 0x05a6 as request, Fail, OK.
		/// </summary>
		public const short ID_C2LS_MagicNumUpdate = (short)0x059a;
		public const short ID_C2LS_MagicUpgradeLaunch = (short)0x059b;
		public const short ID_LS2C_MagicUpgradeLaunchFail = (short)0x059c;
		public const short ID_LS2C_MagicUpgradeLaunchOK = (short)0x059d;
		public const short ID_C2LS_MagicUpgradeFinish = (short)0x059e;
		public const short ID_LS2C_MagicUpgradeFinishFail = (short)0x059f;
		public const short ID_LS2C_MagicUpgradeFinishOK = (short)0x05a0;
		public const short ID_C2LS_MagicUpgradeCancel = (short)0x05a1;
		public const short ID_LS2C_MagicUpgradeCancelFail = (short)0x05a2;
		public const short ID_LS2C_MagicUpgradeCancelOK = (short)0x05a3;
		public const short ID_C2LS_MagicUpgradeAccelerate = (short)0x05a4;
		public const short ID_LS2C_MagicUpgradeAccelerateFail = (short)0x05a5;
		public const short ID_LS2C_MagicUpgradeAccelerateOK = (short)0x05a6;
		/// <summary>
		/// Mail has two pushes with no request, HasUnreadMail and HasReceiveOneMail. Its list and
		/// single-mail requests list OK before Fail, while delete, clean and send list Fail before
		/// OK.
		/// </summary>
		public const short ID_BS2C_HasUnreadMail = (short)0x062d;
		public const short ID_C2BS_GetMyMailList = (short)0x062e;
		public const short ID_BS2C_GetMyMailListOK = (short)0x062f;
		public const short ID_BS2C_GetMyMailListFail = (short)0x0630;
		public const short ID_C2BS_GetMyMail = (short)0x0671;
		public const short ID_BS2C_GetMyMailOK = (short)0x0672;
		public const short ID_BS2C_GetMyMailFail = (short)0x0673;
		public const short ID_C2BS_DelMail = (short)0x0639;
		public const short ID_BS2C_DelMailFail = (short)0x063a;
		public const short ID_BS2C_DelMailOK = (short)0x063c;
		public const short ID_C2BS_CleanMail = (short)0x0674;
		public const short ID_BS2C_CleanMailFail = (short)0x0675;
		public const short ID_BS2C_CleanMailOK = (short)0x0677;
		/// <summary>
		/// ReadMail has no reply ids in this class, unlike the other mail requests around it.
		/// </summary>
		public const short ID_C2BS_ReadMail = (short)0x063d;
		public const short ID_C2BS_SendMail = (short)0x0631;
		public const short ID_BS2C_SendMailFail = (short)0x0632;
		public const short ID_BS2C_SendMailOK = (short)0x0636;
		public const short ID_BS2C_HasReceiveOneMail = (short)0x0637;
		/// <summary>
		/// Attachment replies skip values: RecvMailAttach has Fail 0x0841 and OK 0x0846, and
		/// RecvMailAllAttach has Fail 0x0848 and OK 0x084d.
		/// </summary>
		public const short ID_C2BS_RecvMailAttach = (short)0x0840;
		public const short ID_BS2C_RecvMailAttachFail = (short)0x0841;
		public const short ID_BS2C_RecvMailAttachOK = (short)0x0846;
		public const short ID_C2BS_RecvMailAllAttach = (short)0x0847;
		public const short ID_BS2C_RecvMailAllAttachFail = (short)0x0848;
		public const short ID_BS2C_RecvMailAllAttachOK = (short)0x084d;
		/// <summary>
		/// Opening the goods mall returns one Result id, while buying goods and opening a chest
		/// return separate Fail and OK ids, all consecutive from 0x04e7 to 0x04ee.
		/// </summary>
		public const short ID_C2LS_OpenGoodsMall = (short)0x04e7;
		public const short ID_LS2C_OpenGoodsMallResult = (short)0x04e8;
		public const short ID_C2LS_BuyGoods = (short)0x04e9;
		public const short ID_LS2C_BuyGoodsFail = (short)0x04ea;
		public const short ID_LS2C_BuyGoodsOK = (short)0x04eb;
		public const short ID_C2LS_OpenChest = (short)0x04ec;
		public const short ID_LS2C_OpenChestFail = (short)0x04ed;
		public const short ID_LS2C_OpenChestOK = (short)0x04ee;
		public const short ID_C2LS_OpenGoodsSet = (short)0x087f;
		public const short ID_LS2C_OpenGoodsSetFail = (short)0x0880;
		public const short ID_LS2C_OpenGoodsSetOK = (short)0x0881;
		public const short ID_C2LS_GoodsExchange = (short)0x07a8;
		public const short ID_LS2C_GoodsExchangeFail = (short)0x07a9;
		public const short ID_LS2C_GoodsExchangeOK = (short)0x07aa;
		/// <summary>
		/// The expired-goods log lists OK before Fail, 0x06a9 then 0x06aa. Renew at 0x06d8 sits
		/// numerically below Recovery at 0x06db, although it is declared after it.
		/// </summary>
		public const short ID_C2LS_GetGoodsExpiredLogList = (short)0x06a8;
		public const short ID_LS2C_GetGoodsExpiredLogListOK = (short)0x06a9;
		public const short ID_LS2C_GetGoodsExpiredLogListFail = (short)0x06aa;
		public const short ID_C2LS_RecoveryGoods = (short)0x06db;
		public const short ID_LS2C_RecoveryGoodsFail = (short)0x06dc;
		public const short ID_LS2C_RecoveryGoodsOK = (short)0x06dd;
		public const short ID_C2LS_RenewGoods = (short)0x06d8;
		public const short ID_LS2C_RenewGoodsFail = (short)0x06d9;
		public const short ID_LS2C_RenewGoodsOK = (short)0x06da;
		public const short ID_C2LS_ExchangeActiveCard = (short)0x0727;
		public const short ID_LS2C_ExchangeActiveCardFail = (short)0x0728;
		public const short ID_LS2C_ExchangeActiveCardOK = (short)0x0729;
		/// <summary>
		/// The Apple purchase triple is request 0x076f, Fail 0x0770 and OK 0x0774. BuyCashOnWebOK
		/// at 0x054f stands without any C2 id or Fail id in this class.
		/// </summary>
		public const short ID_C2LS_BuyCashOnApple = (short)0x076f;
		public const short ID_LS2C_BuyCashOnAppleFail = (short)0x0770;
		public const short ID_LS2C_BuyCashOnAppleOK = (short)0x0774;
		public const short ID_LS2C_BuyCashOnWebOK = (short)0x054f;
		public const short ID_C2LS_UnlockGoods = (short)0x08b2;
		public const short ID_LS2C_UnlockGoodsFail = (short)0x08b3;
		public const short ID_LS2C_UnlockGoodsOK = (short)0x08b4;
		public const short ID_C2LS_ActiveMember = (short)0x09ce;
		public const short ID_LS2C_ActiveMemberFail = (short)0x09cf;
		public const short ID_LS2C_ActiveMemberOK = (short)0x09d0;
		/// <summary>
		/// The cash purchases of gold and crystal fill 0x040a to 0x040f without gaps, as request,
		/// Fail, OK twice.
		/// </summary>
		public const short ID_C2LS_CashBuyGold = (short)0x040a;
		public const short ID_LS2C_CashBuyGoldFail = (short)0x040b;
		public const short ID_LS2C_CashBuyGoldOK = (short)0x040c;
		public const short ID_C2LS_CashBuyCrystal = (short)0x040d;
		public const short ID_LS2C_CashBuyCrystalFail = (short)0x040e;
		public const short ID_LS2C_CashBuyCrystalOK = (short)0x040f;
		/// <summary>
		/// Build queue and fight protect purchases likewise fill 0x04f8 to 0x04fd unbroken.
		/// </summary>
		public const short ID_C2LS_BuyBuildQueue = (short)0x04f8;
		public const short ID_LS2C_BuyBuildQueueFail = (short)0x04f9;
		public const short ID_LS2C_BuyBuildQueueOK = (short)0x04fa;
		public const short ID_C2LS_BuyFightProtect = (short)0x04fb;
		public const short ID_LS2C_BuyFightProtectFail = (short)0x04fc;
		public const short ID_LS2C_BuyFightProtectOK = (short)0x04fd;
		/// <summary>
		/// The activity list and the two award takers are consecutive from 0x0551 to 0x0559.
		/// TakeDayPresent4ChargeAward then jumps, with Fail at 0x055d after its request at 0x055a.
		/// </summary>
		public const short ID_C2LS_GetActivityList = (short)0x0551;
		public const short ID_LS2C_GetActivityListFail = (short)0x0552;
		public const short ID_LS2C_GetActivityListOK = (short)0x0553;
		public const short ID_C2LS_TakeGodOfWealthAward = (short)0x0554;
		public const short ID_LS2C_TakeGodOfWealthAwardFail = (short)0x0555;
		public const short ID_LS2C_TakeGodOfWealthAwardOK = (short)0x0556;
		public const short ID_C2LS_TakeActivityAward = (short)0x0557;
		public const short ID_LS2C_TakeActivityAwardFail = (short)0x0558;
		public const short ID_LS2C_TakeActivityAwardOK = (short)0x0559;
		public const short ID_C2LS_TakeDayPresent4ChargeAward = (short)0x055a;
		public const short ID_LS2C_TakeDayPresent4ChargeAwardFail = (short)0x055d;
		public const short ID_LS2C_TakeDayPresent4ChargeAwardOK = (short)0x055e;
		/// <summary>
		/// Each of these two features pairs a Query id, answered by one Result id, with an action
		/// id answered by Fail and OK. For CntGiveCash the action's OK is 0x0614, nine above its
		/// Fail 0x060b.
		/// </summary>
		public const short ID_C2LS_QueryCntGiveCashClose = (short)0x0623;
		public const short ID_LS2C_QueryCntGiveCashCloseResult = (short)0x0624;
		public const short ID_C2LS_CntGiveCash = (short)0x060a;
		public const short ID_LS2C_CntGiveCashFail = (short)0x060b;
		public const short ID_LS2C_CntGiveCashOK = (short)0x0614;
		public const short ID_C2LS_QueryVipRescAward = (short)0x0678;
		public const short ID_LS2C_QueryVipRescAwardResult = (short)0x0679;
		public const short ID_C2LS_VipRescAward = (short)0x065d;
		public const short ID_LS2C_VipRescAwardFail = (short)0x065e;
		public const short ID_LS2C_VipRescAwardOK = (short)0x065f;
		/// <summary>
		/// Messages repeat the mail shape with their own values: an unread push, a list with OK
		/// before Fail, and send and delete with Fail before OK. A receive push follows, and
		/// ReadMessage has no replies.
		/// </summary>
		public const short ID_BS2C_HasUnreadMessage = (short)0x05eb;
		public const short ID_C2BS_GetMyMessageList = (short)0x05ec;
		public const short ID_BS2C_GetMyMessageListOK = (short)0x05ed;
		public const short ID_BS2C_GetMyMessageListFail = (short)0x05ee;
		public const short ID_C2BS_SendMessage = (short)0x05ef;
		public const short ID_BS2C_SendMessageFail = (short)0x05f0;
		public const short ID_BS2C_SendMessageOK = (short)0x05f4;
		public const short ID_BS2C_HasReceiveOneMessage = (short)0x05f5;
		public const short ID_C2BS_DelMessage = (short)0x05f7;
		public const short ID_BS2C_DelMessageFail = (short)0x05f8;
		public const short ID_BS2C_DelMessageOK = (short)0x05fa;
		public const short ID_C2BS_ReadMessage = (short)0x05fb;
		/// <summary>
		/// Rank lookups list OK before Fail. GetGameRank has its OK at 0x0512, three above its
		/// request 0x050f, while the other two rank lookups are consecutive.
		/// </summary>
		public const short ID_C2RS_GetUserRank = (short)0x0504;
		public const short ID_RS2C_GetUserRankOK = (short)0x0505;
		public const short ID_RS2C_GetUserRankFail = (short)0x0506;
		public const short ID_C2RS_GetMyUserRankNo = (short)0x0507;
		public const short ID_RS2C_GetMyUserRankNoOK = (short)0x0508;
		public const short ID_RS2C_GetMyUserRankNoFail = (short)0x0509;
		public const short ID_C2RS_GetMyPeripheryUserRankNo = (short)0x0633;
		public const short ID_RS2C_GetMyPeripheryUserRankNoOK = (short)0x0634;
		public const short ID_RS2C_GetMyPeripheryUserRankNoFail = (short)0x0635;
		public const short ID_C2RS_GetGameRank = (short)0x050f;
		public const short ID_RS2C_GetGameRankOK = (short)0x0512;
		public const short ID_RS2C_GetGameRankFail = (short)0x0513;
		public const short ID_C2RS_SearchPlayer = (short)0x060c;
		public const short ID_RS2C_SearchPlayerOK = (short)0x0610;
		public const short ID_RS2C_SearchPlayerFail = (short)0x0611;
		/// <summary>
		/// Both online-list requests have only an OK id and no Fail id in this class.
		/// </summary>
		public const short ID_C2RS_GetOnlinePlayerList = (short)0x0612;
		public const short ID_RS2C_GetOnlinePlayerListOK = (short)0x0613;
		public const short ID_C2RS_GetOnlineNonfriendsList = (short)0x089f;
		public const short ID_RS2C_GetOnlineNonfriendsListOK = (short)0x08a0;
		/// <summary>
		/// These four ids hold the lowest values in the class, 0x03ec to 0x03ef (1004 to 1007).
		/// Each C2PS id is directly followed by its PS2C counterpart.
		/// </summary>
		public const short ID_C2PS_CommunitToServer = (short)0x03ec;
		public const short ID_PS2C_CommunitToClient = (short)0x03ed;
		public const short ID_C2PS_ActivePingCnt = (short)0x03ee;
		public const short ID_PS2C_ActivePingCntTimeOut = (short)0x03ef;
		/// <summary>
		/// The reconnect code is pushed by SendReconnXcode, used by ReconnUseXcode with OK 0x07a2
		/// and Fail 0x07a3, and reloaded through C2LS_Reload4ReconnUseXcode near the end of the
		/// class.
		/// </summary>
		public const short ID_PS2C_SendReconnXcode = (short)0x079e;
		public const short ID_C2PS_ReconnUseXcode = (short)0x079f;
		public const short ID_PS2C_ReconnUseXcodeOK = (short)0x07a2;
		public const short ID_PS2C_ReconnUseXcodeFail = (short)0x07a3;
		/// <summary>
		/// AllocEntryPS answers with one Result id. NotifyGameZoneInfo has no request, and
		/// GetMonitorInfo with its Result holds the highest values here, 0x0bb8 and 0x0bb9.
		/// </summary>
		public const short ID_C2PAS_AllocEntryPS = (short)0x0643;
		public const short ID_PAS2C_AllocEntryPSResult = (short)0x0644;
		public const short ID_PAS2C_NotifyGameZoneInfo = (short)0x09c7;
		public const short ID_C2PAS_GetMonitorInfo = (short)0x0bb8;
		public const short ID_PAS2C_GetMonitorInfoResult = (short)0x0bb9;
		/// <summary>
		/// The two task pushes have no request ids. CheckTaskFinishable at 0x0514 has no reply ids,
		/// while listing, direct finishing and award taking each have a Fail and OK pair.
		/// </summary>
		public const short ID_LS2C_HasOneTaskFinished = (short)0x086f;
		public const short ID_LS2C_HasOneTaskAppear = (short)0x08b1;
		public const short ID_C2LS_GetTaskList = (short)0x0870;
		public const short ID_LS2C_GetTaskListFail = (short)0x0871;
		public const short ID_LS2C_GetTaskListOK = (short)0x0872;
		public const short ID_C2LS_CheckTaskFinishable = (short)0x0514;
		public const short ID_C2LS_DirectFinishTask = (short)0x0873;
		public const short ID_LS2C_DirectFinishTaskFail = (short)0x0874;
		public const short ID_LS2C_DirectFinishTaskOK = (short)0x0875;
		public const short ID_C2LS_TakeTaskAward = (short)0x08c8;
		public const short ID_LS2C_TakeTaskAwardFail = (short)0x08c9;
		public const short ID_LS2C_TakeTaskAwardOK = (short)0x08ca;
		/// <summary>
		/// RecNewGuidePos has request 0x04fe but Fail and OK at 0x064b and 0x064c. The troop gift
		/// for the guide stays consecutive at 0x0515 to 0x0517.
		/// </summary>
		public const short ID_C2LS_RecNewGuidePos = (short)0x04fe;
		public const short ID_LS2C_RecNewGuidePosFail = (short)0x064b;
		public const short ID_LS2C_RecNewGuidePosOK = (short)0x064c;
		public const short ID_C2LS_PresentTroop4NewGuide = (short)0x0515;
		public const short ID_LS2C_PresentTroop4NewGuideFail = (short)0x0516;
		public const short ID_LS2C_PresentTroop4NewGuideOK = (short)0x0517;
		/// <summary>
		/// Troop training leaves wide gaps: Finish is 0x0477 with Fail 0x047c and OK 0x0481, and
		/// Cancel's OK is 0x048d. TroopTrainUpdate at 0x056a has no reply ids, unlike the tight run
		/// used for magic practice.
		/// </summary>
		public const short ID_C2LS_TroopTrainAdd = (short)0x0474;
		public const short ID_LS2C_TroopTrainAddFail = (short)0x0475;
		public const short ID_LS2C_TroopTrainAddOK = (short)0x0476;
		public const short ID_C2LS_TroopTrainUpdate = (short)0x056a;
		public const short ID_C2LS_TroopTrainFinish = (short)0x0477;
		public const short ID_LS2C_TroopTrainFinishFail = (short)0x047c;
		public const short ID_LS2C_TroopTrainFinishOK = (short)0x0481;
		public const short ID_C2LS_TroopTrainCancel = (short)0x0482;
		public const short ID_LS2C_TroopTrainCancelFail = (short)0x0488;
		public const short ID_LS2C_TroopTrainCancelOK = (short)0x048d;
		public const short ID_C2LS_TroopTrainAccelerate = (short)0x048f;
		public const short ID_LS2C_TroopTrainAccelerateFail = (short)0x0492;
		public const short ID_LS2C_TroopTrainAccelerateOK = (short)0x049a;
		/// <summary>
		/// TroopNumUpdate has no reply ids. The troop upgrade triples skip values, for example
		/// Launch 0x049f with Fail 0x04a1, and only Cancel and Accelerate run consecutively from
		/// 0x04ac to 0x04b1.
		/// </summary>
		public const short ID_C2LS_TroopNumUpdate = (short)0x049b;
		public const short ID_C2LS_TroopUpgradeLaunch = (short)0x049f;
		public const short ID_LS2C_TroopUpgradeLaunchFail = (short)0x04a1;
		public const short ID_LS2C_TroopUpgradeLaunchOK = (short)0x04a2;
		public const short ID_C2LS_TroopUpgradeFinish = (short)0x04a4;
		public const short ID_LS2C_TroopUpgradeFinishFail = (short)0x04a7;
		public const short ID_LS2C_TroopUpgradeFinishOK = (short)0x04a8;
		public const short ID_C2LS_TroopUpgradeCancel = (short)0x04ac;
		public const short ID_LS2C_TroopUpgradeCancelFail = (short)0x04ad;
		public const short ID_LS2C_TroopUpgradeCancelOK = (short)0x04ae;
		public const short ID_C2LS_TroopUpgradeAccelerate = (short)0x04af;
		public const short ID_LS2C_TroopUpgradeAccelerateFail = (short)0x04b0;
		public const short ID_LS2C_TroopUpgradeAccelerateOK = (short)0x04b1;
		/// <summary>
		/// Video upload lists OK (0x056c) before Fail (0x0570). CheckFightVideo's request is 0x0571
		/// but its replies are 0x0576 and 0x0577, with DownloadFightVideo's three ids at 0x0573 to
		/// 0x0575 between them.
		/// </summary>
		public const short ID_C2UDS_UploadFightVideo = (short)0x056b;
		public const short ID_UDS2C_UploadFightVideoOK = (short)0x056c;
		public const short ID_UDS2C_UploadFightVideoFail = (short)0x0570;
		public const short ID_C2UDS_CheckFightVideo = (short)0x0571;
		public const short ID_UDS2C_CheckFightVideoOK = (short)0x0576;
		public const short ID_UDS2C_CheckFightVideoFail = (short)0x0577;
		public const short ID_C2UDS_DownloadFightVideo = (short)0x0573;
		public const short ID_UDS2C_DownloadFightVideoOK = (short)0x0574;
		public const short ID_UDS2C_DownloadFightVideoFail = (short)0x0575;
		/// <summary>
		/// These LS2C update ids have no request ids. Train and practice each have an Update and a
		/// Delete id, goods have Update, Receive and Consume ids, and the remaining kinds have an
		/// Update id only.
		/// </summary>
		public const short ID_LS2C_UpdateUserInfo2C = (short)0x04a5;
		public const short ID_LS2C_UpdateUserCash2C = (short)0x04e1;
		public const short ID_LS2C_UpdateUserRole2C = (short)0x04a6;
		public const short ID_LS2C_UpdateUserMoney2C = (short)0x04e6;
		public const short ID_LS2C_UpdateUserGoods2C = (short)0x04a9;
		public const short ID_LS2C_ReceiveUserGoods2C = (short)0x04aa;
		public const short ID_LS2C_ConsumeUserGoods2C = (short)0x04ab;
		public const short ID_LS2C_UpdateUserBuild2C = (short)0x0429;
		public const short ID_LS2C_UpdateUserTrain2C = (short)0x042a;
		public const short ID_LS2C_DeleteUserTrain2C = (short)0x042b;
		public const short ID_LS2C_UpdateUserPractice2C = (short)0x0587;
		public const short ID_LS2C_DeleteUserPractice2C = (short)0x0588;
		public const short ID_LS2C_UpdateUserDebris2C = (short)0x0533;
		public const short ID_LS2C_UpdateUserTroop2C = (short)0x042c;
		public const short ID_LS2C_UpdateUserMagic2C = (short)0x0589;
		public const short ID_LS2C_UpdateUserBeast2C = (short)0x070e;
		/// <summary>
		/// Registration, password change and both login forms are AS triples with Fail directly
		/// after the request and OK several values later, for example login 0x0453, Fail 0x0454, OK
		/// 0x0458.
		/// </summary>
		public const short ID_C2AS_UserRegAccount = (short)0x0494;
		public const short ID_AS2C_UserRegAccountFail = (short)0x0495;
		public const short ID_AS2C_UserRegAccountOK = (short)0x0499;
		public const short ID_C2AS_UserChangePass = (short)0x0a17;
		public const short ID_AS2C_UserChangePassFail = (short)0x0a18;
		public const short ID_AS2C_UserChangePassOK = (short)0x0a1c;
		public const short ID_C2AS_UserLogin = (short)0x0453;
		public const short ID_AS2C_UserLoginFail = (short)0x0454;
		public const short ID_AS2C_UserLoginOK = (short)0x0458;
		public const short ID_C2AS_UserLoginWithMacCode = (short)0x046c;
		public const short ID_AS2C_UserLoginWithMacCodeFail = (short)0x046d;
		public const short ID_AS2C_UserLoginWithMacCodeOK = (short)0x0471;
		/// <summary>
		/// After login, UserNeedCreateRole (0x0479) and AllowUserEnterGame (0x04c1) stand without
		/// C2 ids. They lead to either the create-role ids or the enter-game ids below.
		/// </summary>
		public const short ID_AS2C_UserNeedCreateRole = (short)0x0479;
		public const short ID_AS2C_AllowUserEnterGame = (short)0x04c1;
		/// <summary>
		/// A successful entry is sent as parts Send1 to Send7 and Send10, then SendOver, with 8 and
		/// 9 absent. Values do not rise with the part number: Send3 is 0x0417, below Send1 at
		/// 0x047f.
		/// </summary>
		public const short ID_C2LS_UserEnterGame = (short)0x04c2;
		public const short ID_LS2C_UserEnterGameFail = (short)0x045b;
		public const short ID_LS2C_UserEnterGameOK_Send1 = (short)0x047f;
		public const short ID_LS2C_UserEnterGameOK_Send2 = (short)0x0480;
		public const short ID_LS2C_UserEnterGameOK_Send3 = (short)0x0417;
		public const short ID_LS2C_UserEnterGameOK_Send4 = (short)0x0418;
		public const short ID_LS2C_UserEnterGameOK_Send5 = (short)0x0534;
		public const short ID_LS2C_UserEnterGameOK_Send6 = (short)0x058a;
		public const short ID_LS2C_UserEnterGameOK_Send7 = (short)0x0419;
		public const short ID_LS2C_UserEnterGameOK_Send10 = (short)0x070f;
		public const short ID_LS2C_UserEnterGameOK_SendOver = (short)0x0483;
		/// <summary>
		/// WillDisconnect uses a bare S2C prefix, unlike every other id in this class. UserLogout
		/// is a C2AS id with no reply ids.
		/// </summary>
		public const short ID_S2C_WillDisconnect = (short)0x06fe;
		public const short ID_C2AS_UserLogout = (short)0x0467;
		/// <summary>
		/// Role creation replies with Send1, Send2, Send3 and Send5 and then SendOver, a shorter
		/// set than entering the game. Its Send3 (0x041f) differs from the enter-game Send3
		/// (0x0417).
		/// </summary>
		public const short ID_C2LS_UserCreateRole = (short)0x0484;
		public const short ID_LS2C_UserCreateRoleFail = (short)0x0485;
		public const short ID_LS2C_UserCreateRoleOK_Send1 = (short)0x0490;
		public const short ID_LS2C_UserCreateRoleOK_Send2 = (short)0x0491;
		public const short ID_LS2C_UserCreateRoleOK_Send3 = (short)0x041f;
		public const short ID_LS2C_UserCreateRoleOK_Send5 = (short)0x0538;
		public const short ID_LS2C_UserCreateRoleOK_SendOver = (short)0x0493;
		/// <summary>
		/// These are LS2C notices with no request ids: expired goods (two ids), role level-up,
		/// continuous login award and VIP change.
		/// </summary>
		public const short ID_LS2C_UserHasExpiredGoods = (short)0x0510;
		public const short ID_LS2C_UserGoodsExpired = (short)0x0511;
		public const short ID_LS2C_UserRoleLevelUp = (short)0x0524;
		public const short ID_LS2C_HasContinousLoginAward = (short)0x0732;
		public const short ID_LS2C_VipChanged = (short)0x09c6;
		/// <summary>
		/// The reload reply uses the same part names as entering the game, Send1 to Send7, Send10
		/// and SendOver, but every value differs, for example Send3 0x0420 against 0x0417. Its Fail
		/// id 0x0833 sits above its SendOver 0x0832, so handlers must match each part by its own
		/// constant.
		/// </summary>
		public const short ID_C2LS_Reload4ReconnUseXcode = (short)0x082c;
		public const short ID_LS2C_Reload4ReconnUseXcodeFail = (short)0x0833;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send1 = (short)0x082e;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send2 = (short)0x082f;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send3 = (short)0x0420;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send4 = (short)0x0421;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send5 = (short)0x0539;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send6 = (short)0x058c;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send7 = (short)0x0422;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_Send10 = (short)0x0717;
		public const short ID_LS2C_Reload4ReconnUseXcodeOK_SendOver = (short)0x0832;
	}
	/** METHODS -- end */
}
