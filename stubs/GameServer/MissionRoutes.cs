// Part of the game server's stand-in (the real server is not here): the beginner missions.
// mission/beginnerMissionList answers the missions with their state worked out from what the user has
// done on this server (received a present, followed a player, got a login bonus): 1 not cleared,
// 2 cleared, 3 reward taken; mission/receiveBeginnerMissionReward takes one cleared mission's reward
// (missionReceiveType 1) or, once every reward is taken, the complete reward (2); rewards go to the
// present box. The menu's background image is a blank PNG served by GET on a second loopback listener.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        sealed class Mission
        {
            public uint Id;
            public string Name;
            public Func<StandInServer, string, bool> Cleared;
        }

        static readonly Mission[] BeginnerMissions =
        {
            new Mission { Id = 1, Name = "Receive a present", Cleared = (s, user) => s.PresentsOf(user).Any(p => p.Received != null) },
            new Mission { Id = 2, Name = "Follow a player", Cleared = (s, user) => s.Follows.Any(f => f.from.ToString() == user) },
            new Mission { Id = 3, Name = "Get a login bonus", Cleared = (s, user) => s.LoginBonuses.ContainsKey(user) },
        };

        /// <summary>userID -> the beginner missions whose reward was taken (0: the complete reward).</summary>
        public readonly Dictionary<string, HashSet<uint>> MissionRewardsTaken = new Dictionary<string, HashSet<uint>>();

        HashSet<uint> TakenOf(string user)
        {
            HashSet<uint> taken;
            if (!MissionRewardsTaken.TryGetValue(user, out taken)) MissionRewardsTaken[user] = taken = new HashSet<uint>();
            return taken;
        }

        int MissionState(string user, Mission mission)
        {
            return TakenOf(user).Contains(mission.Id) ? 3 : mission.Cleared(this, user) ? 2 : 1;
        }

        object BeginnerMissionAnswer(string user, string message)
        {
            HashSet<uint> taken = TakenOf(user);
            int whole = taken.Contains(0) ? 3 : BeginnerMissions.All(m => taken.Contains(m.Id)) ? 2 : 1;
            string image = "http://127.0.0.1:" + StartImageHost() + "/mission/beginner_bg.png";
            return new Dictionary<string, object>
            {
                ["message"] = message,
                ["beginnerMission"] = new Dictionary<string, object>
                {
                    ["mst_beginner_mission_id"] = 1, ["beginner_mission_receive_type"] = whole,
                    ["background_image"] = image, ["complete_image"] = image,
                },
                ["beginnerMissionDetailList"] = BeginnerMissions.Select(m => (object)new Dictionary<string, object>
                {
                    ["mst_beginner_mission_detail_id"] = m.Id, ["mission_name"] = m.Name, ["receive_type"] = MissionState(user, m),
                    ["rewardData"] = new Dictionary<string, object> { ["reward_type"] = 1, ["reward_type_value"] = 0, ["reward_count"] = 10 },
                }).ToList(),
            };
        }

        [Route("mission/beginnerMissionList")]
        object BeginnerMissionList(Dictionary<string, string> args)
        {
            return BeginnerMissionAnswer(Arg(args, "userID"), "");
        }

        [Route("mission/receiveBeginnerMissionReward")]
        object ReceiveBeginnerMissionReward(Dictionary<string, string> args)
        {
            string user = Arg(args, "userID");
            HashSet<uint> taken = TakenOf(user);
            string message = "There is no reward to receive.";
            if (UIntArg(args, "missionReceiveType", 1) == 2)
            {
                if (!taken.Contains(0) && BeginnerMissions.All(m => taken.Contains(m.Id)))
                {
                    taken.Add(0);
                    GivePresent(user, 3, 1, 1, "Beginner missions complete");
                    message = "Beginner missions complete! The reward was sent to your present box.";
                }
            }
            else
            {
                Mission mission = BeginnerMissions.FirstOrDefault(m => m.Id == UIntArg(args, "mstBeginnerMissionDetailID", 0));
                if (mission != null && MissionState(user, mission) == 2)
                {
                    taken.Add(mission.Id);
                    GivePresent(user, 1, 0, 10, mission.Name);
                    message = mission.Name + ": the reward was sent to your present box.";
                }
            }
            return BeginnerMissionAnswer(user, message);
        }

        // A blank 1x1 PNG: the mission menu's background art is not here.
        static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        HttpListener imageListener;
        int imagePort;

        int StartImageHost()
        {
            if (imageListener != null) return imagePort;
            imagePort = FreePort();
            imageListener = new HttpListener();
            imageListener.Prefixes.Add("http://127.0.0.1:" + imagePort + "/");
            imageListener.Start();
            new Thread(() =>
            {
                while (imageListener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = imageListener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    ctx.Response.ContentType = "image/png";
                    ctx.Response.ContentLength64 = BlankPng.Length;
                    ctx.Response.OutputStream.Write(BlankPng, 0, BlankPng.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true, Name = "GameServerImages" }.Start();
            // The image host ends with the server.
            new Thread(() => { while (listener.IsListening) Thread.Sleep(200); imageListener.Close(); }) { IsBackground = true }.Start();
            return imagePort;
        }
    }
}
