// Stand-in for Unity's bridge to Java (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy), not JNI: a Java class name
// reaches the stand-in C# class of the same full name in stubs/, and its members are called by reflection.
using System;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		object target;
		Type type;

		internal AndroidJavaObject (object target, Type type) {
			this.target = target;
			this.type = type;
		}

		public void Call (string methodName, params object[] args) { Invoke (target, methodName, args); }
		public T Call<T> (string methodName, params object[] args) { return Wrap<T> (Invoke (target, methodName, args)); }
		public void CallStatic (string methodName, params object[] args) { Invoke (null, methodName, args); }
		public T CallStatic<T> (string methodName, params object[] args) { return Wrap<T> (Invoke (null, methodName, args)); }
		public T GetStatic<T> (string fieldName) { return Wrap<T> (Field (fieldName).GetValue (null)); }
		public void SetStatic<T> (string fieldName, T val) { Field (fieldName).SetValue (null, val); }
		/// <summary>
		/// Releases nothing, unlike Unity, which frees the Java reference.
		/// </summary>
		public void Dispose () { }

		// A method matched by name and number of arguments; an AndroidJavaObject argument arrives as the object it wraps.
		object Invoke (object on, string name, object[] args) {
			MethodInfo method = Array.Find (type.GetMethods (), m => m.Name == name && m.GetParameters ().Length == args.Length)
				?? throw new Exception ("java.lang.NoSuchMethodError: " + type.FullName + "." + name);
			return method.Invoke (on, Array.ConvertAll (args, a => a is AndroidJavaObject o ? o.target : a));
		}

		FieldInfo Field (string name) {
			return type.GetField (name) ?? throw new Exception ("java.lang.NoSuchFieldError: " + type.FullName + "." + name);
		}

		static T Wrap<T> (object result) {
			if (typeof (T) == typeof (AndroidJavaObject) && result != null)
				return (T)(object)new AndroidJavaObject (result, result.GetType ());
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (null, typeof (AndroidJavaClass).Assembly.GetType (className.Replace ('$', '+'))
			?? throw new Exception ("java.lang.ClassNotFoundException: " + className)) { }
	}

	public class AndroidJavaProxy {
		/// <summary>
		/// Ignores the interface name; Unity's proxy implements that Java interface.
		/// </summary>
		public AndroidJavaProxy (string javaInterface) { }

		// The Java side calls the interface's method: the C# method of that name runs.
		public virtual AndroidJavaObject Invoke (string methodName, object[] args) {
			GetType ().GetMethod (methodName).Invoke (this, args);
			return null;
		}
	}
}
