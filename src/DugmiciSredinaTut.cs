/*
 * At Start, spreads four energy buttons evenly across the screen width in HUD world space, keeping
 * each button's y and z.
 */
using UnityEngine;

public class DugmiciSredinaTut : MonoBehaviour {

	public Camera HUDCamera;
	public Transform[] dugmiciEnergija;
	// Use this for initialization
	void Start () {
		PodesiDugmice();
	}

	public void PodesiDugmice()
	{
		// Both edges are inset by 0.57 world units and the span between them is split into thirds.
		// Example: screen edges at -5 and 5 give -4.43 and 4.43 and a spacing of 2.953, so x =
		// -4.43, -1.477, 1.477, 4.43. dugmiciEnergija needs at least four entries.
		float desnaStrana = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x - 0.57f;
		float levaStrana = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x + 0.57f;

		dugmiciEnergija[0].position = new Vector3(levaStrana,dugmiciEnergija[0].position.y,dugmiciEnergija[0].position.z);
		float razmak = (desnaStrana - levaStrana)/3;

		dugmiciEnergija[1].position = new Vector3(levaStrana + razmak,dugmiciEnergija[1].position.y,dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(desnaStrana - razmak,dugmiciEnergija[2].position.y,dugmiciEnergija[2].position.z);
		dugmiciEnergija[3].position = new Vector3(desnaStrana,dugmiciEnergija[3].position.y,dugmiciEnergija[3].position.z);
	}
}
