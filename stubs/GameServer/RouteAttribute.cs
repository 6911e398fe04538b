// Part of the game server's stand-in: marks a method of StandInServer as the answer to one route.
using System;

namespace GameServer
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RouteAttribute : Attribute
    {
        public string Path { get; }
        public RouteAttribute(string path) { Path = path; }
    }
}
