// Part of the game server's stand-in (the real server is not here): the relationship chart
// (MenuStoryCorrelation). correlation/correlationList answers each union of mst_union with its
// characters (mst_chara) and, per character, its relations from the master story/mst_correlation
// (mst_correlation_id = the character's talk_id_base + chara id * 10000 + n, the ids the menu looks its
// talk up by), each new (status 2) until the user reads it; correlation/readCorrelation answers the
// pair's talk and records the read; correlation/favoriteChara sets the leader the main menu shows.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>A relation id or a character that the masters do not hold.</summary>
        public const int ErrorUnknownCorrelation = 301;

        /// <summary>userID -> the mst_correlation_id of the relations the user has read.</summary>
        public readonly Dictionary<string, HashSet<uint>> CorrelationsRead = new Dictionary<string, HashSet<uint>>();

        // correlation/correlationList (MenuStoryCorrelation.Init): the unions in their order, under the key the menu reads.
        [Route("correlation/correlationList")]
        object CorrelationList(Dictionary<string, string> args)
        {
            HashSet<uint> read = SetOf(CorrelationsRead, Arg(args, "userID"));
            var relations = MasterRows("mst_correlation");
            var charas = MasterRows("mst_chara");
            var unions = MasterRows("mst_union").OrderBy(u => MstU(u, "sort")).Select(u => (object)new Dictionary<string, object>
            {
                ["mst_union_id"] = MstU(u, "mst_union_id"),
                ["charaList"] = charas.Where(c => MstU(c, "mst_union_id") == MstU(u, "mst_union_id")).OrderBy(c => MstU(c, "union_sort")).Select(c => (object)new Dictionary<string, object>
                {
                    ["mst_chara_id"] = MstU(c, "mst_chara_id"),
                    ["correlationList"] = relations.Where(r => MstU(r, "mst_chara_id") == MstU(c, "mst_chara_id")).OrderBy(r => MstU(r, "sort")).Select(r => (object)new Dictionary<string, object>
                    {
                        ["mst_correlation_id"] = MstU(r, "mst_correlation_id"),
                        ["correlation_chara_id"] = MstU(r, "correlation_chara_id"),
                        ["status"] = read.Contains(MstU(r, "mst_correlation_id")) ? 3 : 2,
                    }).ToList(),
                }).ToList(),
            }).ToList();
            return new Dictionary<string, object> { ["deckName"] = unions };
        }

        // correlation/readCorrelation (MenuStoryCorrelationItem.OnClickRelationChara): the pair's talk, and the
        // union of the related character (the popup's button opens its stories); the relation is read from now on.
        [Route("correlation/readCorrelation")]
        object ReadCorrelation(Dictionary<string, string> args)
        {
            uint id = UintArg(args, "mstCorrelationID");
            var relation = MasterRows("mst_correlation").FirstOrDefault(r => MstU(r, "mst_correlation_id") == id);
            if (relation == null) throw new ApiError(ErrorUnknownCorrelation, "相関図", "この関係は見られません。");
            var chara = MasterRows("mst_chara").FirstOrDefault(c => MstU(c, "mst_chara_id") == MstU(relation, "correlation_chara_id"));
            uint union = chara == null ? 0u : MstU(chara, "mst_union_id");
            SetOf(CorrelationsRead, Arg(args, "userID")).Add(id);
            return new Dictionary<string, object>
            {
                ["correlationTitle"] = MstS(relation, "correlation_title"),
                ["correlationTxt"] = MstS(relation, "correlation_txt"),
                ["mstUnionID"] = union,
                ["buttonTxt"] = MstS(MasterRows("mst_union").FirstOrDefault(u => MstU(u, "mst_union_id") == union) ?? new Dictionary<string, JsonElement>(), "union_name"),
            };
        }

        // correlation/favoriteChara (MenuStoryCorrelationItem.OnClickFavo): the character becomes the user's leader.
        [Route("correlation/favoriteChara")]
        object FavoriteChara(Dictionary<string, string> args)
        {
            uint chara = UintArg(args, "mstCharaID");
            if (!MasterRows("mst_chara").Any(c => MstU(c, "mst_chara_id") == chara)) throw new ApiError(ErrorUnknownCorrelation, "相関図", "このキャラクターはいません。");
            FavoriteCharas[Arg(args, "userID")] = chara;
            return new Dictionary<string, object>();
        }
    }
}
