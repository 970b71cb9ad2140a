// Stand-in for the Unity engine: renderers, materials, textures and the camera. Nothing is drawn;
// the values are kept. The camera is a perspective one, 60 degrees high, on an 800 x 480 screen.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		Material condiviso = new Material();
		bool proprio;

		// shared with the copies
		public Material sharedMaterial { get { return condiviso; } set { condiviso = value; proprio = false; } }

		// its own copy on first use
		public Material material {
			get {
				if (!proprio) {
					// The copy keeps the source's name here; Unity's renderer.material adds
					// (Instance) to it.
					condiviso = new Material(condiviso);
					proprio = true;
				}
				return condiviso;
			}
		}

		internal override void Copied () {
			base.Copied();
			proprio = false;
		}
	}

	public class LineRenderer : Renderer {
		Vector3[] punti = new Vector3[2];

		public void SetPosition (int index, Vector3 position) {
			punti[index] = position;
		}

		public Vector3 GetPosition (int index) {
			return punti[index];
		}

		internal override void Copied () {
			base.Copied();
			punti = (Vector3[])punti.Clone();
		}
	}

	public class Material : Object {
		Dictionary<string, Color> colori = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		internal Material () {
		}

		public Material (Material source) {
			name = source.name;
			colori = new Dictionary<string, Color>(source.colori);
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
		}

		public void SetColor (string propertyName, Color color) {
			colori[propertyName] = color;
		}
	}

	public class Texture : Object {
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture {
		int larghezza, altezza;
		Color[] pixel;

		public Texture2D (int width, int height) {
			larghezza = width;
			altezza = height;
			pixel = new Color[width * height];
		}

		public override int width { get { return larghezza; } }
		public override int height { get { return altezza; } }

		public Color[] GetPixels () {
			return (Color[])pixel.Clone();
		}

		public void SetPixels (Color[] colors) {
			pixel = (Color[])colors.Clone();
		}

		/// <summary>
		/// Does nothing here, as SetPixels already keeps the colours; in Unity it uploads the
		/// changes to the graphics card.
		/// </summary>
		public void Apply () {
		}
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class Camera : Component {
		public float fieldOfView = 60;

		// pixels from the centre to the edge of the screen's height, at depth 1
		float Scala () {
			return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Scala();
			return new Vector3(Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float f = Scala();
			Vector3 v = new Vector3((position.x - Screen.width / 2f) * position.z / f, (position.y - Screen.height / 2f) * position.z / f, position.z);
			return transform.position + transform.rotation * v;
		}
	}
}
