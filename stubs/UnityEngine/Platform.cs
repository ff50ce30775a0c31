// Stand-ins for what Unity hands to the device: the console log, the Android ad SDK's Java
// classes (not rebuilt: a call is printed) and sound (there is no sound device: a clip is printed).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("android: " + className + "." + methodName);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			this.className = className;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}
}
