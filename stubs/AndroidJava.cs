// Stand-in for Unity's Android bridge: there is no Android device here, so every call is logged
// with its arguments. Call<T> returns the object itself, as the intent's setters do on Android;
// a static field or call hands back a string or an object named after it.
using System;

namespace UnityEngine {

	public class AndroidJavaObject {
		string name;

		public AndroidJavaObject (string className) {
			name = className;
		}

		public void Call (string methodName, params object[] args) {
			Debug.Log (name + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public T Call<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return (T)(object)this;
		}

		public T GetStatic<T> (string fieldName) {
			string member = name + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? member : (object)new AndroidJavaObject (member));
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return GetStatic<T> (methodName);
		}

		public override string ToString () {
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}
