// Stand-ins for outside libraries: see README.
namespace MiniJSON { }
