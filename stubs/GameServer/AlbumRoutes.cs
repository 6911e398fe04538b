// Part of the game server's stand-in (the real server is not here): the album. album/albumList
// answers, per character of the card master (data/Resources/master/card/mst_card.json), the
// character's name (mst_chara.json) and cards and which of them the user has got (albumFlg 1); album/detail answers one card
// of the album by its card number (the user's own card when held) and whether the user holds the
// card it evolves into. The user's cards are those the gacha routes keep. album/addAlbum moves
// cards from the user into the album (as card/leave refuses, it refuses a locked or deck card),
// album/releaseAlbum takes a card out of the album.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        /// <summary>One row of the card master, as far as the album needs it.</summary>
        sealed class AlbumCard
        {
            public uint MstCardId, CardNo, CharaId, EvolutionCardId;
            public int SaleCount;
        }

        List<AlbumCard> albumCards;
        // mst_chara_id -> chara_name, from mst_chara.json beside the card master.
        readonly Dictionary<uint, string> albumCharaNames = new Dictionary<uint, string>();

        // The card master, read once from the folder beside the download folder.
        List<AlbumCard> AlbumCards()
        {
            if (albumCards != null) return albumCards;
            albumCards = new List<AlbumCard>();
            string path = DownloadFolder == null ? null : Path.Combine(DownloadFolder, "..", "master", "card", "mst_card.json");
            if (path == null || !File.Exists(path)) return albumCards;
            foreach (JsonElement row in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateArray())
                albumCards.Add(new AlbumCard
                {
                    MstCardId = row.GetProperty("mst_card_id").GetUInt32(),
                    CardNo = row.GetProperty("card_no").GetUInt32(),
                    CharaId = row.GetProperty("mst_chara_id").GetUInt32(),
                    EvolutionCardId = row.GetProperty("evolution_card_id").GetUInt32(),
                    SaleCount = row.GetProperty("self_sale_count").GetInt32(),
                });
            string charas = Path.Combine(Path.GetDirectoryName(path), "mst_chara.json");
            if (File.Exists(charas))
                foreach (JsonElement row in JsonDocument.Parse(File.ReadAllText(charas)).RootElement.EnumerateArray())
                    albumCharaNames[row.GetProperty("mst_chara_id").GetUInt32()] = row.GetProperty("chara_name").GetString();
            return albumCards;
        }

        // album/albumList (AlbumRequester.RunAPI): the characters in id order, each with its cards.
        [Route("album/albumList")]
        object AlbumList(Dictionary<string, string> args)
        {
            GachaUser holder = GachaUserOf(Arg(args, "userID"));
            var held = new HashSet<uint>(holder.Cards.Values.Concat(holder.Album));
            var albums = AlbumCards().GroupBy(c => c.CharaId).OrderBy(g => g.Key).Select(g => (object)new Dictionary<string, object>
            {
                ["mstCharaID"] = g.Key,
                ["subheadName"] = albumCharaNames.TryGetValue(g.Key, out string name) ? name : "",
                ["userCardList"] = g.OrderBy(c => c.CardNo).Select(c => new Dictionary<string, object>
                {
                    ["mstCardID"] = c.MstCardId,
                    ["cardNo"] = c.CardNo,
                    ["albumFlg"] = held.Contains(c.MstCardId) ? 1 : 0,
                }).ToList(),
            }).ToList();
            return new Dictionary<string, object> { ["albumList"] = albums };
        }

        // album/detail (AlbumCharaCardSelect.ReqCardDetail): the card of cardNo.
        [Route("album/detail")]
        object AlbumDetail(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            uint cardNo = UIntArg(args, "cardNo", 0);
            AlbumCard card = AlbumCards().FirstOrDefault(c => c.CardNo == cardNo);
            if (card == null) return new Dictionary<string, object>();
            GachaUser user = GachaUserOf(userId);
            uint userCardId = user.Cards.FirstOrDefault(c => c.Value == card.MstCardId).Key;
            Dictionary<string, object> record;
            if (userCardId != 0)
            {
                record = UserCardRecord(userId, userCardId, user);
            }
            else
            {
                // A card the user has not got: the master card at level 1, held by nobody.
                record = new Dictionary<string, object> { ["user_card_id"] = 0, ["user_id"] = 0, ["mst_card_id"] = card.MstCardId, ["card_no"] = card.CardNo, ["level"] = 1 };
            }
            bool evolved = card.EvolutionCardId != 0 && user.Cards.ContainsValue(card.EvolutionCardId);
            return new Dictionary<string, object> { ["UserCardData"] = record, ["haveEvolutionFlg"] = evolved ? 1 : 0 };
        }
    
        // album/addAlbum (AddAlbum): the user's cards of mstCardIDs go into the album.
        [Route("album/addAlbum")]
        object AddAlbum(Dictionary<string, string> args)
        {
            string userId = Arg(args, "userID");
            List<uint> taken = TakeCards(userId, Arg(args, "mstCardIDs"));
            if (taken == null) return null;
            GachaUserOf(userId).Album.UnionWith(taken);
            return new Dictionary<string, object> { ["userCardDataList"] = UserCardRecords(userId) };
        }

        // album/releaseAlbum (CardStatus.ReqRemoveAlbum): the card of mstCardID leaves the album; a card not put there is refused.
        [Route("album/releaseAlbum")]
        object ReleaseAlbum(Dictionary<string, string> args)
        {
            return GachaUserOf(Arg(args, "userID")).Album.Remove(UIntArg(args, "mstCardID", 0)) ? new Dictionary<string, object>() : null;
        }
    }
}
