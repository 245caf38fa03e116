using UnityEngine;
using ArabicSupport;

/// <summary>
/// Simple example on how to use ArabicFixer class
/// </summary>

public class SetArabicTextExample : MonoBehaviour
{
	public string text;

	void Start ()
	{
		// Shows the raw and the fixed text together, without diacritics or Hindu digits.
		gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicFixer.Fix(text, false, false);
	}

	void Update(){

	}
}
