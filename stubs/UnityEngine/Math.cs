// Stand-in for UnityEngine's value types and maths: Vector2, Vector3, Quaternion (Euler angles only),
// Color, Rect, Mathf and Random (seeded by InitState, so a run is repeatable).
using System;

namespace UnityEngine {

[Serializable]
public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 one { get { return new Vector2(1, 1); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	/// <summary>
	/// Components are compared exactly here, so two vectors a rounding step apart are unequal,
	/// unlike Unity, where == treats vectors closer than about 1e-5 as equal.
	/// </summary>
	public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
	public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public override bool Equals(object o) { return o is Vector2 v && v == this; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
	/// <summary>
	/// Prints each float in full, unlike Unity, which rounds each component to a fixed number of
	/// decimals.
	/// </summary>
	public override string ToString() { return "(" + x + ", " + y + ")"; }
}

[Serializable]
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1f / m) : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
	public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

/// <summary>A rotation kept as Euler angles in degrees; turns points about z, then x, then y.</summary>
[Serializable]
public struct Quaternion {
	/// <summary>
	/// Angles are kept exactly as set, negative or past 360, unlike Unity, which reads eulerAngles
	/// back in the range 0 to 360.
	/// </summary>
	public Vector3 eulerAngles;
	public static Quaternion identity { get { return new Quaternion(); } }
	public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
	public static Vector3 operator *(Quaternion q, Vector3 p) {
		float r = Mathf.Deg2Rad;
		float cz = Mathf.Cos(q.eulerAngles.z * r), sz = Mathf.Sin(q.eulerAngles.z * r);
		p = new Vector3(p.x * cz - p.y * sz, p.x * sz + p.y * cz, p.z);
		float cx = Mathf.Cos(q.eulerAngles.x * r), sx = Mathf.Sin(q.eulerAngles.x * r);
		p = new Vector3(p.x, p.y * cx - p.z * sx, p.y * sx + p.z * cx);
		float cy = Mathf.Cos(q.eulerAngles.y * r), sy = Mathf.Sin(q.eulerAngles.y * r);
		return new Vector3(p.x * cy + p.z * sy, p.y, -p.x * sy + p.z * cy);
	}
}

[Serializable]
public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1f) { }
	public static Color white { get { return new Color(1, 1, 1, 1); } }
	public static Color black { get { return new Color(0, 0, 0, 1); } }
	public static Color clear { get { return new Color(0, 0, 0, 0); } }
	public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
	public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
	public static Color operator *(Color x, float d) { return new Color(x.r * d, x.g * d, x.b * d, x.a * d); }
	public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return x + (y - x) * t; }
	public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
}

[Serializable]
public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Mathf {
	public const float Deg2Rad = (float)(Math.PI / 180.0);
	public const float PI = (float)Math.PI;
	public static float Sin(float f) { return (float)Math.Sin(f); }
	public static float Cos(float f) { return (float)Math.Cos(f); }
	public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float Min(float a, float b) { return a < b ? a : b; }
	public static float Max(float a, float b) { return a > b ? a : b; }
}

public static class Random {
	/// <summary>
	/// Seeded with 0, so runs repeat even without InitState, unlike Unity, which seeds its
	/// generator differently each run; System.Random is also not Unity's Xorshift, so no seed gives
	/// Unity's numbers.
	/// </summary>
	static System.Random rng = new System.Random(0);
	public static void InitState(int seed) { rng = new System.Random(seed); }
	/// <summary>min inclusive, max exclusive, as Unity's int overload.</summary>
	public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	/// <summary>min and max inclusive, as Unity's float overload.</summary>
	public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	/// <summary>
	/// Gives 0 up to but never 1, since NextDouble stays below 1, unlike Unity, whose value can
	/// also be 1.
	/// </summary>
	public static float value { get { return (float)rng.NextDouble(); } }
}

}
