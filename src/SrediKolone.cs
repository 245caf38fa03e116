/*
 * Places four column transforms once at Start. The first and fourth sit 0.7 world units inside the
 * left and right screen edges as seen by HUDCamera. The middle two split the gap between them into
 * thirds. Only x changes.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {

    public Transform[] kolone;
    public Camera HUDCamera;

    // Use this for initialization
    void Start()
    {
        float ekrT = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0f, 0f)).x;
        float ekrD = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;

        float prvaKolona = ekrT + 0.7f;
        float cetvrtaKolona = ekrD - 0.7f;

        // For example, first at -4 and fourth at 4 give a gap of 8, so the middle columns land at
        // about -1.33 and 1.33.
        float drugaKolona = prvaKolona + (cetvrtaKolona - prvaKolona) / 3;
        float trecaKolona = cetvrtaKolona - (cetvrtaKolona - prvaKolona) / 3;
        kolone[0].position = new Vector3(prvaKolona, kolone[0].position.y, kolone[0].position.z);
        kolone[1].position = new Vector3(drugaKolona, kolone[1].position.y, kolone[1].position.z);
        kolone[2].position = new Vector3(trecaKolona, kolone[2].position.y, kolone[2].position.z);
        kolone[3].position = new Vector3(cetvrtaKolona, kolone[3].position.y, kolone[3].position.z);
    }
}
