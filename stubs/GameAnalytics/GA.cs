// Plain stand-in for GameAnalytics, an analytics service: each design event is printed, and
// nothing is sent.
using System;

public static class GA {
	public static class API {
		public static class Design {
			public static void NewEvent(string eventName) {
				Console.WriteLine("analytics event: " + eventName);
			}
		}
	}
}
