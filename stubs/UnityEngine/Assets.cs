// Stand-in for UnityEngine's assets and built-in components: TextAsset, AudioClip, textures (a blank
// picture; the renderer is not rebuilt, so a camera renders its clear colour), Material, AudioSource
// (says which clip plays at which volume), Camera, Renderer, ParticleSystem, BoxCollider, the IMGUI
// types of the debug overlay, ScriptableObject and the inspector attributes.
using System;
using System.IO;

namespace UnityEngine {

/// <summary>
/// Assets load with their sizes but no content. A PNG keeps only its width and height with every
/// pixel white, a WAV only a length taken from its byte rate, and sounds are printed to the console
/// instead of played.
/// </summary>
public class TextAsset : Object {
	public byte[] bytes { get; private set; }
	public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	public TextAsset(byte[] bytes) { this.bytes = bytes; }
}

public class AudioClip : Object {
	public float length { get; private set; }
	internal static AudioClip FromWav(byte[] b) {
		// RIFF header: byte rate at 28, data size after the "data" chunk id.
		int rate = b.Length >= 32 ? BitConverter.ToInt32(b, 28) : 0;
		int data = Math.Max(0, b.Length - 44);
		return new AudioClip { length = rate > 0 ? (float)data / rate : 0 };
	}
}

public class Texture : Object {
	public virtual int width { get; set; }
	public virtual int height { get; set; }
}

public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
public enum RenderTextureFormat { ARGB32 = 0 }

public class Texture2D : Texture {
	Color[] pixels;

	public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
	/// <summary>
	/// The format and mipChain arguments are ignored here; every texture holds one Color per pixel.
	/// </summary>
	public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
		this.width = width;
		this.height = height;
		pixels = new Color[width * height];
	}

	internal static Texture2D FromPng(byte[] b) {
		// IHDR: big-endian width and height at 16 and 20.
		int w = b.Length >= 24 ? b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19] : 0;
		int h = b.Length >= 24 ? b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] : 0;
		Texture2D t = new Texture2D(w, h);
		for (int i = 0; i < t.pixels.Length; i++) t.pixels[i] = Color.white;
		return t;
	}

	/// <summary>Copies pixels from the active render texture.</summary>
	public void ReadPixels(Rect source, int destX, int destY) {
		RenderTexture src = RenderTexture.active;
		if (src == null) return;
		for (int y = 0; y < (int)source.height; y++) {
			for (int x = 0; x < (int)source.width; x++) {
				int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
				if (sx < src.width && sy < src.height && dx < width && dy < height) pixels[dy * width + dx] = src.pixels[sy * src.width + sx];
			}
		}
	}

	public byte[] EncodeToJPG() {
		byte[] rgb = new byte[width * height * 3];
		for (int y = 0; y < height; y++) {
			for (int x = 0; x < width; x++) {
				// Unity's rows run bottom-up; a JPG's top-down.
				Color c = pixels[(height - 1 - y) * width + x];
				int i = (y * width + x) * 3;
				rgb[i] = (byte)(Mathf.Clamp01(c.r) * 255);
				rgb[i + 1] = (byte)(Mathf.Clamp01(c.g) * 255);
				rgb[i + 2] = (byte)(Mathf.Clamp01(c.b) * 255);
			}
		}
		MemoryStream ms = new MemoryStream();
		new StbImageWriteSharp.ImageWriter().WriteJpg(rgb, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, ms, 75);
		return ms.ToArray();
	}
}

public class RenderTexture : Texture {
	internal Color[] pixels;
	public static RenderTexture active { get; set; }
	public RenderTexture(int width, int height, int depth, RenderTextureFormat format) {
		this.width = width;
		this.height = height;
		pixels = new Color[width * height];
	}
}

public class Material : Object {
	public int renderQueue { get; set; }
	public Material() { }
	/// <summary>
	/// Copies only renderQueue and name, unlike Unity, which also copies the shader and its
	/// properties.
	/// </summary>
	public Material(Material source) { renderQueue = source.renderQueue; name = source.name; }
}

public class Camera : Behaviour {
	public RenderTexture targetTexture { get; set; }
	public Color backgroundColor = Color.white;
	/// <summary>No renderer here: the target is filled with the clear colour.</summary>
	public void Render() {
		if (targetTexture == null) return;
		for (int i = 0; i < targetTexture.pixels.Length; i++) targetTexture.pixels[i] = backgroundColor;
	}
}

public class Renderer : Component {
	/// <summary>A blank material: the art is not here.</summary>
	public Material sharedMaterial { get; set; } = new Material();
	Material _material;
	public Material material {
		get { if (_material == null && sharedMaterial != null) _material = new Material(sharedMaterial); return _material; }
		set { _material = value; }
	}
}

public class ParticleSystem : Component { }

public class BoxCollider : Component {
	public Vector3 size { get; set; }
}

public class AudioSource : Behaviour {
	public AudioClip clip { get; set; }
	public float volume { get; set; } = 1f;
	public bool loop { get; set; }
	/// <summary>
	/// isPlaying stays true until Stop here, unlike Unity, where it turns false when a clip that
	/// does not loop ends.
	/// </summary>
	public bool isPlaying { get; private set; }
	public void Play() { isPlaying = clip != null; Say(clip); }
	public void PlayOneShot(AudioClip clip) { Say(clip); }
	public void Stop() { isPlaying = false; }
	void Say(AudioClip c) {
		if (c != null) Console.WriteLine("[sound] " + c.name + " volume " + volume.ToString(System.Globalization.CultureInfo.InvariantCulture) + (loop ? " loop" : ""));
	}
}

public class ScriptableObject : Object {
	/// <summary>
	/// Unlike Unity, no Awake or OnEnable is sent to the new object here.
	/// </summary>
	public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
}

public class RectOffset {
	public int top { get; set; }
	public int bottom { get; set; }
	public int left { get; set; }
	public int right { get; set; }
}

public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5 }

public class GUIStyle {
	public int fontSize { get; set; }
	public RectOffset padding { get; set; } = new RectOffset();
	public TextAnchor alignment { get; set; }
	public string name { get; set; }
	public GUIStyle() { }
	public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; name = other.name; padding = new RectOffset { top = other.padding.top, bottom = other.padding.bottom, left = other.padding.left, right = other.padding.right }; }
	public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
}

public class GUISkin : ScriptableObject {
	public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
	public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
}

/// <summary>The debug overlay's immediate-mode GUI: nothing is drawn here, so no button is ever pressed.</summary>
public static class GUI {
	public static GUISkin skin { get; set; }
}

public sealed class GUILayoutOption { }

public static class GUILayout {
	public static void BeginArea(Rect screenRect) { }
	public static void EndArea() { }
	public static void BeginHorizontal(params GUILayoutOption[] options) { }
	public static void EndHorizontal() { }
	public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
	public static void EndVertical() { }
	public static bool Button(string text, params GUILayoutOption[] options) { return false; }
	public static void Label(string text, params GUILayoutOption[] options) { }
	public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
}

public class TouchScreenKeyboard { }

[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

}
