// Stand-in for the game's server (the real one is not here): the PvP routes. pvp/battlePlayerList
// answers the asking user's deck (its first five cards) and the other players (FriendRoutes' Players: the registered users)
// holding cards as opponents; pvp/generator plays the sent deck against the opponent's deck, card
// stats from the master (data/Resources/master), and answers the log that BattleManager replays;
// pvp/result closes that battle and keeps each user's wins and losses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>The PvP season (mstPvpID) that the opponent list offers.</summary>
        public uint PvpSeasonId { get; set; } = 1;

        public sealed class PvpRecord
        {
            public uint EnemyUserId, SeasonId;
            public bool Won, Reported;
            /// <summary>What pvp/generator answered, answered again by battle/battleComeback while unreported.</summary>
            public Dictionary<string, object> Answer;
            /// <summary>The fight as played: its log and the heals it offered and the game took.</summary>
            public BattleRecord Fight = new BattleRecord();
        }

        /// <summary>Each user's PvP points: a win adds PvpWinPoints, a loss takes PvpLosePoints (not below 0).</summary>
        public readonly Dictionary<string, int> PvpPoints = new Dictionary<string, int>();
        public const int PvpWinPoints = 10, PvpLosePoints = 5;

        /// <summary>Each user's PvP battles, the last one open until pvp/result.</summary>
        public readonly Dictionary<string, List<PvpRecord>> PvpBattles = new Dictionary<string, List<PvpRecord>>();

        // A deck as DeckInfo reads it: five slots (the game sends mstCardID1..5), an empty slot 0.
        Dictionary<string, object> PvpDeck(string userId)
        {
            var ids = GachaUserOf(userId).Cards.Values.Take(BattleCharaMax).ToList();
            var power = ids.Sum(id => (long)MstU(MasterRows("mst_card").FirstOrDefault(c => MstU(c, "mst_card_id") == id) ?? new Dictionary<string, System.Text.Json.JsonElement>(), "atk"));
            while (ids.Count < BattleCharaMax) ids.Add(0);
            return new Dictionary<string, object> { ["deckName"] = "Deck 1", ["totalPower"] = power, ["mstCardIDs"] = ids };
        }

        // pvp/battlePlayerList (MenuPvPBattleSelect.Init).
        [Route("pvp/battlePlayerList")]
        object PvpBattlePlayerList(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            uint.TryParse(user, NumberStyles.None, CultureInfo.InvariantCulture, out uint id);
            Users.TryGetValue(id, out var account);
            JoinRegisteredUsers(id);
            var enemies = Players.Values.Where(p => p.UserId != id && GachaUserOf(p.UserId.ToString(CultureInfo.InvariantCulture)).Cards.Count > 0)
                .Select(p => (object)new Dictionary<string, object>
                {
                    ["enemyUserID"] = p.UserId, ["enemyUserName"] = p.Name ?? "", ["enemyUserLevel"] = p.Level,
                    ["deckDataList"] = PvpDeck(p.UserId.ToString(CultureInfo.InvariantCulture)),
                    ["battleState"] = PvpBattles.TryGetValue(user, out var done) && done.Any(b => b.Reported && b.EnemyUserId == p.UserId) ? 1 : 0,
                }).ToList();
            return new Dictionary<string, object>
            {
                ["battleUserData"] = new Dictionary<string, object> { ["name"] = account?.Nickname ?? "", ["level"] = account?.Level ?? 1, ["deckDataList"] = new List<object> { PvpDeck(user) } },
                ["enemyUserDataList"] = enemies,
                ["mstPvpID"] = PvpSeasonId,
            };
        }

        List<BattleFighter> PvpFighters(IEnumerable<uint> cardIds)
        {
            var cards = MasterRows("mst_card");
            var list = new List<BattleFighter>();
            foreach (uint id in cardIds)
            {
                var card = id == 0 ? null : cards.FirstOrDefault(c => MstU(c, "mst_card_id") == id);
                if (card != null)
                    list.Add(new BattleFighter { Slot = list.Count, CardId = id, Hp = MstU(card, "hp"), MaxHp = MstU(card, "hp"), Atk = MstU(card, "atk"), Def = MstU(card, "def") });
            }
            return list;
        }

        // pvp/generator (MenuPvPBattleConfirm.GoBattle): plays the battle; the answer is read as one wave (SelectionPanel).
        [Route("pvp/generator")]
        object PvpGenerator(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            uint enemyId = QuestArg(args, "enemyUserID");
            if (!Players.TryGetValue(enemyId, out var enemy)) throw new ArgumentException("no player " + enemyId);
            var players = PvpFighters(DeckCardIds(args));
            var enemies = PvpFighters(GachaUserOf(enemyId.ToString(CultureInfo.InvariantCulture)).Cards.Values.Take(BattleCharaMax));
            if (players.Count == 0 || enemies.Count == 0) throw new ArgumentException("empty deck");

            var record = new PvpRecord { EnemyUserId = enemyId, SeasonId = QuestArg(args, "mstPvpID") };
            var log = PlayFight(players, enemies, 1, record.Fight, out record.Won);
            record.Fight.Logs[0] = log;
            if (!PvpBattles.ContainsKey(user)) PvpBattles[user] = new List<PvpRecord>();
            PvpBattles[user].Add(record);

            Func<BattleFighter, object> card = f => new Dictionary<string, object> { ["user_card_id"] = f.Slot + 1, ["mst_card_id"] = f.CardId, ["hp"] = f.MaxHp, ["max_hp"] = f.MaxHp };
            return PvpBattles[user].Last().Answer = new Dictionary<string, object>
            {
                ["recoveryPoint"] = BattleRecoveryMax, ["maxRecoveryPoint"] = BattleRecoveryMax, ["questListType"] = 0,
                ["enemyUserName"] = enemy.Name ?? "",
                ["waveID"] = 1, ["waveKind"] = 0, ["battleNum"] = 1, ["nextEventID"] = 0, ["waveStatus"] = 0, ["bgmID"] = 1,
                ["battleLog"] = log,
                ["userCardList"] = players.Select(card).ToList(),
                ["enemyCardList"] = enemies.Select(card).ToList(),
                ["enemyList"] = new List<object>(),
                ["rewardList"] = new List<object>(),
            };
        }

        // pvp/result (BattleManager.APIResult): closes the user's open PvP battle; a win counts only if the log gave it.
        [Route("pvp/result")]
        object PvpResult(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            var battle = PvpBattles.TryGetValue(user, out var list) ? list.LastOrDefault() : null;
            if (battle == null || battle.Reported) throw new ApiError(ErrorBadRequest, "", "no PvP battle to close");
            battle.Reported = true;
            battle.Won = battle.Won && QuestArg(args, "isWin") == 1;
            PvpPoints.TryGetValue(user, out int points);
            PvpPoints[user] = battle.Won ? points + PvpWinPoints : Math.Max(0, points - PvpLosePoints);
            return NoRewardResult(user);
        }

        /// <summary>A fight's result that pays no exp and no rewards (PvP, a raid boss), as BattleManager.APIResult reads it.</summary>
        Dictionary<string, object> NoRewardResult(string user)
        {
            var resultData = new Dictionary<string, object>
            {
                ["userInfo"] = new Dictionary<string, object> { ["exp"] = 0, ["beforeExp"] = 0, ["beforeLevel"] = 1, ["afterLevel"] = 1, ["userMaxLevel"] = 100 },
                ["waveReward"] = new List<object>(), ["areaReward"] = new List<object>(),
            };
            return new Dictionary<string, object> { ["resultData"] = resultData, ["userInfo"] = StoneInfo(user) };
        }

        // pvp/recovery (BattleManager.APIHeal in a PvP battle): the heal that the open battle's log offered at that turn.
        [Route("pvp/recovery")]
        object PvpRecovery(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            var battle = PvpBattles.TryGetValue(user, out var list) ? list.LastOrDefault() : null;
            if (battle == null || battle.Reported) throw new ApiError(ErrorBadRequest, "", "no open PvP battle");
            PayHeal(battle.Fight, 0, QuestArg(args, "turnID"));
            return new Dictionary<string, object> { ["userInfo"] = StoneInfo(user) };
        }
    }
}
