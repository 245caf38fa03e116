/*
 * On Start, fills the attached TextMesh with the text field after ArabicFixer processing, set by
 * both flags.
 */
using UnityEngine;
using ArabicSupport;

public class Fix3dTextCS : MonoBehaviour
{
	public string text;

	public bool  tashkeel = true;
	public bool  hinduNumbers = true;

	void Start ()
	{
		gameObject.GetComponent<TextMesh>().text = ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}

	void Update(){

	}
}
