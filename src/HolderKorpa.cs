/*
 * Enabling destroys every child. DodataHrana removes the last child once there are more than 50,
 * then sets each child's local z to index × 0.03, so the third child sits at 0.06.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour {

	void OnEnable(){
		if (this.transform.childCount > 0) {
			for(int i = (this.transform.childCount) - 1; i > -1; i--){
				Destroy(this.transform.GetChild(i).gameObject);
			}
		}
	}

	public void DodataHrana(){
		if (this.transform.childCount > 50) {
			Destroy (this.transform.GetChild (this.transform.childCount - 1).gameObject);
		}

		for(int i = 0; i < this.transform.childCount; i++){
			Transform o = this.transform.GetChild(i);
			o.localPosition = new Vector3(o.localPosition.x, o.localPosition.y, (i * 0.03f));
		}
	}
}
