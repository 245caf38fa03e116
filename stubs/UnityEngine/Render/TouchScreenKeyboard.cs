// Stand-in for Unity's on-screen keyboard: Open returns a keyboard that shows nothing; the host types into the open one with Type.
namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard current;
		public static bool isSupported { get { return true; } }
		public static bool hideInput;
		public string text;
		public bool active;
		public bool done;

		TouchScreenKeyboard(string text) { this.text = text ?? ""; active = true; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			return current = new TouchScreenKeyboard(text);
		}

		/// <summary>The host's typing: the open keyboard's text becomes this, and the player presses Done.</summary>
		public static void Type(string text)
		{
			if (current == null || !current.active) { Debug.Log("No on-screen keyboard is open."); return; }
			current.text = text;
			current.done = true;
			current.active = false;
		}
	}
}
