// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): a tap on a button is its
// onClick.Invoke(); nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (var call in _listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}
}
