// Engine stand-in (Unity): only the members the project calls. SKELETON, to be filled in.
using System;
namespace UnityEngine
{
    public class Object { }
    public class Component : Object { }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class GameObject : Object { }
    public class Transform : Component { }
    public class RectTransform : Transform { }
    public struct Vector3 { }
    public struct Vector2 { }
    public struct Quaternion { }
    public struct Color32 { }
    public struct Color { }
    public struct LocationInfo { }
    public class TextAsset : Object { }
    public class Sprite : Object { }
    public class Font : Object { }
    public class Texture : Object { }
    public class AssetBundle : Object { }
    public class Animation : Behaviour { }
    public class CanvasGroup : Behaviour { }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
    public class Text : Graphic { }
    public class Image : Graphic { }
    public class Button : Behaviour { }
    public class LayoutElement : Behaviour { }
    public abstract class BaseMeshEffect : Behaviour { public abstract void ModifyMesh(VertexHelper vh); }
    public class VertexHelper { }
}
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerClickHandler { }
    public interface IPointerDownHandler { }
    public interface IPointerUpHandler { }
    public interface IPointerEnterHandler { }
    public interface IPointerExitHandler { }
}
namespace UnityEngine.Events
{
    public class UnityEvent { }
}
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
