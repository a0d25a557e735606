// Stands in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject) and the
// few Java objects of the device the scripts reach through it: UnityPlayer.currentActivity, its mUnityPlayer and that
// player's view (getWindowVisibleDisplayFrame, setSystemUiVisibility/getSystemUiVisibility), and android.graphics.Rect.
// The visible display frame is the whole Screen, less the on-screen TouchScreenKeyboard's area while it is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		static AndroidJavaObject activity;
		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		static AndroidJavaObject() { Engine.resetting += () => activity = null; }

		/// <summary>
		/// Any class name is accepted here, and only android.graphics.Rect and android.view.View
		/// get fields. Unity instead throws AndroidJavaException when the Java class does not
		/// exist.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (className == "android.graphics.Rect")
			{
				string[] names = { "left", "top", "right", "bottom" };
				for (int i = 0; i < 4; i++) fields[names[i]] = args != null && args.Length == 4 ? Convert.ToInt32(args[i]) : 0;
			}
			else if (className == "android.view.View") fields["systemUiVisibility"] = 0;
		}

		/// The running activity, with its UnityPlayer and that player's view.
		internal static AndroidJavaObject CurrentActivity
		{
			get
			{
				if (activity == null)
				{
					activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
					AndroidJavaObject player = new AndroidJavaObject("com.unity3d.player.UnityPlayer");
					player.fields["view"] = new AndroidJavaObject("android.view.View");
					activity.fields["mUnityPlayer"] = player;
				}
				return activity;
			}
		}

		public FieldType Get<FieldType>(string fieldName)
		{
			if (!fields.TryGetValue(fieldName, out object v)) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName + " in " + className);
			return (FieldType)v;
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }

		object Invoke(string method, object[] args)
		{
			switch (className + "." + method)
			{
				case "com.unity3d.player.UnityPlayer.getView": return fields["view"];
				case "android.view.View.getWindowVisibleDisplayFrame":
					AndroidJavaObject r = (AndroidJavaObject)args[0];
					r.fields["left"] = 0;
					r.fields["top"] = 0;
					r.fields["right"] = Screen.width;
					r.fields["bottom"] = Screen.height - (TouchScreenKeyboard.visible ? (int)TouchScreenKeyboard.area.height : 0);
					return null;
				case "android.view.View.setSystemUiVisibility": fields["systemUiVisibility"] = Convert.ToInt32(args[0]); return null;
				case "android.view.View.getSystemUiVisibility": return fields["systemUiVisibility"];
				case "android.graphics.Rect.width": return (int)fields["right"] - (int)fields["left"];
				case "android.graphics.Rect.height": return (int)fields["bottom"] - (int)fields["top"];
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + method + " in " + className);
		}

		/// <summary>
		/// Does nothing here. In Unity, Dispose releases the Java object the wrapper refers to.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaClass(string className) : base(className) { name = className; }

		/// <summary>
		/// Only UnityPlayer.currentActivity is known here. Any other static field throws, even one
		/// that exists in Java.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (name == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (FieldType)(object)CurrentActivity;
			throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName + " in " + name);
		}
	}

	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
