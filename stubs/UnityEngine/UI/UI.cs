// Stand-in for Unity's UI (uGUI) components and RectTransform: they keep their values, no layout runs and nothing is drawn.
namespace UnityEngine
{
	/// <summary>Unity's RectTransform, kept beside the object's plain Transform: UI components require one, so adding them adds it.</summary>
	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
		public Vector2 offsetMin
		{
			get { return new Vector2(anchoredPosition.x - sizeDelta.x / 2f, anchoredPosition.y - sizeDelta.y / 2f); }
			set { Span(value, offsetMax); }
		}
		public Vector2 offsetMax
		{
			get { return new Vector2(anchoredPosition.x + sizeDelta.x / 2f, anchoredPosition.y + sizeDelta.y / 2f); }
			set { Span(offsetMin, value); }
		}
		void Span(Vector2 min, Vector2 max)
		{
			sizeDelta = new Vector2(max.x - min.x, max.y - min.y);
			anchoredPosition = new Vector2((min.x + max.x) / 2f, (min.y + max.y) / 2f);
		}
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		static Texture2D white;
		public Texture texture;
		/// <summary>The texture, or a small blank one when there is none, as Unity gives.</summary>
		public Texture mainTexture { get { return texture != null ? texture : white ?? (white = new Texture2D(4, 4, TextureFormat.ARGB32, false)); } }
	}

	public class InputField : MonoBehaviour
	{
		string content = "";
		Graphic placeholderGraphic;
		TouchScreenKeyboard keyboard;

		/// <summary>The field's text; what the player typed on the keyboard the field opened comes in once they press Done.</summary>
		public string text
		{
			get { if (keyboard != null && keyboard.done) { content = keyboard.text; keyboard = null; } return content; }
			set { content = value ?? ""; }
		}
		/// <summary>The scene's "Placeholder" child with its Text, made on first use.</summary>
		public Graphic placeholder
		{
			get
			{
				if (placeholderGraphic == null)
				{
					GameObject go = new GameObject("Placeholder");
					go.transform.SetParent(transform, false);
					placeholderGraphic = go.AddComponent<Text>();
				}
				return placeholderGraphic;
			}
			set { placeholderGraphic = value; }
		}
		public bool isFocused { get { return keyboard != null && keyboard.active; } }
		public void Select() { }
		/// <summary>Focuses the field: on a phone this opens the on-screen keyboard.</summary>
		public void ActivateInputField() { keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default, false, false, false, false); }
	}
}
