// Stand-in for Unity Analytics: a custom event is written to the log instead of being sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics.CustomEvent " + customEventName + (eventData == null || eventData.Count == 0 ? "" : " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value))));
		}
	}
}
