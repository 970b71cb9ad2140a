// Stand-in for the Unity engine: Vector2, Vector3, Quaternion, Color, Rect, Bounds, Mathf (with
// real 2-D Perlin noise) and Random (seeded by Random.seed).
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public float this[int index] {
			// Any index other than 0 or 1 reads or writes z here; Unity throws
			// IndexOutOfRangeException for an index outside 0 to 2.
			get { return index == 0 ? x : index == 1 ? y : z; }
			set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized {
			get { float m = magnitude; return m > 1e-5f ? this / m : zero; }
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// turns about z, then x, then y, in degrees
		public static Quaternion Euler (float x, float y, float z) {
			return Asse(0, 1, 0, y) * Asse(1, 0, 0, x) * Asse(0, 0, 1, z);
		}

		public static Quaternion Euler (Vector3 euler) {
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion Asse (float ax, float ay, float az, float gradi) {
			double mezzo = gradi * Math.PI / 360;
			float s = (float)Math.Sin(mezzo);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(mezzo));
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		// the rotation whose forward is the given direction and whose up is as near world up as it can be
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0)
				r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			float traccia = r.x + u.y + f.z;
			if (traccia > 0) {
				float s = (float)Math.Sqrt(traccia + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 asse = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(asse, v) * 2;
			return v + t * q.w + Vector3.Cross(asse, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) : this(r, g, b, 1) {
		}

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size / 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Contains (Vector3 point) {
			for (int i = 0; i < 3; i++)
				if (point[i] < min[i] || point[i] > max[i])
					return false;
			return true;
		}
	}

	public static class Mathf {
		static int[] permutazione = Permutazione();

		public static float Sin (float f) { return (float)Math.Sin(f); }
		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Round (float f) { return (float)Math.Round(f); }
		public static float Clamp01 (float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }

		static int[] Permutazione () {
			int[] p = new int[512];
			for (int i = 0; i < 256; i++)
				p[i] = i;
			System.Random mescola = new System.Random(256);
			for (int i = 255; i > 0; i--) {
				int j = mescola.Next(i + 1), k = p[i];
				p[i] = p[j];
				p[j] = k;
			}
			Array.Copy(p, 0, p, 256, 256);
			return p;
		}

		// gradient noise on the integer lattice, in 0..1
		public static float PerlinNoise (float x, float y) {
			float fx = (float)Math.Floor(x), fy = (float)Math.Floor(y);
			int xi = (int)fx & 255, yi = (int)fy & 255;
			x -= fx;
			y -= fy;
			float u = Sfuma(x), v = Sfuma(y);
			int[] p = permutazione;
			float basso = Lerp(Gradiente(p[p[xi] + yi], x, y), Gradiente(p[p[xi + 1] + yi], x - 1, y), u);
			float alto = Lerp(Gradiente(p[p[xi] + yi + 1], x, y - 1), Gradiente(p[p[xi + 1] + yi + 1], x - 1, y - 1), u);
			return Clamp01((Lerp(basso, alto, v) + 1) / 2);
		}

		static float Sfuma (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Lerp (float a, float b, float t) { return a + (b - a) * t; }

		static float Gradiente (int h, float x, float y) {
			return ((h & 1) == 0 ? x : -x) + ((h & 2) == 0 ? y : -y);
		}
	}

	public static class Random {
		static int seme;
		static System.Random generatore = new System.Random();

		public static int seed {
			get { return seme; }
			set { seme = value; generatore = new System.Random(value); }
		}

		// both ends included
		public static float Range (float min, float max) {
			return min + (max - min) * generatore.Next(0x1000001) / 0x1000000;
		}

		// the upper end excluded
		public static int Range (int min, int max) {
			return max <= min ? min : generatore.Next(min, max);
		}

		public static int RandomRange (int min, int max) {
			return Range(min, max);
		}
	}
}
