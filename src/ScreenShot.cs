/*
 * Defines a component whose Update runs every frame and does nothing.
 */
using UnityEngine;

public class ScreenShot : MonoBehaviour
{



	void Update()
	{
	 
	}
}
