// Stand-in for the game's server (the real one is not here): the quest routes. It lists the quests
// and areas of the master tables (data/Resources/master), offers helpers, and plays a battle on
// battle/generator: the deck's cards (their master hp/atk/def) against the area's enemies, turn by
// turn, written down as the battle log that the game's BattleManager replays. battle/result pays
// the area's reward for a win and takes nothing else.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        const int BattleCharaMax = 5, BattleTurnMax = 30;

        /// <summary>The battles asked for (userID and areaID) and their outcome, by user.</summary>
        public readonly Dictionary<string, BattleRecord> Battles = new Dictionary<string, BattleRecord>();

        /// <summary>The areas each user has won, and the exp each user got.</summary>
        public readonly Dictionary<string, HashSet<uint>> ClearedAreas = new Dictionary<string, HashSet<uint>>();
        public readonly Dictionary<string, uint> UserExp = new Dictionary<string, uint>();

        /// <summary>
        /// A battle as the server played it: its cards (hp as the log left them), each wave's foes and
        /// log, the heals its log offered (one recovery point each) and those the game took, its continues.
        /// </summary>
        public sealed class BattleRecord
        {
            public uint AreaId, QuestId;
            public int QuestListType, LostWave = -1, Continues;
            public bool Won, Reported;
            /// <summary>What battle/generator answered, answered again by battle/battleComeback while unreported.</summary>
            public Dictionary<string, object> Answer;
            public uint RecoveryPoint = BattleRecoveryMax;
            /// <summary>The points the battle had when its log (or a continue's) was played from: what the game starts with.</summary>
            public uint StartRecoveryPoint = BattleRecoveryMax;
            public List<BattleFighter> Players = new List<BattleFighter>();
            public readonly List<List<BattleFighter>> Waves = new List<List<BattleFighter>>();
            public readonly Dictionary<int, List<object>> Logs = new Dictionary<int, List<object>>();
            public readonly List<(int Wave, uint Turn)> HealsTaken = new List<(int, uint)>();
        }

        /// <summary>The recovery points a battle starts with, and the stones a continue costs (BattleConfig.s_READONLY_USE_CONTINUE_STONE).</summary>
        public const uint BattleRecoveryMax = 3;
        public const int ContinueStones = 1;

        static List<Dictionary<string, JsonElement>> MasterRows(string name)
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var found = Directory.Exists(Path.Combine(dir.FullName, "data", "Resources", "master"))
                    ? Directory.GetFiles(Path.Combine(dir.FullName, "data", "Resources", "master"), name + ".json", SearchOption.AllDirectories) : new string[0];
                if (found.Length > 0)
                    return JsonSerializer.Deserialize<List<Dictionary<string, JsonElement>>>(File.ReadAllText(found[0]));
            }
            return new List<Dictionary<string, JsonElement>>();
        }

        static uint MstU(Dictionary<string, JsonElement> row, string key) => row.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetUInt32() : 0u;

        static uint QuestArg(Dictionary<string, string> args, string key) => args.TryGetValue(key, out var v) && uint.TryParse(v, out var n) ? n : 0u;

        // battle/questList (MenuStageBattleSelect): the quests with their areas, which need the one before to be won.
        [Route("battle/questList")]
        object QuestList(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            ClearedAreas.TryGetValue(user, out var cleared);
            var areas = MasterRows("mst_area");
            var quests = new List<object>();
            // The event's list (questListType 3, GameConfig.StoryType.Event) has quests only while a raid event is on.
            bool eventList = QuestArg(args, "questListType") == 3;
            foreach (var quest in MasterRows("mst_quest").Where(q => !eventList || Raid != null).OrderBy(q => MstU(q, "sort_no")))
            {
                var list = new List<object>();
                bool open = true;
                foreach (var area in areas.Where(a => MstU(a, "mst_quest_id") == MstU(quest, "mst_quest_id")).OrderBy(a => MstU(a, "sort_no")))
                {
                    bool won = cleared != null && cleared.Contains(MstU(area, "mst_area_id"));
                    list.Add(new Dictionary<string, object>
                    {
                        ["areaID"] = MstU(area, "mst_area_id"),
                        ["useBp"] = MstU(area, "use_ap"),
                        ["possibleFlg"] = open ? 1 : 0,
                        ["mission1_complete_flg"] = won ? 1 : 0,
                        ["mission2_complete_flg"] = 0,
                        ["mission3_complete_flg"] = 0,
                        ["enemyDataList"] = new List<object>(),
                        ["rewardDataList"] = new List<object>(),
                    });
                    open = won;
                }
                quests.Add(new Dictionary<string, object> { ["questID"] = MstU(quest, "mst_quest_id"), ["areaList"] = list, ["listImage"] = "quest_" + MstU(quest, "mst_quest_id") });
            }
            // The decks and the user (BP) go with the list (the game takes them from any answer): the troop select checks them.
            var answer = new Dictionary<string, object> { ["questList"] = quests, ["appearBossFlg"] = eventList && Raid != null && RaidUserOf(user).BossIndex >= 0 ? 1 : 0, ["questType"] = 0, ["userDeckDataList"] = UnitResult(user)["userDeckDataList"] };
            if (Find(args) is User account) answer["userData"] = UserData(account);
            return answer;
        }

        // battle/getHelpUserDataList (PopupHelpSelect): the helpers on offer, one holding each card of the master.
        [Route("battle/getHelpUserDataList")]
        object HelpUserList(Dictionary<string, string> args)
        {
            // Each helper brings the first item of the master as its bonus.
            var item = MasterRows("mst_item").FirstOrDefault() ?? new Dictionary<string, JsonElement>();
            var helpers = MasterRows("mst_card").Select((card, i) => (object)new Dictionary<string, object>
            {
                ["userID"] = 1000 + i, ["mstCardID"] = MstU(card, "mst_card_id"), ["userName"] = "Helper " + (i + 1),
                ["cardLevel"] = 1, ["userLevel"] = 1, ["friendFlg"] = 0, ["totalPower"] = MstU(card, "atk"),
                ["helpPoint"] = 10, ["mstItemID"] = MstU(item, "mst_item_id"), ["friendType"] = 0,
            }).ToList();
            return new Dictionary<string, object> { ["helpUserDataList"] = helpers };
        }

        public sealed class BattleFighter { public int Slot; public long Hp, MaxHp, Atk, Def; public uint CardId; }

        public const int ErrorBadRequest = 1, ErrorNoBattlePoint = 2, ErrorNoStone = 3;

        // battle/generator (MenuStageBattleSelect.GoBattle): takes the area's BP and plays the battle:
        // the deck's cards and the helper's card against each of the area's waves.
        [Route("battle/generator")]
        object BattleGenerator(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            uint areaId = QuestArg(args, "areaID");
            var area = MasterRows("mst_area").FirstOrDefault(a => MstU(a, "mst_area_id") == areaId);
            if (area == null) throw new ApiError(ErrorBadRequest, "", "no area " + areaId);
            var cards = MasterRows("mst_card");
            var players = new List<BattleFighter>();
            uint[] deck = DeckCardIds(args);
            foreach (uint id in deck.Append(QuestArg(args, "helpCardID")))
            {
                var card = id == 0 || players.Count == BattleCharaMax ? null : cards.FirstOrDefault(c => MstU(c, "mst_card_id") == id);
                if (card != null)
                    players.Add(new BattleFighter { Slot = players.Count, CardId = id, Hp = MstU(card, "hp"), MaxHp = MstU(card, "hp"), Atk = MstU(card, "atk"), Def = MstU(card, "def") });
            }
            if (players.Count == 0 || deck[0] == 0) throw new ApiError(ErrorBadRequest, "", "empty deck");
            User account = Find(args);
            int useBp = (int)MstU(area, "use_ap");
            if (account != null && account.Bp < useBp) throw new ApiError(ErrorNoBattlePoint, "", "too little BP");
            if (account != null) account.Bp -= useBp;

            // The area's enemies grow with its number; each wave brings its own.
            uint no = Math.Max(1u, MstU(area, "area_no"));
            var battle = new BattleRecord { AreaId = areaId, QuestId = MstU(area, "mst_quest_id"), Players = players, QuestListType = (int)QuestArg(args, "questListType") };
            for (int w = 0; w < Math.Max(1u, MstU(area, "wave_count")); w++)
                battle.Waves.Add(Enumerable.Range(0, (int)Math.Clamp(MstU(area, "appear_enemy_count"), 1u, (uint)BattleCharaMax))
                    .Select(i => new BattleFighter { Slot = i, CardId = (uint)(i + 1), Hp = 300 * no, MaxHp = 300 * no, Atk = 120 * no, Def = 80 * no }).ToList());
            PlayWaves(battle, 0, 1);
            Battles[user] = battle;
            return battle.Answer = BattleData(battle, 0, areaId);
        }

        /// <summary>
        /// Plays the waves from the one given on: the players keep their hp from wave to wave; a lost
        /// wave ends the battle (the waves after it keep an empty log).
        /// </summary>
        void PlayWaves(BattleRecord battle, int fromWave, uint firstTurn)
        {
            bool won = true;
            battle.StartRecoveryPoint = battle.RecoveryPoint;
            for (int w = fromWave; w < battle.Waves.Count; w++)
            {
                if (!won) { battle.Logs[w] = new List<object>(); continue; }
                var log = PlayFight(battle.Players, battle.Waves[w], w == fromWave ? firstTurn : 1, battle, out won);
                if (w == fromWave && battle.Logs.TryGetValue(w, out var before)) { before.AddRange(log); log = before; }
                battle.Logs[w] = log;
                if (!won) battle.LostWave = w;
            }
            battle.Won = won;
        }

        /// <summary>The battle as QuestStage reads it, its waves from the one given on.</summary>
        Dictionary<string, object> BattleData(BattleRecord battle, int fromWave, uint areaId)
        {
            Func<BattleFighter, object> card = f => new Dictionary<string, object> { ["user_card_id"] = f.Slot + 1, ["mst_card_id"] = f.CardId, ["hp"] = f.MaxHp, ["max_hp"] = f.MaxHp };
            var waves = Enumerable.Range(fromWave, battle.Waves.Count - fromWave).Select(w => (object)new Dictionary<string, object>
            {
                ["waveID"] = w + 1, ["waveKind"] = 0, ["battleNum"] = w + 1, ["nextEventID"] = 0, ["waveStatus"] = 0,
                ["bossAppearUINum"] = 0, ["bgmID"] = 1, ["magniType"] = w + 1, ["battleEffect"] = 0,
                ["battleLog"] = battle.Logs[w],
                ["userCardList"] = battle.Players.Select(card).ToList(),
                // Every enemy slot is listed; an empty slot is null.
                ["enemyList"] = Enumerable.Range(0, BattleCharaMax).Select(i => i >= battle.Waves[w].Count ? null : (object)new Dictionary<string, object> { ["mst_enemy_id"] = battle.Waves[w][i].CardId, ["enemy_name"] = "Enemy " + battle.Waves[w][i].CardId, ["enemy_image"] = battle.Waves[w][i].CardId, ["element_id"] = 1, ["weapon_id"] = 1, ["hp"] = battle.Waves[w][i].MaxHp, ["max_hp"] = battle.Waves[w][i].MaxHp }).ToList(),
                ["rewardList"] = new List<object>(),
            }).ToList();
            return new Dictionary<string, object>
            {
                ["battleComeBackID"] = 0,
                ["recoveryPoint"] = battle.StartRecoveryPoint, ["maxRecoveryPoint"] = BattleRecoveryMax,
                ["questListType"] = battle.QuestListType,
                ["areaID"] = areaId,
                ["wave"] = waves,
            };
        }

        /// <summary>The stones a user holds, as userInfo.stoneHeal answers them (what a continue is paid with).</summary>
        Dictionary<string, object> StoneInfo(string user)
        {
            var holder = GachaUserOf(user);
            return new Dictionary<string, object> { ["stoneHeal"] = holder.FreeStones + holder.PaidStones };
        }

        BattleRecord OpenBattle(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            if (!Battles.TryGetValue(user, out var battle) || battle.Reported) throw new ApiError(ErrorBadRequest, "", "no open battle");
            return battle;
        }

        // battle/recovery (BattleManager.APIHeal): the heal that the log offered at that wave and turn,
        // paid with one of the battle's recovery points.
        [Route("battle/recovery")]
        object BattleRecovery(Dictionary<string, string> args)
        {
            BattleRecord battle = OpenBattle(args);
            PayHeal(battle, (int)QuestArg(args, "waveID") - 1, QuestArg(args, "turnID"));
            return new Dictionary<string, object> { ["userInfo"] = StoneInfo(args["userID"]) };
        }

        /// <summary>Marks the log's heal at that wave and turn as taken; refuses a heal the log did not offer or one taken already.</summary>
        static void PayHeal(BattleRecord battle, int wave, uint turn)
        {
            var offered = battle.Logs.TryGetValue(wave, out var log) ? log.Cast<Dictionary<string, object>>()
                .Where(e => (int)e["actionType"] == 1 && (uint)e["battleTurn"] == turn).Count() : 0;
            if (battle.HealsTaken.Count(h => h == (wave, turn)) >= offered) throw new ApiError(ErrorBadRequest, "", "no heal offered");
            battle.HealsTaken.Add((wave, turn));
        }

        // battle/battleContinue (BattleManager.APIContinue after PurchaseFlow.ReportPurchaseResult): a
        // lost battle goes on for one stone: the player's cards stand up again at full hp from the turn
        // they fell, and the fight is played on from there.
        [Route("battle/battleContinue")]
        object BattleContinue(Dictionary<string, string> args)
        {
            BattleRecord battle = OpenBattle(args);
            int wave = (int)QuestArg(args, "waveID") - 1;
            uint turn = QuestArg(args, "turnID");
            if (battle.Won || wave != battle.LostWave) throw new ApiError(ErrorBadRequest, "", "no lost wave " + (wave + 1));
            var stones = GachaUserOf(args["userID"]);
            if (stones.FreeStones + stones.PaidStones < ContinueStones) throw new ApiError(ErrorNoStone, "", "too few stones");
            int fromFree = Math.Min(stones.FreeStones, ContinueStones);
            stones.FreeStones -= fromFree;
            stones.PaidStones -= ContinueStones - fromFree;
            battle.Continues++;

            // The wave's log from the turn it fell (the game replaces its log from there): that turn's
            // actions, then the cards standing up (the entry the game stands on), then the rest.
            var log = battle.Logs[wave].Cast<Dictionary<string, object>>().ToList();
            var turnEntries = log.Where(e => (uint)e["battleTurn"] == turn && (uint)e["annihilationType"] == 0).Cast<object>().ToList();
            foreach (var p in battle.Players) p.Hp = p.MaxHp;
            var stand = LogEntry(turn, 0, battle.Players[0], 0, battle.Players, battle.Waves[wave]);
            turnEntries.Add(stand);
            battle.Logs[wave] = turnEntries;
            PlayWaves(battle, wave, turn + 1);
            var answer = BattleData(battle, wave, battle.AreaId);
            answer["userInfo"] = StoneInfo(args["userID"]);
            return answer;
        }

        /// <summary>
        /// Plays a fight turn by turn from firstTurn: the sides alternate (0 the player's side, 1 the
        /// foes), each living card hits the first living foe. On its side's turn a player's card below
        /// a third of its hp asks for a heal while the battle has recovery points (the log's heal entry,
        /// its hp back to full). Returns the log as the game's replay reads it; out of turns the battle is lost.
        /// </summary>
        List<object> PlayFight(List<BattleFighter> players, List<BattleFighter> enemies, uint firstTurn, BattleRecord heals, out bool playerWon)
        {
            var log = new List<object>();
            bool? won = null;
            uint turn = firstTurn;
            for (; turn < firstTurn + BattleTurnMax && won == null; turn++)
            {
                uint sub = 0;
                foreach (var (side, foes, team) in new[] { (players, enemies, 0u), (enemies, players, 1u) })
                {
                    foreach (var actor in side.Where(f => f.Hp > 0).ToList())
                    {
                        if (actor.Hp <= 0 || won != null) continue;
                        if (team == 0 && heals.RecoveryPoint > 0 && actor.Hp * 3 < actor.MaxHp)
                        {
                            heals.RecoveryPoint--;
                            actor.Hp = actor.MaxHp;
                            var heal = LogEntry(turn, ++sub, actor, team, players, enemies);
                            heal["actionType"] = 1;
                            heal["targetID"] = (actor.Slot + 1).ToString();
                            heal["targetTeam"] = team;
                            log.Add(heal);
                        }
                        var target = foes.First(f => f.Hp > 0);
                        long damage = Math.Max(1, actor.Atk - target.Def / 2);
                        target.Hp = Math.Max(0, target.Hp - damage);
                        var entry = LogEntry(turn, ++sub, actor, team, players, enemies);
                        entry["targetID"] = (target.Slot + 1).ToString();
                        entry["targetTeam"] = 1 - team;
                        entry["damage" + (target.Slot + 1)] = damage.ToString();
                        entry["targetState" + (target.Slot + 1)] = target.Hp > 0 ? 0 : 1;
                        log.Add(entry);
                        if (foes.All(f => f.Hp <= 0))
                        {
                            won = team == 0;
                            var end = LogEntry(turn, ++sub, actor, team, players, enemies);
                            end["annihilationType"] = team == 0 ? 2u : 1u;
                            log.Add(end);
                        }
                    }
                }
            }
            if (won == null)
            {
                won = false;
                var end = LogEntry(turn - 1, 0, players[0], 0, players, enemies);
                end["annihilationType"] = 1u;
                log.Add(end);
            }
            playerWon = won.Value;
            return log;
        }

        static Dictionary<string, object> LogEntry(uint turn, uint sub, BattleFighter actor, uint team, List<BattleFighter> players, List<BattleFighter> enemies)
        {
            var entry = new Dictionary<string, object>
            {
                ["battleTurn"] = turn, ["subButtleTurn"] = sub, ["playerID"] = (actor.Slot + 1).ToString(), ["playerTeam"] = team,
                ["actionType"] = 0, ["actionTypeValue"] = 0, ["criticalType"] = 0, ["annihilationType"] = 0u,
            };
            foreach (var p in players) entry["userHP" + (p.Slot + 1)] = p.Hp;
            foreach (var e in enemies) entry["enemyHP" + (e.Slot + 1)] = e.Hp;
            return entry;
        }

        // battle/result (BattleManager.APIResult): closes the user's battle: a win that the log gave
        // clears the area and pays its exp; a loss (the continue declined, or a retire) pays nothing.
        [Route("battle/result")]
        object BattleResult(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            BattleRecord battle = OpenBattle(args);
            battle.Reported = true;
            battle.Won = QuestArg(args, "isWin") == 1 && battle.Won;
            UserExp.TryGetValue(user, out uint exp);
            uint gained = battle.Won ? 10u : 0u;
            UserExp[user] = exp + gained;
            if (battle.Won)
            {
                if (!ClearedAreas.ContainsKey(user)) ClearedAreas[user] = new HashSet<uint>();
                ClearedAreas[user].Add(battle.AreaId);
            }
            var resultData = new Dictionary<string, object>
            {
                ["questID"] = battle.QuestId, ["areaID"] = battle.AreaId,
                ["userInfo"] = new Dictionary<string, object> { ["exp"] = exp + gained, ["beforeExp"] = exp, ["beforeLevel"] = 1, ["afterLevel"] = 1, ["userMaxLevel"] = 100 },
                ["waveReward"] = new List<object>(), ["areaReward"] = new List<object>(),
            };
            return new Dictionary<string, object> { ["resultData"] = resultData, ["userInfo"] = StoneInfo(user) };
        }
    }
}
