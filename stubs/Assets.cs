// Stand-in for the Unity engine (namespace UnityEngine): assets loaded from src/Resources, and the
// components that show or play them (Renderer and Material, Animation, AudioSource, GUIText).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {

	public class Texture : Object {}

	public class Texture2D : Texture {}

	public class AudioClip : Object {}

	public class Font : Object {}

	public class TextAsset : Object {
		public byte[] bytes { get; internal set; }

		public string text {
			get { return Encoding.UTF8.GetString(bytes); }
		}
	}

	// The file under the resources folder with that path and any extension, typed by its extension;
	// paths match without regard to case. Prefabs come from the host's registry.
	public sealed class Resources {
		internal static Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		public static Object Load(string p_path) {
			return Load(p_path, typeof(Object));
		}

		public static Object Load(string p_path, Type p_type) {
			Object asset;
			if (!s_assets.TryGetValue(p_path.ToLowerInvariant(), out asset)) {
				string file = Engine.resourcesPath;
				string[] parts = p_path.Split('/');
				for (int i = 0; i < parts.Length && file != null; i++) {
					bool last = i == parts.Length - 1;
					string[] entries = !Directory.Exists(file) ? new string[0] : last ? Directory.GetFiles(file) : Directory.GetDirectories(file);
					file = entries.FirstOrDefault(entry => string.Equals(last ? Path.GetFileNameWithoutExtension(entry) : Path.GetFileName(entry), parts[i], StringComparison.OrdinalIgnoreCase));
				}
				if (file == null) {
					return null;
				}
				switch (Path.GetExtension(file).ToLowerInvariant()) {
				case ".png":
				case ".jpg":
					asset = new Texture2D();
					break;
				case ".wav":
				case ".ogg":
				case ".mp3":
					asset = new AudioClip();
					break;
				case ".ttf":
				case ".otf":
					asset = new Font();
					break;
				case ".mat":
					asset = new Material();
					break;
				default:
					asset = new TextAsset { bytes = File.ReadAllBytes(file) };
					break;
				}
				asset.name = Path.GetFileNameWithoutExtension(file);
				s_assets[p_path.ToLowerInvariant()] = asset;
			}
			return p_type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	// Prints each change of colour, texture or float, once.
	public class Material : Object {
		private Dictionary<string, object> m_values = new Dictionary<string, object>();

		public Material() {}

		public Material(Material p_source) {
			m_values = new Dictionary<string, object>(p_source.m_values);
		}

		public Color color {
			get { return m_values.ContainsKey("_Color") ? (Color)m_values["_Color"] : Color.white; }
			set { Set("_Color", value, "colour"); }
		}

		public Texture mainTexture {
			get { return m_values.ContainsKey("_MainTex") ? (Texture)m_values["_MainTex"] : null; }
		}

		public void SetTexture(string p_property, Texture p_texture) {
			Set(p_property, p_texture, "texture");
		}

		public void SetFloat(string p_property, float p_value) {
			Set(p_property, p_value, p_property);
		}

		public void SetTextureOffset(string p_property, Vector2 p_offset) {
			m_values[p_property + "_Offset"] = p_offset;
		}

		public void SetTextureScale(string p_property, Vector2 p_scale) {
			m_values[p_property + "_Scale"] = p_scale;
		}

		private void Set(string p_property, object p_value, string p_what) {
			object old;
			if (!m_values.TryGetValue(p_property, out old) || !Equals(old, p_value)) {
				m_values[p_property] = p_value;
				Engine.Print(p_what + " of " + name + ": " + (p_value ?? "none"));
			}
		}

		internal string Describe() {
			return (mainTexture != null ? "texture " + mainTexture + " " : "") + (m_values.ContainsKey("_Color") ? "colour " + color : "");
		}
	}

	// material is the renderer's own copy of sharedMaterial, made on first use.
	public class Renderer : Behaviour {
		private Material m_shared;
		private Material m_own;

		public Material sharedMaterial {
			get { return m_shared = m_shared ?? new Material { name = name }; }
			set {
				if (m_shared != value) {
					Engine.Print("material of " + name + ": " + value);
				}
				m_shared = value;
				m_own = null;
			}
		}

		public Material material {
			get { return m_own = m_own ?? (m_shared = new Material(sharedMaterial) { name = name }); }
			set { sharedMaterial = value; }
		}

		internal override string Describe() {
			string material = (sharedMaterial.name != name) ? "material " + sharedMaterial + " " : "";
			return enabled ? ("shown " + material + sharedMaterial.Describe()).Trim() : null;
		}
	}

	public class AnimationClip : Object {
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public int layer;
		public AnimationBlendMode blendMode;
		public float weight;
		public WrapMode wrapMode;
		public bool enabled;
		public float time;

		public float normalizedTime {
			get { return time / clip.length; }
			set { time = value * clip.length; }
		}
	}

	// A Default wrap mode takes the clip's; a Default or Once clip stops at its end.
	public class Animation : Behaviour {
		private Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		public AnimationClip clip;

		public AnimationState this[string p_name] {
			get { return m_states.ContainsKey(p_name) ? m_states[p_name] : null; }
		}

		public bool isPlaying {
			get { return m_states.Values.Any(state => state.enabled); }
		}

		public void AddClip(AnimationClip p_clip, string p_name) {
			m_states[p_name] = new AnimationState { name = p_name, clip = p_clip, weight = 1f };
		}

		public bool Play() {
			return Play(clip.name);
		}

		// Stops the other clips of its layer; a clip already playing goes on.
		public bool Play(string p_name) {
			AnimationState state = this[p_name];
			if (state == null) {
				return false;
			}
			foreach (AnimationState other in m_states.Values.Where(other => other != state && other.layer == state.layer)) {
				other.enabled = false;
			}
			if (!state.enabled) {
				state.enabled = true;
				state.time = 0f;
				Engine.Print("clip of " + name + ": " + p_name);
			}
			return true;
		}

		public void CrossFade(string p_name) {
			Play(p_name);
		}

		public bool IsPlaying(string p_name) {
			return this[p_name] != null && this[p_name].enabled;
		}

		internal void Advance(float p_deltaTime) {
			foreach (AnimationState state in m_states.Values.Where(state => state.enabled)) {
				state.time += p_deltaTime;
				WrapMode wrap = state.wrapMode != WrapMode.Default ? state.wrapMode : state.clip.wrapMode;
				if ((wrap == WrapMode.Default || wrap == WrapMode.Once) && state.time >= state.clip.length) {
					state.enabled = false;
				}
			}
		}

		internal override string Describe() {
			string playing = string.Join(", ", m_states.Values.Where(state => state.enabled && state.weight > 0f).Select(state => state.name));
			return playing != "" ? "playing " + playing : null;
		}
	}

	public class AudioSource : Behaviour {
		private float m_volume = 1f;

		public AudioClip clip;
		public bool loop;
		public int priority;

		public bool isPlaying { get; private set; }

		public float volume {
			get { return m_volume; }
			set { m_volume = Mathf.Clamp01(value); }
		}

		public void Play() {
			isPlaying = true;
			Engine.Print("music plays: " + clip + (loop ? " (loop)" : ""));
		}

		public void Stop() {
			isPlaying = false;
			Engine.Print("music stops: " + clip);
		}

		public void Pause() {
			isPlaying = false;
			Engine.Print("music pauses: " + clip);
		}

		public void PlayOneShot(AudioClip p_clip) {
			Engine.Print("sound: " + p_clip);
		}

		internal override string Describe() {
			return isPlaying ? "playing " + clip : null;
		}
	}

	public class GUIText : Behaviour {
		private string m_text;
		private Material m_material;

		public Font font;

		public Material material {
			get { return m_material = m_material ?? new Material { name = name }; }
		}

		public string text {
			get { return m_text; }
			set {
				if (m_text != value) {
					m_text = value;
					Engine.Print("text of " + name + ": " + value);
				}
			}
		}

		internal override string Describe() {
			return enabled ? "text \"" + m_text + "\"" : null;
		}
	}
}
