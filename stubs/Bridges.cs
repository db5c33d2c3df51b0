// Stand-ins for the ad and pay bridges that 0.dat names, in place of the ad and billing services:
// they show and charge nothing, print what they are asked and answer through UnitySendMessage.
using System;
using UnityEngine;

namespace com.adunion
{
	public static class AdBridge
	{
		static string handleName;

		public static void init(AndroidJavaObject activity) => Log("init " + activity);

		public static void setHandleName(AndroidJavaObject activity, string name) => Log("setHandleName " + (handleName = name));

		static void Log(string call) => Console.WriteLine("AdBridge " + call);
	}

	public static class PayBridge
	{
		static string handleName;

		public static void onCreate(AndroidJavaObject activity) => Log("onCreate " + activity);

		public static void setHandleName(string name) => Log("setHandleName " + (handleName = name));

		static void Log(string call) => Console.WriteLine("PayBridge " + call);
	}
}
