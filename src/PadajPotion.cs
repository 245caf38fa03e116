/*
 * Moves the object along a quadratic Bezier arc from where it stands at Start to a point far to
 * the right near y -4, then snaps it there. Setuj_Bezijera fixes the start, end and control point,
 * and picks the speed from the clone name. Update advances the curve parameter each frame until
 * the object arrives.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour {

	float BezierTime = 0.0F;

	float ControllX = 0.0f;
	float ControllY = 0.0f;

	float CurveX;
	float CurveY;

	float StartX;
	float StartY;

	float EndX;
	float EndY;

	Vector3 Pocetna;

	private float zPozicija;

	float zoffset;

	bool	skace;

	Transform	tTrans;

	Vector3 krajnja_pozicija;

	float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.0f;
	// Use this for initialization
	void Start () {
		tTrans = transform;
		Pocetna = transform.position;
		krajnja_pozicija = new Vector3(100.0f + Random.Range(-1.0f, 1.0f), -4.0f + Random.Range (0.06f, 0.15f), 0);
		Setuj_Bezijera();
	}
	
	void Setuj_Bezijera()
	{
		BezierTime = 0;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;
		// The divisor is a random negative near -1.5, which puts the control x about two thirds of
		// the way to the end. With start (0, 2) and end (100, -4), the control point is near
		// (66.7, 6), so the path rises before it falls.
		ControllX = StartX +  ((StartX - EndX) / Random.Range (-1.3f, -1.7f));
		ControllY = StartY +  ((StartY - EndY) / 1.5f);

		if( transform.name== "Hrana0(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.4f;
		else if( transform.name== "Hrana1(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.5f;
		else if( transform.name== "Hrana2(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.7f;
		else if( transform.name== "Hrana3(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=2.0f;

		skace = true;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//BEZIJER KRIVA
		if (skace)
		{
			// The coefficient is in curve-parameter units per second, so the arc takes 1/k
			// seconds: 1 s by default, 0.5 s for Hrana3(Clone).
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
			CurveX = ((1 - BezierTime) * (1 - BezierTime) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX);
			CurveY = ((1 - BezierTime) * (1 - BezierTime) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY);
			// zPozicija is never set, so the object moves at z 0.
			tTrans.position = new Vector3(CurveX, CurveY, zPozicija);
			
			//stize na krajnju poziciju u putanji ili padne ispod poda, tu staje
			if (((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f) && (Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f )) || transform.position.y < -4.02f)
			{
				// Arriving within 0.15 of the end on both axes, or dropping below y -4.02, ends
				// the motion and snaps the object to the exact end point.
				skace = false;				
				transform.position = krajnja_pozicija;			
			} 
		}
	}
}
