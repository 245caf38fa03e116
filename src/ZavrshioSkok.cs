/*
 * Hop sends KrajJedne to the object named Kontrola, asking for the next round.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

	public void Hop ()
	{
		GameObject.Find("Kontrola").SendMessage("KrajJedne");
	}
}
