// Stand-in for the Unity engine (UnityEngine): see README.
namespace UnityEngine { }
