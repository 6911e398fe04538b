// Stand-in for the game's server: starts StandInServer on 127.0.0.1.
// Usage: dotnet run --project stubs/GameServer -- [--port 5080] [--in-review 0|1] [--new-user-tutorial 101001|999999]
// (--new-user-tutorial: the tutorial progress a new user starts at; 999999 has it ended, so a login goes to the main menu)
// [--event-notice ID] (an event on, announced on the main menu) [--bite-mark SCRIPT] (a new user's bite mark story) [--new-user-bp N] [--new-user-stones N]
// [--mission-type 1|2] (2 makes the main menu's mission button open the daily missions for every user)
// [--raid-event ID] (a raid event on: StandInServer.RaidEventOn)
// [--new-user-perfumes N] (N of each of the four perfumes) [--new-user-breakaway CARD] (a new user's card CARD, broken away)
// [--new-user-breakaway-state 1|2] (that card's breakaway_state: 1 away, 2 its release may be asked; default 2)
// [--new-user-keys N] (a new user's keys, the item that opens a main story early)
// [--test-users 1] (the debug test battles' users: StandInServer.AddTestUsers)
// [--new-user-guides 0|1] (whether a new user has seen the first-visit guides: StandInServer.NewUserGuides)
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 5080;
            uint inReview = 0;
            int tutorial = 101001, bp = -1, stones = -1, missionType = 1, perfumes = 0, keys = 0;
            uint eventNotice = 0, raidEvent = 0, breakaway = 0;
            bool testUsers = false;
            int guides = -1;
            int breakawayState = 2;
            string biteMark = "";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--in-review") inReview = uint.Parse(args[++i]);
                else if (args[i] == "--new-user-tutorial") tutorial = int.Parse(args[++i]);
                else if (args[i] == "--event-notice") eventNotice = uint.Parse(args[++i]);
                else if (args[i] == "--bite-mark") biteMark = args[++i];
                else if (args[i] == "--new-user-bp") bp = int.Parse(args[++i]);
                else if (args[i] == "--new-user-stones") stones = int.Parse(args[++i]);
                else if (args[i] == "--mission-type") missionType = int.Parse(args[++i]);
                else if (args[i] == "--raid-event") raidEvent = uint.Parse(args[++i]);
                else if (args[i] == "--new-user-perfumes") perfumes = int.Parse(args[++i]);
                else if (args[i] == "--new-user-breakaway") breakaway = uint.Parse(args[++i]);
                else if (args[i] == "--new-user-keys") keys = int.Parse(args[++i]);
                else if (args[i] == "--test-users") testUsers = args[++i] == "1";
                else if (args[i] == "--new-user-guides") guides = int.Parse(args[++i]);
                else if (args[i] == "--new-user-breakaway-state") breakawayState = int.Parse(args[++i]);
            }
            using (var server = new StandInServer(port) { InReviewStatus = inReview, NewUserTutorialProgress = tutorial, NewUserBp = bp, NewUserStones = stones, NewUserBiteMark = biteMark,
                EventNotice = eventNotice != 0 ? StandInServer.EventAnnouncement(eventNotice) : null, MissionType = missionType,
                Raid = raidEvent != 0 ? StandInServer.RaidEventOn(raidEvent) : null, NewUserPerfumes = perfumes, NewUserBreakaway = breakaway,
                NewUserGuides = guides, NewUserKeys = keys })
            {
                if (testUsers) server.AddTestUsers();
                server.NewUserBreakawayState = breakawayState;
                server.Start();
                Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/ (in_review_status " + inReview + ")");
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
                stop.Wait();
            }
            return 0;
        }
    }
}
