// Stand-in for the Unity engine's (UnityEngine) player loop. The host hands it one builder of
// scenes by index and calls Frame once a frame: Start for each new behaviour; FixedUpdate and the
// rigidbodies' motion while timeScale > 0; mouse picking on box colliders; Update; OnGUI; then
// destroys and a pending level load. No gravity and no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<Object> destruir = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
		static Action<int> cenas;
		static GameObject sob_mouse;

		public static IReadOnlyList<GameObject> objects => objetos;

		public static void Start(Action<int> construtor, int cena)
		{
			cenas = construtor;
			Time.timeScale = 1;
			Time.time = 0;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Input.presos.Clear();
			Input.mousePosition = Vector3.zero;
			Carrega(cena);
		}

		static void Carrega(int cena)
		{
			foreach (GameObject o in objetos.ToList()) Some(o);
			destruir.Clear();
			sob_mouse = null;
			Application.proximo = null;
			Application.loadedLevel = cena;
			cenas(cena);
		}

		// Takes an object out of the scene, to be copied with Instantiate.
		public static GameObject Prefab(GameObject o)
		{
			objetos.Remove(o);
			return o;
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (Component c in Componentes(false)) { c.iniciado = true; Chama(c, "Start"); }
			if (Time.timeScale > 0)
			{
				List<Component> fisica = Componentes(true);
				foreach (Component c in fisica) Chama(c, "FixedUpdate");
				foreach (Rigidbody r in fisica.OfType<Rigidbody>().Where(r => !r.isKinematic))
					r.transform.position += r.velocity * Time.fixedDeltaTime;
			}
			Aponta();
			foreach (Component c in Componentes(true)) Chama(c, "Update");
			GUI.drawn.Clear();
			foreach (Component c in Componentes(true)) Chama(c, "OnGUI");
			foreach (Object o in destruir.ToList()) Tira(o);
			destruir.Clear();
			Input.descidos.Clear();
			Input.subidos.Clear();
			Input.roda = 0;
			if (Application.proximo is int n) Carrega(n);
		}

		internal static void Tira(Object o)
		{
			if (o is GameObject g) Some(g);
			else if (o is Component c && c) { c.destruido = true; c.dono.componentes.Remove(c); }
		}

		static void Some(GameObject o)
		{
			o.destruido = true;
			o.componentes.ForEach(c => c.destruido = true);
			objetos.Remove(o);
		}

		static List<Component> Componentes(bool iniciados) =>
			objetos.ToList().SelectMany(o => o.componentes.ToList()).Where(c => c.iniciado == iniciados).ToList();

		// A message to a script, as SendMessage does: with the value where the method takes one.
		internal static void Chama(Component c, string nome, object valor = null)
		{
			if (!(c is MonoBehaviour) || !c) return;
			if (!metodos.TryGetValue((c.GetType(), nome), out MethodInfo m))
				metodos[(c.GetType(), nome)] = m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == nome && x.GetParameters().Length <= 1);
			try
			{
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { valor });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		// The nearest box collider under the mouse ray of the first camera gets the mouse messages.
		static void Aponta()
		{
			Camera cam = objetos.Select(o => o.camera).FirstOrDefault(c => c);
			GameObject alvo = null;
			float perto = float.MaxValue;
			if (cam)
			{
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				foreach (GameObject o in objetos)
					if (o.collider is BoxCollider b && Entra(ray, b, out float t) && t < perto) { perto = t; alvo = o; }
			}
			if (sob_mouse && sob_mouse != alvo) sob_mouse.SendMessage("OnMouseExit");
			sob_mouse = alvo;
			if (!alvo) return;
			alvo.SendMessage("OnMouseOver");
			if (Input.GetMouseButtonDown(0)) alvo.SendMessage("OnMouseDown");
		}

		static bool Entra(Ray ray, BoxCollider b, out float t)
		{
			Transform tr = b.transform;
			Quaternion inv = Quaternion.Inverse(tr.rotation);
			Vector3 o = inv * (ray.origin - tr.position), d = inv * ray.direction;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
			float[] hs = { b.size.x * tr.localScale.x / 2, b.size.y * tr.localScale.y / 2, b.size.z * tr.localScale.z / 2 };
			float min = 0, max = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				min = Math.Max(min, Math.Min(t1, t2));
				max = Math.Min(max, Math.Max(t1, t2));
			}
			t = min;
			return min <= max;
		}
	}
}
