// Stand-in for the object model of the Unity engine (UnityEngine): objects found by name, their
// components looked up by type and by name, deferred Destroy, DestroyImmediate and Instantiate. No
// renderer, no sound output and no collision detection: components hold their data, Engine runs
// the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string nome;
		internal bool destruido;

		public virtual string name { get => nome; set => nome = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destruido;
		public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b && this == b;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object o) => Engine.destruir.Add(o);
		public static void DestroyImmediate(Object o) => Engine.Tira(o);

		/// <summary>
		/// Components are shallow copies, unlike Unity, which copies serialized arrays and remaps
		/// references to the original's own object onto the clone; here such fields still point at
		/// the original.
		/// </summary>
		public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copia = new GameObject(original.name + "(Clone)");
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			copia.transform.localScale = original.transform.localScale;
			foreach (Component c in original.componentes.Where(c => !(c is Transform)))
				copia.Add(c.Copia());
			return copia;
		}
	}

	public enum PrimitiveType { Cube }

	public enum Space { World, Self }

	public class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			Engine.objetos.Add(this);
		}

		public GameObject gameObject => this;

		public static GameObject Find(string name) => Engine.objetos.FirstOrDefault(o => o.name == name);

		public static GameObject CreatePrimitive(PrimitiveType tipo)
		{
			GameObject cubo = new GameObject("Cube");
			cubo.AddComponent<BoxCollider>();
			cubo.AddComponent<Renderer>();
			return cubo;
		}

		internal Component Add(Component c)
		{
			c.dono = this;
			componentes.Add(c);
			return c;
		}

		public Component AddComponent(Type tipo) => Add((Component)Activator.CreateInstance(tipo));
		public Component AddComponent(string tipo) => AddComponent(Tipo(tipo));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c));
		public Component GetComponent(string tipo) => Tipo(tipo) is Type t ? GetComponent(t) : null;
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		// Script and engine classes by their plain name, from every loaded assembly.
		static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>();
		static Type Tipo(string nome)
		{
			if (!tipos.TryGetValue(nome, out Type t))
				tipos[nome] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.FirstOrDefault(x => x.Name == nome && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		/// <summary>
		/// A message that no component handles is dropped silently here, where Unity's default
		/// SendMessage logs a no-receiver error.
		/// </summary>
		public void SendMessage(string metodo, object valor = null)
		{
			foreach (Component c in componentes.ToList())
				Engine.Chama(c, metodo, valor);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public HingeJoint hingeJoint => GetComponent<HingeJoint>();
	}

	public class Component : Object
	{
		internal GameObject dono;
		internal bool iniciado;

		public GameObject gameObject => dono;
		public override string name { get => dono.name; set => dono.name = value; }
		public Transform transform => dono.transform;
		public Rigidbody rigidbody => dono.rigidbody;
		public Collider collider => dono.collider;
		public Renderer renderer => dono.renderer;
		public AudioSource audio => dono.audio;
		public Camera camera => dono.camera;
		public GUITexture guiTexture => dono.guiTexture;
		public HingeJoint hingeJoint => dono.hingeJoint;
		public Component GetComponent(string tipo) => dono.GetComponent(tipo);

		internal virtual Component Copia()
		{
			Component c = (Component)MemberwiseClone();
			c.iniciado = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 TransformDirection(Vector3 v) => rotation * v;
		public void Translate(Vector3 v, Space relativeTo = Space.Self) => position += relativeTo == Space.World ? v : rotation * v;

		public void LookAt(Vector3 alvo)
		{
			Vector3 f = alvo - position;
			if (f.magnitude > 0) rotation = Quaternion.LookRotation(f);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;

		/// <summary>
		/// The velocity changes at once, not at the next physics step as with Unity's forces.
		/// </summary>
		public void AddRelativeForce(Vector3 forca) => velocity += transform.rotation * forca / mass * Time.fixedDeltaTime;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = new Vector3(1, 0, 0);
		public float breakForce = float.PositiveInfinity;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public Ray ScreenPointToRay(Vector3 tela)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 d = new Vector3((2 * tela.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * tela.y / Screen.height - 1) * t, 1);
			// The ray starts at the camera's position, not on its near clip plane as in Unity.
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public void SetColor(string propriedade, Color cor)
		{
			if (propriedade == "_Color") color = cor;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copia()
		{
			Renderer r = (Renderer)base.Copia();
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] posicoes = new Vector3[2];
		public void SetPosition(int indice, Vector3 posicao) => posicoes[indice] = posicao;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public class GUISkin : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float inicio = float.NegativeInfinity;

		public void Play() => inicio = Time.time;
		/// <summary>
		/// Playback is timed by Time.time, which grows by 0.02 × timeScale each frame, so a clip
		/// never ends while timeScale is 0, and AudioListener.pause is ignored; Unity's audio is
		/// not slowed by timeScale.
		/// </summary>
		public bool isPlaying => clip != null && Time.time - inicio < clip.length;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}
}
