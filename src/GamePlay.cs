/*
 * Handles input on the main screen: Escape shows the loader object, and a click or tap on a
 * collider named "Stats" or "Themes" asks the object named GLAVNI to show screen 0 or 2. A press
 * counts only when the raycast on release hits an object with the same name as on press.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        SYXGameJUCall.GetInstance().logi("GamePlay Start   11 ");
        Manager.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyUp(KeyCode.Escape))
        {

            loader.SetActive(true);
        

  

        }

         if (Input.GetMouseButtonDown(0))
        {

            // Remembers what was under the pointer at press so the release can be checked against
            // it.
            rez = RaycastFunct(Input.mousePosition);




        }

         if (Input.GetMouseButtonUp(0) && rez != string.Empty)
         {

             string rez2 = RaycastFunct(Input.mousePosition);



             if (rez == rez2)
             {


                 if (rez2 == "Stats")
                 {
                     GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","0");
                 }
                 else if (rez2 == "Themes")
                 {
                     GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "2");                  

                 }



             }



         }
       



    }


    string RaycastFunct(Vector3 tach)
    {

        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f)), out hit, 30))
        {
            return hit.transform.name;


        }
        else return string.Empty;



    }

    string rez;
    public GameObject Manager;
    public GameObject loader;
}
