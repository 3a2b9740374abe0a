// Stand-in for Unity's Android bridge: AndroidJavaClass and AndroidJavaObject hand each call to the
// C# stand-in of the Java class named, below: the game's activity (the phone and its microphone)
// and java.util.Locale (the phone's language, read from this machine's culture, so LANG picks it).
using System;
using System.Globalization;
using UnityEngine;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		private Type m_class;
		private object m_object;

		internal AndroidJavaObject(object p_object, Type p_class) {
			m_object = p_object;
			m_class = p_class;
		}

		public T Call<T>(string p_method, params object[] p_args) {
			return Wrap<T>(m_class.GetMethod(p_method).Invoke(m_object, p_args));
		}

		public void Call(string p_method, params object[] p_args) {
			m_class.GetMethod(p_method).Invoke(m_object, p_args);
		}

		public T CallStatic<T>(string p_method, params object[] p_args) {
			return Call<T>(p_method, p_args);
		}

		public T Get<T>(string p_field) {
			return Wrap<T>(m_class.GetField(p_field).GetValue(m_object));
		}

		public T GetStatic<T>(string p_field) {
			return Get<T>(p_field);
		}

		public void Dispose() {}

		private static T Wrap<T>(object p_value) {
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(p_value, p_value.GetType()) : (T)p_value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string p_className) : base(null, typeof(AndroidJavaClass).Assembly.GetType(p_className)) {}
	}
}

namespace com.unity3d.player {

	public class UnityPlayer {
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	// The phone: the host sets the microphone's level; getAmplitude reads it while recording.
	public class UnityPlayerActivity {
		private bool m_recording;

		public int amplitude;
		public int level;

		public bool startRecording() {
			m_recording = true;
			Engine.Print("microphone on");
			return true;
		}

		public void stopRecording() {
			m_recording = false;
			Engine.Print("microphone off");
		}

		public void getAmplitude() {
			amplitude = m_recording ? level : 0;
		}

		public string getPackageName() {
			return "com.example.companiongame";
		}
	}
}

namespace java.util {

	public class Locale {
		private CultureInfo m_culture;

		public static Locale getDefault() {
			return new Locale { m_culture = CultureInfo.CurrentCulture };
		}

		// Java keeps the old codes for Hebrew, Indonesian and Yiddish.
		public string getLanguage() {
			string language = m_culture.TwoLetterISOLanguageName;
			return language == "he" ? "iw" : language == "id" ? "in" : language == "yi" ? "ji" : language;
		}

		public string getCountry() {
			return m_culture.Name.Contains("-") ? new RegionInfo(m_culture.Name).TwoLetterISORegionName : "";
		}
	}
}
