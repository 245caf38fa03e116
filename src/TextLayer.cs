/*
 * Applies the sorting layer name and order to this object's Renderer at Start. RefreshText
 * reapplies them after the fields change.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {

    public int sortingOrder;
    public string NazivLayera = "Default";

	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
	}

    public void RefreshText()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
}
