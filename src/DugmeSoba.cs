/*
 * Draws one energy button: PodesiProgress takes a percentage, writes it rounded as text, tints two
 * sprites from gradColor and slides progressGame vertically.
 */
using UnityEngine;

public class DugmeSoba : MonoBehaviour {

  public TextMesh energijaText;
  public GameObject particle;
  public GameObject crvenoSve;
  public Gradient gradColor;
  public Transform progressGame;
  public SpriteRenderer bojaProgress1;
  public SpriteRenderer bojaProgress2;

	void Start () {
	
	 }
	
      public void PodesiProgress(float prog)
	 {

         // Below 3 the red overlay is shown and the particles are hidden; otherwise an overlay
         // that is still shown is sent UgasiSe, a method name that CrvenoZaDugme defines, and the
         // particles return.
         if (prog < 3 )
         {
             if (!crvenoSve.activeInHierarchy)
             {
                 crvenoSve.SetActive(true);
                 particle.SetActive(false);
             }
         }
         else
         {
             if (crvenoSve.activeInHierarchy)
             {
                 crvenoSve.SendMessage("UgasiSe");
                 particle.SetActive(true);
             }
         }

		 int broj = Mathf.RoundToInt(prog);
		 if(energijaText.text != broj.ToString()+"%")
       {
         energijaText.text = broj.ToString()+ "%";
       }
       
       // Maps 0–100 linearly to a y position from -0.836 to -0.068.
       float mnozilac = 0.00768f;
       float dodatak = -0.836f;
       float pomeraj = mnozilac*prog+dodatak;
        
         bojaProgress1.color = gradColor.Evaluate(prog/100);
         bojaProgress2.color = gradColor.Evaluate(prog/100);  
  
        progressGame.localPosition = new Vector3(0,pomeraj,0);
	}

}
