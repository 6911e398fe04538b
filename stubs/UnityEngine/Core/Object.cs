// Stand-in for the Unity engine: the object model's base classes (skeleton; members added as src/ calls them).
namespace UnityEngine
{
    public class Object { }
    public class Component : Object { }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public sealed class GameObject : Object { }
    public class Transform : Component { }
    public sealed class RectTransform : Transform { }
}
