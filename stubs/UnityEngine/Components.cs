// Stand-in for Unity's built-in components: camera, renderers, colliders, animation, audio, GUI elements.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default, Loop }

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (position.y / Screen.height - 0.5f) * 2 * orthographicSize, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool instanced;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get
			{
				if (!instanced) sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
				instanced = true;
				return sharedMaterials;
			}
		}

		public Material material { get { return materials[0]; } }
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class MeshFilter : Component { }

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Shader shader;
		public Color color = new Color(1, 1, 1);

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			mainTexture = source.mainTexture;
			shader = source.shader;
			color = source.color;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled) continue;
				Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (direction[i] == 0)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
						continue;
					}
					float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public sealed class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
		internal float time;

		public WrapMode wrapMode
		{
			get { return clip.wrapMode; }
			set { clip.wrapMode = value; }
		}
	}

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		List<AnimationState> queue = new List<AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationClip GetClip(string name)
		{
			return states[name].clip;
		}

		public bool Play(string animation)
		{
			queue.Clear();
			playing = states[animation];
			playing.time = 0;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing != null && playing == states[name];
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public AnimationState CrossFadeQueued(string animation)
		{
			if (playing == null) Play(animation);
			else queue.Add(states[animation]);
			return states[animation];
		}

		internal void Advance(float deltaTime)
		{
			if (playing == null) return;
			playing.time += deltaTime * playing.speed;
			if (playing.wrapMode == WrapMode.Loop || playing.time < playing.clip.length) return;
			playing = null;
			if (queue.Count == 0) return;
			playing = queue[0];
			playing.time = 0;
			queue.RemoveAt(0);
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		internal Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect r = pixelInset;
			r.x += (p.x - s.x / 2) * Screen.width;
			r.width += s.x * Screen.width;
			r.height += s.y * Screen.height;
			r.y = Screen.height - (r.y + (p.y - s.y / 2) * Screen.height) - r.height;
			return r;
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return ScreenRect().Contains(new Vector2(screenPosition.x, Screen.height - screenPosition.y));
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text;
	}

	public sealed class GUILayer : Behaviour { }
}
