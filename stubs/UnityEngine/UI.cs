// A stand-in for the Unity engine, which can't run here: UI components, pointer events and scene
// loading, written from how the scripts in src/ call them.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>The screen point less the rect's position: an overlay canvas, pivot in the middle.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>A UI component: its object gets a RectTransform as its transform.</summary>
	public class Graphic : Behaviour
	{
		public Color color;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic { public string text; }
	public class Image : Graphic { }
	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public Camera pressEventCamera;
	}

	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene() => active;

		/// <summary>Makes sceneName the active scene; the earlier scene's objects go at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			active.name = sceneName;
			foreach (var g in GameObject.all) Object.Destroy(g);
		}
	}
}
