// Stand-in for the engine's Android Java bridge, and for the sign-in and leaderboard service behind
// the game's Android helper: no Java runs. A static call prints its class, method and arguments; a
// static field gives a Java object named after the field.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string field)
		{
			return (T)(object)new AndroidJavaObject(field);
		}

		public void CallStatic(string method, params object[] args)
		{
			Console.WriteLine(className + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
