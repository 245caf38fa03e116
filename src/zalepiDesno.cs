/*
 * When enabled, moves the object's x to the camera's right screen edge, keeping y and z.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {
    public Camera GlavnaKameran;
    float xPoz;

    private void OnEnable()
    {
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
