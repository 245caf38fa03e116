// Stand-in for the publisher SDK singletons (PRISATORGameJUCall, SYXGameJUCall, IxleNexJUCall, MelvoNorCall): logi writes a log line, showads/showadsInterval log that an ad would show.
using UnityEngine;

public class PublisherCall<T> where T : PublisherCall<T>, new()
{
	static T instance;
	public static T GetInstance() { return instance ?? (instance = new T()); }
	public void logi(string text) { Debug.Log(typeof(T).Name + ": " + text); }
}

public class PRISATORGameJUCall : PublisherCall<PRISATORGameJUCall>
{
	public void showads(string kind, string where) { Debug.Log("PRISATORGameJUCall: a " + kind + " ad would show (" + where + ")"); }
	public void showadsInterval(string kind, string where) { Debug.Log("PRISATORGameJUCall: an interval " + kind + " ad would show (" + where + ")"); }
}

public class SYXGameJUCall : PublisherCall<SYXGameJUCall> { }
public class IxleNexJUCall : PublisherCall<IxleNexJUCall> { }
public class MelvoNorCall : PublisherCall<MelvoNorCall> { }
