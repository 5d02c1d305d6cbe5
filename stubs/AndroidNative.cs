// Stand-in for the Android plug-in's dialogs and AdMob, plain: a popup prints itself and waits for
// the host's answer (AndroidPopUp.Answer); AdMob prints the interstitial that was asked for.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public EventDispatcher dispatcher;
		public object data;
	}

	public class EventDispatcher
	{
		List<(string eventName, Action<CEvent> handler)> listeners = new List<(string, Action<CEvent>)> ();

		public void addEventListener (string eventName, Action<CEvent> handler)
		{
			listeners.Add ((eventName, handler));
		}

		public void removeEventListener (string eventName, Action<CEvent> handler)
		{
			listeners.Remove ((eventName, handler));
		}

		public void dispatch (string eventName, object data)
		{
			foreach (var l in listeners.ToArray ())
				if (l.eventName == eventName) {
					CEvent e = new CEvent ();
					e.dispatcher = this;
					e.data = data;
					l.handler (e);
				}
		}
	}
}

public class AndroidPopUp : EventDispatcher
{
	// The popups waiting for the host's answer, newest last.
	public static List<AndroidPopUp> open = new List<AndroidPopUp> ();

	protected static T Show<T> (T popUp, string text) where T : AndroidPopUp
	{
		Debug.Log (text);
		open.Add (popUp);
		return popUp;
	}

	// Answers the newest popup: it dispatches "complete" with the result; false when none is open.
	public static bool Answer (AndroidDialogResult result)
	{
		if (open.Count == 0)
			return false;
		AndroidPopUp popUp = open [open.Count - 1];
		open.Remove (popUp);
		popUp.dispatch ("complete", result);
		return true;
	}
}

public class AndroidDialog : AndroidPopUp
{
	public static AndroidDialog Create (string title, string message)
	{
		return Show (new AndroidDialog (), "Dialog: " + title + " " + message + " [YES/NO]");
	}
}

public class AndroidRateUsPopUp : AndroidPopUp
{
	public static AndroidRateUsPopUp Create (string title, string message, string url)
	{
		return Show (new AndroidRateUsPopUp (), "Rate popup: " + title + " " + message + " [RATED/REMIND/DECLINED]");
	}
}

public class SA_Singleton<T> where T : new()
{
	public static T instance { get { return Singleton<T>.Instance; } }
}

public class AndroidAdMobController
{
	public bool IsInited;
	public string InterstisialUnitId;

	public void Init (string adUnitId)
	{
		IsInited = true;
		InterstisialUnitId = adUnitId;
	}

	public void StartInterstitialAd ()
	{
		Debug.Log ("An interstitial ad was asked for: " + InterstisialUnitId);
	}
}
