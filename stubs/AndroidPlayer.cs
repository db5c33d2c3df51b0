// Stand-in for Unity's Android player: a Java class name resolves to the stand-in class of that full name here.
using System;
using UnityEngine;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public override string ToString() => className;

		/// <summary>
		/// Frees nothing here, unlike Unity, which releases the Java object reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base(className)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className) ?? throw new TypeLoadException("ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);

		public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);

		public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
	}
}

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

		// As in Unity: queued, and delivered on the next frame.
		public static void UnitySendMessage(string objectName, string methodName, string message) =>
			Engine.messages.Enqueue((objectName, methodName, message));
	}
}
