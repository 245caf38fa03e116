/*
 * Downloads JSON at Start with WWW and, on success, parses it with LitJson. Each "result" entry
 * becomes a parseJSON whose email is logged.
 */
using UnityEngine;
using System.Collections;
using LitJson; 

public class parseJSON {
       
	public string name;
	public string email;   
	public string country;
}
	
public class jsonTest : MonoBehaviour {

	
	IEnumerator  Start() {
		
		var url = "https://sheetsu.com/apis/YOUR_API_ID";		           		
		
		var www  = new WWW(url);
		
		// Suspends the coroutine until the download finishes or fails.
		yield return www;
		
		
		if (www.error == null) {
			//success
			ProcessSubscribers(www.data);
			
		} else {
			//error
			Debug.Log("ERROR: " + www.error);
			
		}
	}
	
	
	private void ProcessSubscribers(string jsonString) {
		
		var json = JsonMapper.ToObject(jsonString);
		
		for (var i = 0; i < json["result"].Count; i++) {
			var subscriber = new parseJSON();			
			subscriber.name =json["result"][i]["name"].ToString();	
            subscriber.email = json["result"][i]["email"].ToString();
            // The country field is filled from the "language" key.
            subscriber.country = json["result"][i]["language"].ToString();
					
		    	
			LoadSubscriber(subscriber);				
			
		
		
		}
}

	private void LoadSubscriber(parseJSON subscriber) {
		
		Debug.Log(subscriber.email.ToString());		
		

}
}
