/*
 * Tilts this object by its parent's vertical velocity times 3, clamped to ±45 degrees.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour 
{

	void Start () 
    {

	}

    void FixedUpdate()
    {
        // For example, a speed of 10 gives 30 degrees, and -20 gives -60, which is clamped to -45.
        float ugao = Mathf.Clamp(transform.parent.GetComponent<Rigidbody>().velocity.y * 3, -45, 45);
        transform.rotation = Quaternion.Euler(0, 0, ugao);
    }
	
}
