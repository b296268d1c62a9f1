using UnityEngine;

namespace UI.Popups
{
	/// <summary>
	/// One popup shows at a time; its prefab is the engine's view.
	/// </summary>
	public class PopupBase : MonoBehaviour
	{
		public static PopupBase Shown { get; private set; }

		public static T ShowPopup<T>(string prefabPath, object data) where T : PopupBase, new()
		{
			Debug.Log("Showing popup " + prefabPath);
			T popup = new T();
			Shown = popup;
			return popup;
		}
	}
}
