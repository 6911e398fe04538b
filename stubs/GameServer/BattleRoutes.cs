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

        public sealed class BattleRecord
        {
            public uint AreaId, QuestId;
            public bool Won, Reported;
            /// <summary>What battle/generator answered, answered again by battle/battleComeback while unreported.</summary>
            public Dictionary<string, object> Answer;
        }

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
            foreach (var quest in MasterRows("mst_quest").OrderBy(q => MstU(q, "sort_no")))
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
            return new Dictionary<string, object> { ["questList"] = quests, ["appearBossFlg"] = 0, ["questType"] = 0 };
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

        sealed class BattleFighter { public int Slot; public long Hp, MaxHp, Atk, Def; public uint CardId; }

        // battle/generator (MenuStageBattleSelect.GoBattle): plays the battle and answers its log.
        [Route("battle/generator")]
        object BattleGenerator(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            uint areaId = QuestArg(args, "areaID");
            var area = MasterRows("mst_area").FirstOrDefault(a => MstU(a, "mst_area_id") == areaId);
            if (area == null) throw new ArgumentException("no area " + areaId);
            var cards = MasterRows("mst_card");
            var players = new List<BattleFighter>();
            for (int i = 1; i <= BattleCharaMax; i++)
            {
                var card = cards.FirstOrDefault(c => MstU(c, "mst_card_id") == QuestArg(args, "mstCardID" + i) && QuestArg(args, "mstCardID" + i) != 0);
                if (card != null)
                    players.Add(new BattleFighter { Slot = players.Count, CardId = MstU(card, "mst_card_id"), Hp = MstU(card, "hp"), MaxHp = MstU(card, "hp"), Atk = MstU(card, "atk"), Def = MstU(card, "def") });
            }
            if (players.Count == 0) throw new ArgumentException("empty deck");
            // The area's enemies grow with its number.
            uint no = Math.Max(1u, MstU(area, "area_no"));
            var enemies = Enumerable.Range(0, (int)Math.Clamp(MstU(area, "appear_enemy_count"), 1u, (uint)BattleCharaMax))
                .Select(i => new BattleFighter { Slot = i, CardId = (uint)(i + 1), Hp = 400 * no, MaxHp = 400 * no, Atk = 150 * no, Def = 100 * no }).ToList();

            var log = PlayFight(players, enemies, out bool won);
            Battles[user] = new BattleRecord { AreaId = areaId, QuestId = MstU(area, "mst_quest_id"), Won = won };

            var wave = new Dictionary<string, object>
            {
                ["waveID"] = 1, ["waveKind"] = 0, ["battleNum"] = 1, ["nextEventID"] = 0, ["waveStatus"] = 0,
                ["bossAppearUINum"] = 0, ["bgmID"] = 1, ["magniType"] = 0, ["battleEffect"] = 0,
                ["battleLog"] = log,
                ["userCardList"] = players.Select(p => (object)new Dictionary<string, object> { ["user_card_id"] = p.Slot + 1, ["mst_card_id"] = p.CardId, ["hp"] = p.MaxHp, ["max_hp"] = p.MaxHp }).ToList(),
                // Every enemy slot is listed; an empty slot is null.
                ["enemyList"] = Enumerable.Range(0, BattleCharaMax).Select(i => i >= enemies.Count ? null : (object)new Dictionary<string, object> { ["mst_enemy_id"] = enemies[i].CardId, ["enemy_name"] = "Enemy " + enemies[i].CardId, ["enemy_image"] = enemies[i].CardId, ["element_id"] = 1, ["weapon_id"] = 1, ["hp"] = enemies[i].MaxHp, ["max_hp"] = enemies[i].MaxHp }).ToList(),
                ["rewardList"] = new List<object>(),
            };
            return Battles[user].Answer = new Dictionary<string, object>
            {
                ["battleComeBackID"] = 0,
                ["recoveryPoint"] = 3, ["maxRecoveryPoint"] = 3,
                ["questListType"] = args.TryGetValue("questListType", out var type) && int.TryParse(type, out var t) ? t : 0,
                ["areaID"] = areaId,
                ["wave"] = new List<object> { wave },
            };
        }

        // One log entry: who acts, and everyone's hp after it.
        /// <summary>
        /// Plays a fight turn by turn: the sides alternate (0 the player's side, 1 the foes), each living
        /// card hits the first living foe. Returns the log as the game's replay reads it; out of turns
        /// the battle is lost.
        /// </summary>
        List<object> PlayFight(List<BattleFighter> players, List<BattleFighter> enemies, out bool playerWon)
        {
            var log = new List<object>();
            bool? won = null;
            for (uint turn = 1; turn <= BattleTurnMax && won == null; turn++)
            {
                uint sub = 0;
                foreach (var (side, foes, team) in new[] { (players, enemies, 0u), (enemies, players, 1u) })
                {
                    foreach (var actor in side.Where(f => f.Hp > 0).ToList())
                    {
                        if (actor.Hp <= 0 || won != null) continue;
                        var target = foes.First(f => f.Hp > 0);
                        long damage = Math.Max(1, actor.Atk - target.Def / 2);
                        target.Hp = Math.Max(0, target.Hp - damage);
                        var entry = LogEntry(turn, ++sub, actor, team, players, enemies);
                        entry["actionType"] = 0;
                        entry["targetID"] = (target.Slot + 1).ToString();
                        entry["targetTeam"] = 1 - team;
                        entry["damage" + (target.Slot + 1)] = damage.ToString();
                        entry["targetState" + (target.Slot + 1)] = target.Hp > 0 ? 0 : 1;
                        log.Add(entry);
                        if (foes.All(f => f.Hp <= 0))
                        {
                            won = team == 0;
                            var end = LogEntry(turn, ++sub, actor, team, players, enemies);
                            end["annihilationType"] = team == 0 ? 2 : 1;
                            log.Add(end);
                        }
                    }
                }
            }
            if (won == null)
            {
                won = false;
                var end = LogEntry(BattleTurnMax, 0, players[0], 0, players, enemies);
                end["annihilationType"] = 1;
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
                ["actionType"] = 0, ["actionTypeValue"] = 0, ["criticalType"] = 0, ["annihilationType"] = 0,
            };
            foreach (var p in players) entry["userHP" + (p.Slot + 1)] = p.Hp;
            foreach (var e in enemies) entry["enemyHP" + (e.Slot + 1)] = e.Hp;
            return entry;
        }

        // battle/result (BattleManager.APIResult): closes the user's battle; a win that the log gave
        // clears the area and pays its exp.
        [Route("battle/result")]
        object BattleResult(Dictionary<string, string> args)
        {
            string user = args.TryGetValue("userID", out var u) ? u : "";
            if (!Battles.TryGetValue(user, out var battle) || battle.Reported) throw new InvalidOperationException("no battle to close");
            battle.Reported = true;
            bool win = QuestArg(args, "isWin") == 1 && battle.Won;
            UserExp.TryGetValue(user, out uint exp);
            uint gained = win ? 10u : 0u;
            UserExp[user] = exp + gained;
            if (win)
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
            return new Dictionary<string, object> { ["resultData"] = resultData, ["userInfo"] = new Dictionary<string, object> { ["stoneHeal"] = 0 } };
        }
    }
}
