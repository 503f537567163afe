// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events), which cannot draw here: buttons,
// images and sliders keep their state, and their events call their listeners.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			calls?.Invoke();
		}
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call)
		{
			calls += call;
		}

		public void Invoke(T0 arg0)
		{
			calls?.Invoke(arg0);
		}
	}
}

namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite;
	}

	public struct ColorBlock
	{
		public Color normalColor, pressedColor;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>
	/// A pointer click invokes onClick.
	/// </summary>
	public class Button : Behaviour, IPointerClickHandler
	{
		public SpriteState spriteState;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, pressedColor = new Color(0.78f, 0.78f, 0.78f, 1) };
		public UnityEvent onClick = new UnityEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			onClick.Invoke();
		}
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		/// <summary>
		/// Kept between minValue and maxValue; a new value fires onValueChanged.
		/// </summary>
		public float value
		{
			get { return current; }
			set
			{
				float clamped = System.Math.Clamp(value, minValue, maxValue);
				if (clamped != current)
				{
					current = clamped;
					onValueChanged.Invoke(current);
				}
			}
		}
	}
}
