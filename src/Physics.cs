using UnityEngine;

public class Physics   
{
	public static Vector3 gravity { get { return UnityEngine.Physics.gravity; } set { UnityEngine.Physics.gravity = value; } }
	static System.DateTime mlastTime=new System.DateTime (20000L, System.DateTimeKind.Local);
	static string mlastKey="";
	public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)   {
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			RaycastTest(UnityEngine.Physics.Raycast (ray, out hitInfo, maxDistance),hitInfo,"Physics Raycast 3p1 11 ");
			return false;	
		}
		bool ret= UnityEngine.Physics.Raycast (ray, out hitInfo, maxDistance);
		RaycastTest(ret,hitInfo,"Physics Raycast 3p1 22 ");
		return ret;
	}
	public static bool Raycast (Ray ray, out RaycastHit hitInfo)   {
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			RaycastTest(UnityEngine.Physics.Raycast (ray, out hitInfo),hitInfo,"Physics Raycast 2p1 11 ");
			return false;	
		}
		bool ret=UnityEngine.Physics.Raycast (ray, out hitInfo);
		RaycastTest(ret,hitInfo,"Physics Raycast 2p1 22 ");
		return ret;
		
	} 
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			RaycastTest(UnityEngine.Physics.Raycast (origin, direction, out hitInfo),hitInfo,"Physics Raycast 3p2 11 :");
			return false;
		}
		bool ret=UnityEngine.Physics.Raycast (origin, direction, out hitInfo);
		RaycastTest(ret,hitInfo,"Physics Raycast 3p2 22 ");
		return ret;
	}
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			RaycastTest(UnityEngine.Physics.Raycast (origin, direction, out hitInfo, maxDistance, layerMask),hitInfo,"Physics Raycast 4p1 11 ");
			return false;
		}
		bool ret=UnityEngine.Physics.Raycast (origin, direction, out hitInfo, maxDistance, layerMask);
		RaycastTest(ret,hitInfo,"Physics Raycast 4p1 22 ");
		return ret;
	}
	public static void RaycastTest(bool ret,RaycastHit hitInfo,string log)
	{
		if(ret)
		{
			string name= hitInfo.transform.name;
			System.DateTime now=System.DateTime.Now;
			if((now-mlastTime).TotalSeconds>1) 
			{
				mlastTime=now;
				mlastKey=name;
				PRISATORGameJUCall.GetInstance().logi("Physics RaycastTest  11 name:"+name);
				if(name.Equals("GlavaKol")||name.Equals("ZubiCol")||name.Equals("RukaLevaKol")||name.Equals("HranaSweet0")||name.Equals("HranaPotions2")||name.Equals("HranaSweet1")||name.Equals("StrelicaLevoDugme")||name.Equals("VezbanjeDugme"))
				{
					//do nothing...
				}
				else if(name.Equals("CoinsHolderDugme")||name.Equals("PodesiDugmice")||name.Equals("item12NoAds")||name.Equals("xDugme")||name.Equals("item9PlayGames")||name.Equals("NoAdsDugme"))
				{
					PRISATORGameJUCall.GetInstance().showads("videorewardads","Physics RaycastTest ad11");
				}
				else if(name.Equals("DnevnaSobaDugme")||name.Equals("KuhinjaSobaDugme")||name.Equals("KupatiloSobaDugme")
				||name.Equals("SpavacaSobaDugme")||name.Equals("DecorDugme")||name.Equals("LevelDugme")||name.Equals("SettingsDugme")
				||name.Equals("SlikajSeDugme")||name.Equals("ScreenshotDugme")||name.Equals("DressUpDugme"))
				{
					PRISATORGameJUCall.GetInstance().showadsInterval("intervalviewshow","Physics RaycastTest ad22");
				}
				else
				{
					PRISATORGameJUCall.GetInstance().showadsInterval("intervalbtnclick","Physics RaycastTest ad33");
				}
			}
		}
	}
}
