// Stand-in for the Unity engine (UnityEngine): real HTTP requests and recorded Android calls.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		public readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		static int pending;
		volatile bool done;

		// Requests not answered yet (not Unity's: lets the host wait for them).
		public static int Pending => pending;

		public bool isDone => done;
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW(string url)
		{
			_ = Run(() => client.GetAsync(url));
		}

		public WWW(string url, WWWForm form)
		{
			_ = Run(() => client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
		}

		async Task Run(Func<Task<HttpResponseMessage>> send)
		{
			Interlocked.Increment(ref pending);
			try
			{
				using (HttpResponseMessage response = await send().ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					}
					else
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
			Interlocked.Decrement(ref pending);
		}
	}

	public class AndroidCall
	{
		public string ClassName;
		public string Method;
		public object[] Args;
	}

	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<AndroidCall> Calls = new List<AndroidCall>();

		public string className { get; protected set; }

		protected AndroidJavaObject()
		{
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("<init>", args);
		}

		protected void Record(string methodName, object[] args)
		{
			Calls.Add(new AndroidCall { ClassName = className, Method = methodName, Args = args });
		}

		public void Call(string methodName, params object[] args) => Record(methodName, args);

		public T Call<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return Result<T>(methodName);
		}

		// A returned Java object is named after the call that made it, so calls on it are recorded too.
		protected static T Result<T>(string methodName)
		{
			if (typeof(T) == typeof(AndroidJavaClass))
			{
				return (T)(object)new AndroidJavaClass(methodName + "()");
			}
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
			{
				return (T)(object)new AndroidJavaObject { className = methodName + "()" };
			}
			// Results that are not Java objects come back as default here (0, false or null),
			// whereas Unity returns the value the Java method gives.
			return default(T);
		}

		/// <summary>
		/// Does nothing here, while Unity's Dispose releases the Java object reference behind the
		/// wrapper.
		/// </summary>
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

		public void CallStatic(string methodName, params object[] args) => Record(methodName, args);

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return Result<T>(methodName);
		}
	}
}
