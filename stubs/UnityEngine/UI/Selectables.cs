// Stand-in for the Unity engine (UnityEngine.UI.Selectable, Button, Toggle, Scrollbar, ScrollRect, InputField): not Unity's code, written for this project's scripts.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>No pointer events: tests press a button with onClick.Invoke() and turn a toggle with isOn.</summary>
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();

		bool isOnValue;

		/// <summary>Setting a new value raises onValueChanged.</summary>
		public bool isOn
		{
			get { return isOnValue; }
			set
			{
				if (isOnValue == value) return;
				isOnValue = value;
				onValueChanged.Invoke(isOnValue);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }

		public ScrollEvent onValueChanged = new ScrollEvent();
		float valueValue;

		/// <summary>Clamped to 0..1; a change raises onValueChanged.</summary>
		public float value
		{
			get { return valueValue; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (valueValue == v) return;
				valueValue = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	/// <summary>No scrolling runs.</summary>
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public float scrollSensitivity = 1f;
	}

	public class InputField : Selectable
	{
		string textValue = "";

		public string text
		{
			get { return textValue; }
			set { textValue = value ?? ""; }
		}
	}
}
