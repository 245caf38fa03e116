/*
 * On Start, fills the attached GUIText with the text field after ArabicFixer processing, set by
 * both flags.
 */
using UnityEngine;
using ArabicSupport;

public class FixGUITextCS : MonoBehaviour
{
	public string text;
	
	public bool  tashkeel = true;
	public bool  hinduNumbers = true;
	
	void Start ()
	{
		gameObject.GetComponent<GUIText>().text = ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}

	void Update(){

	}
}
