// Stand-in for the game server: the tutorial's progress (tutorial/progress), kept on the user
// record in memory here.
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class StandInServer
    {
        // tutorial/progress (TutorialManager.SetFirstProgress): the step the user has reached.
        [Route("tutorial/progress")]
        object TutorialProgress(Dictionary<string, string> args)
        {
            User user = Find(args);
            int progress;
            if (user == null || !int.TryParse(Arg(args, "progress"), out progress)) return new Dictionary<string, object>();
            user.TutorialProgress = progress;
            return new Dictionary<string, object> { ["tutorialProgress"] = user.TutorialProgress };
        }
    }
}
