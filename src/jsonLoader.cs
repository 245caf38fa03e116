using UnityEngine;
using System.Collections;
using LitJson; 

public class parseJSON {
       
	public string name;
	public string email;   
	public string country;
}
	
public class jsonTest : MonoBehaviour {  public jsonTest()

{
}

	
	IEnumerator  Start() {
		
		var url = "https://sheetsu.com/apis/YOUR_API_ID";		           		
		
		var www  = new WWW(url);
		
		yield return www;
		
		
		// A null error means the download succeeded.
		if (www.error == null) {
			//success
			ProcessBooks(www.data);
			
		} else {
			//error
			Debug.Log("ERROR: " + www.error);
			
		}
	}
	
	
	private void ProcessBooks(string jsonString) {
		
		var json = JsonMapper.ToObject(jsonString);
		
		// Expects a top-level "result" array. Each entry needs "name", "email" and "language"
		// keys.
		for (var i = 0; i < json["result"].Count; i++) {
			var book = new parseJSON();			
			book.name =json["result"][i]["name"].ToString();	
            book.email = json["result"][i]["email"].ToString();
            // Country is filled from the "language" field.
            book.country = json["result"][i]["language"].ToString();
					
		    	
			LoadBook(book);				
			
		
		
		}
}

	private void LoadBook(parseJSON book) {
		
		Debug.Log(book.email.ToString());		
		

}
}
