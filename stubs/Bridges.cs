// Stand-ins for the ad and pay bridges that 0.dat names, in place of the ad and billing services:
// they show and charge nothing, print what they are asked and answer through UnitySendMessage.
using System;
using com.unity3d.player;
using UnityEngine;

namespace com.adunion
{
	public static class AdBridge
	{
		const int IconSize = 100; // the blank placeholder icon's own size, taken where w or h is 0
		static string handleName;
		static (int x, int y, int w, int h)? icon;

		public static void init(AndroidJavaObject activity) => Log("init " + activity);

		public static void setHandleName(AndroidJavaObject activity, string name) => Log("setHandleName " + (handleName = name));

		public static void showFullAd(AndroidJavaObject activity, string type) => Log("showFullAd " + type);

		public static void showExitDialog(AndroidJavaObject activity, string message) => Log("showExitDialog " + message);

		public static void showAlertDialog(string message) => Log("showAlertDialog " + message);

		// Plays nothing, and reports the video watched to its end.
		public static void showVideo(AndroidJavaObject activity, string type)
		{
			Log("showVideo " + type);
			UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
		}

		public static void showVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
		{
			Log("showVideoIcon " + imgName);
			icon = (x, y, w == 0 ? IconSize : w, h == 0 ? IconSize : h);
		}

		public static void hiddenVideoIcon()
		{
			Log("hiddenVideoIcon");
			icon = null;
		}

		public static bool checkVideoIconClick(float x, float y) =>
			icon is { } r && x >= r.x && x < r.x + r.w && y >= r.y && y < r.y + r.h;

		static void Log(string call) => Console.WriteLine("AdBridge " + call);
	}

	public static class PayBridge
	{
		static string handleName;
		static bool paid;

		// Stand-in only, for a test's own call: the billing stand-in answers unpaid otherwise.
		public static void SetPaid(bool answerPaid) => paid = answerPaid;

		public static void onCreate(AndroidJavaObject activity) => Log("onCreate " + activity);

		public static void setHandleName(string name) => Log("setHandleName " + (handleName = name));

		// A paid answer carries a new order number as its payStr.
		public static void doCharge(int payid)
		{
			Log("doCharge " + payid);
			UnityPlayer.UnitySendMessage(handleName, "handleResult", paid ? "1," + payid + "," + Guid.NewGuid().ToString("N") : "0," + payid);
		}

		static void Log(string call) => Console.WriteLine("PayBridge " + call);
	}
}
