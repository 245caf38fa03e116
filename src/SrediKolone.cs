using UnityEngine;

public class SrediKolone : MonoBehaviour {

    public Transform[] kolone;
    public Camera HUDCamera;

    // Use this for initialization
    void Start()
    {
        float ekrT = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0f, 0f)).x;
        float ekrD = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;

        // A 0.7 world-unit margin keeps the outer columns off the screen edges.
        float ekrT1 = ekrT + 0.7f;
        float ekrD1 = ekrD - 0.7f;

        // The four columns sit at thirds of the inner span. For example, edges of -3 and 3 give
        // -2.3, -0.77, 0.77 and 2.3.
        float ekrT2 = ekrT1 + (ekrD1 - ekrT1) / 3;
        float ekrD2 = ekrD1 - (ekrD1 - ekrT1) / 3;
        kolone[0].position = new Vector3(ekrT1, kolone[0].position.y, kolone[0].position.z);
        kolone[1].position = new Vector3(ekrT2, kolone[1].position.y, kolone[1].position.z);
        kolone[2].position = new Vector3(ekrD2, kolone[2].position.y, kolone[2].position.z);
        kolone[3].position = new Vector3(ekrD1, kolone[3].position.y, kolone[3].position.z);
    }
}
