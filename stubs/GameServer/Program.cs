// Stand-in for the game's server: starts StandInServer on 127.0.0.1.
// Usage: dotnet run --project stubs/GameServer -- [--port 5080] [--in-review 0|1] [--new-user-tutorial 101001|999999] [--mission-type 1|2]
// (--new-user-tutorial: the tutorial progress a new user starts at; 999999 has it ended, so a login goes to the main menu;
// --mission-type: 2 makes the main menu's mission button open the daily missions for every user)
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
            int tutorial = 101001, missionType = 1;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--in-review") inReview = uint.Parse(args[++i]);
                else if (args[i] == "--new-user-tutorial") tutorial = int.Parse(args[++i]);
                else if (args[i] == "--mission-type") missionType = int.Parse(args[++i]);
            }
            using (var server = new StandInServer(port) { InReviewStatus = inReview, NewUserTutorialProgress = tutorial, MissionType = missionType })
            {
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
