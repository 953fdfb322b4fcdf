// Stand-in for the Unity engine: cameras with a plain pinhole projection, and renderers that draw nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (Component c in go.components)
							if (c is Camera cam && cam.enabled && !cam.destroyed)
								return cam;
				return null;
			}
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		float TanHalf
		{
			get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		}

		// Camera-space direction through a screen point, at depth 1.
		Vector3 Local(Vector3 p)
		{
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			return new Vector3(nx * TanHalf * aspect, ny * TanHalf, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * Local(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (Local(position) * position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (Math.Abs(l.z) < 1e-6f)
				return new Vector3(0, 0, 0);
			float nx = l.x / (l.z * TanHalf * aspect), ny = l.y / (l.z * TanHalf);
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;

		public Material material
		{
			get
			{
				if (instance == null)
					instance = new Material();
				return instance;
			}
			set { instance = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public class Mesh : Object
	{
	}

	/// <summary>
	/// Texture offset and scale calls are empty in this stub, so nothing scrolls or stretches;
	/// Unity applies them to the named texture property.
	/// </summary>
	public class Material : Object
	{
		public void SetTextureOffset(string name, Vector2 offset)
		{
		}

		public void SetTextureScale(string name, Vector2 scale)
		{
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
