// Stand-in for the Unity engine (UnityEngine.UI.Selectable, Button, Toggle, ToggleGroup, Scrollbar, ScrollRect, InputField, Slider): not Unity's code, written for this project's scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>No pointer events: tests press a button with onClick.Invoke() and turn a toggle with isOn.</summary>
	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;

		public virtual bool IsInteractable() { return interactable; }
		public virtual void Select() { }
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		public enum ToggleTransition { None, Fade }

		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleTransition toggleTransition = ToggleTransition.Fade;
		public Graphic graphic;

		bool isOnValue;
		ToggleGroup groupValue;

		public ToggleGroup group
		{
			get { return groupValue; }
			set
			{
				if (groupValue == value) return;
				if (groupValue != null) groupValue.UnregisterToggle(this);
				groupValue = value;
				if (value != null)
				{
					value.RegisterToggle(this);
					if (isOnValue) value.NotifyToggleOn(this, true);
				}
			}
		}

		/// <summary>
		/// Setting a new value raises onValueChanged. Turning one on turns the others of its group off (each raising its own
		/// event); a group that does not allow switching off keeps its last toggle on.
		/// </summary>
		public bool isOn
		{
			get { return isOnValue; }
			set { Set(value, true); }
		}

		public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

		void Set(bool value, bool notify)
		{
			if (isOnValue == value) return;
			if (!value && groupValue != null && !groupValue.allowSwitchOff && !groupValue.AnyOtherOn(this)) return;
			isOnValue = value;
			if (value && groupValue != null) groupValue.NotifyToggleOn(this, notify);
			if (notify) onValueChanged.Invoke(isOnValue);
		}

		internal void SetFromGroup(bool value, bool notify)
		{
			if (isOnValue == value) return;
			isOnValue = value;
			if (notify) onValueChanged.Invoke(value);
		}
	}

	public class ToggleGroup : EventSystems.UIBehaviour
	{
		public bool allowSwitchOff;
		readonly List<Toggle> toggles = new List<Toggle>();

		internal void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
		public void UnregisterToggle(Toggle t) { toggles.Remove(t); }
		public void RegisterToggleFromScript(Toggle t) { t.group = this; }

		internal bool AnyOtherOn(Toggle t) { return toggles.Any(o => o != t && o && o.isOn); }

		public void NotifyToggleOn(Toggle toggle) { NotifyToggleOn(toggle, true); }
		internal void NotifyToggleOn(Toggle toggle, bool notify)
		{
			foreach (Toggle o in toggles.ToList()) if (o != toggle && o) o.SetFromGroup(false, notify);
		}

		public bool AnyTogglesOn() { return toggles.Any(t => t && t.isOn); }
		public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t && t.isOn).ToList(); }
		public void SetAllTogglesOff(bool sendCallback = true)
		{
			foreach (Toggle t in toggles.ToList()) if (t) t.SetFromGroup(false, sendCallback);
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

		public ScrollEvent onValueChanged = new ScrollEvent();
		public Direction direction;
		public RectTransform handleRect;
		float valueValue;
		float sizeValue = 0.2f;
		int steps;

		public int numberOfSteps { get { return steps; } set { steps = value; } }
		public float size { get { return sizeValue; } set { sizeValue = Mathf.Clamp01(value); } }

		/// <summary>Clamped to 0..1 (snapped when numberOfSteps &gt; 1); a change raises onValueChanged.</summary>
		public float value
		{
			get { return valueValue; }
			set { Set(value, true); }
		}

		public void SetValueWithoutNotify(float input) { Set(input, false); }

		void Set(float v, bool notify)
		{
			v = Mathf.Clamp01(v);
			if (steps > 1) v = Mathf.Round(v * (steps - 1)) / (steps - 1);
			if (valueValue == v) return;
			valueValue = v;
			if (notify) onValueChanged.Invoke(v);
		}
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		float valueValue;

		public float value
		{
			get { return valueValue; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = Mathf.Round(v);
				if (valueValue == v) return;
				valueValue = v;
				onValueChanged.Invoke(v);
			}
		}

		public float normalizedValue
		{
			get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
			set { this.value = Mathf.Lerp(minValue, maxValue, value); }
		}
	}

	/// <summary>No scrolling runs: the normalized position is kept as set, and passed on to the scrollbars when they are set.</summary>
	public class ScrollRect : EventSystems.UIBehaviour
	{
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
		public enum MovementType { Unrestricted, Elastic, Clamped }

		public RectTransform content;
		public RectTransform viewport;
		public bool horizontal = true;
		public bool vertical = true;
		public MovementType movementType = MovementType.Elastic;
		public float elasticity = 0.1f;
		public bool inertia = true;
		public float decelerationRate = 0.135f;
		public float scrollSensitivity = 1f;
		public Scrollbar horizontalScrollbar;
		public Scrollbar verticalScrollbar;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		public Vector2 velocity;

		Vector2 position;

		public Vector2 normalizedPosition
		{
			get { return position; }
			set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
		}

		public float horizontalNormalizedPosition
		{
			get { return position.x; }
			set
			{
				if (position.x == value) return;
				position = new Vector2(value, position.y);
				if (horizontalScrollbar != null) horizontalScrollbar.value = value;
				onValueChanged.Invoke(position);
			}
		}

		public float verticalNormalizedPosition
		{
			get { return position.y; }
			set
			{
				if (position.y == value) return;
				position = new Vector2(position.x, value);
				if (verticalScrollbar != null) verticalScrollbar.value = value;
				onValueChanged.Invoke(position);
			}
		}

		public void StopMovement() { velocity = Vector2.zero; }
	}

	public class InputField : Selectable
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		public ContentType contentType;
		public int characterLimit;
		public Text textComponent;
		public Graphic placeholder;
		string textValue = "";

		/// <summary>A change raises onValueChanged; characterLimit &gt; 0 cuts the text.</summary>
		public string text
		{
			get { return textValue; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (v == textValue) return;
				textValue = v;
				if (textComponent != null) textComponent.text = v;
				onValueChanged.Invoke(v);
			}
		}

		public bool isFocused { get { return false; } }
		public void ActivateInputField() { }
		public void DeactivateInputField() { }
	}
}
