// Stand-in for the Unity 4 engine: built-in components and assets (colliders, camera, renderer, textures).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal bool m_Enabled = true;
		internal bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		// World-space box (rotation ignored): centre through the transform, size scaled by the lossy scale.
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				BoxCollider box = this as BoxCollider;
				Vector3 c = box != null ? box.m_Center : Vector3.zero;
				Vector3 s = box != null ? box.m_Size : Vector3.zero;
				Vector3 ls = t.lossyScale;
				Vector3 size = new Vector3(Math.Abs(s.x * ls.x), Math.Abs(s.y * ls.y), Math.Abs(s.z * ls.z));
				return new Bounds(t.TransformPoint(c), size);
			}
		}
	}

	public sealed class BoxCollider : Collider
	{
		internal Vector3 m_Center;
		internal Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
	}

	public sealed class Camera : Behaviour
	{
		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.m_Tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Ignores the screen point in this stub: the ray always starts at the camera and points
		/// along world +z, where Unity casts through the given pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, new Vector3(0f, 0f, 1f));
		}

		// No projection: screen pixels map to world units around the camera (720 pixels = 2 units).
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width * 0.5f) / (Screen.height * 0.5f),
				p.y + (position.y - Screen.height * 0.5f) / (Screen.height * 0.5f), p.z + position.z);
		}
	}

	public class Renderer : Component
	{
		internal Material m_Material;

		public Material material
		{
			get { if (m_Material == null) m_Material = new Material(); return m_Material; }
			set { m_Material = value; }
		}
	}

	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// Empty in this stub; Unity starts the particle system.
		/// </summary>
		public void Play() { }
	}

	public sealed class Rigidbody : Component
	{
		internal bool m_IsKinematic;
		internal bool m_UseGravity = true;

		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
	}

	public class Material : Object
	{
		internal Texture m_MainTexture;
		internal Color m_Color = Color.white;

		internal Material() { Engine.RegisterAsset(this); }

		public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		internal Texture() { Engine.RegisterAsset(this); }

		public int width { get { return m_Width; } set { m_Width = value; } }
		public int height { get { return m_Height; } set { m_Height = value; } }
	}

	public sealed class Texture2D : Texture
	{
		internal Color[] m_Pixels;
		internal TextureFormat m_Format = TextureFormat.ARGB32;

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color[width * height];
		}

		public TextureFormat format { get { return m_Format; } }
		/// <summary>
		/// Fixed at 1 here, where Unity reports the texture's real mip level count.
		/// </summary>
		public int mipmapCount { get { return 1; } }

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels == null || m_Width <= 0 || m_Height <= 0) return new Color(0f, 0f, 0f, 0f);
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (m_Pixels == null || x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		/// <summary>
		/// Empty in this stub; Unity uploads the changed pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public sealed class Cubemap : Texture
	{
		internal TextureFormat m_Format = TextureFormat.RGB24;

		internal Cubemap() { }

		public TextureFormat format { get { return m_Format; } }
	}

	public enum TextureFormat
	{
		Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12,
		PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34,
		ATC_RGB4 = 35, ATC_RGBA8 = 36, BGRA32 = 37, ATF_RGB_DXT1 = 38, ATF_RGBA_JPG = 39, ATF_RGB_JPG = 40
	}
}
