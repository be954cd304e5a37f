// The host's part of the engine: builds each scene's objects, by the names that the scripts look
// up, with blank placeholder art. Scenes 0, 1 and 2 are the ramp game's levels, 3 the builder.
using System.Linq;
using UnityEngine;

/// <summary>
/// Any index but 3 builds the ramp level, so out-of-range numbers give the same objects as 0, 1 and
/// 2, while Application.loadedLevel still holds the index asked for.
/// </summary>
public static class Scenes
{
	public static void Build(int cena)
	{
		if (cena == 3) Builder();
		else Ramp();
	}

	static GameObject Objeto(string nome, float x, float y, float z)
	{
		GameObject o = new GameObject(nome);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	// Each texture field gets a blank 64 x 64 texture, each clip field a clip of one second,
	// named after the field.
	static T Script<T>(GameObject o) where T : Component
	{
		T s = o.AddComponent<T>();
		// Only public fields whose declared type is exactly Texture2D or AudioClip are filled, and
		// any value the script's own field initializer gave them is replaced.
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			f.SetValue(s, new Texture2D(64, 64) { name = f.Name });
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(s, new AudioClip { name = f.Name, length = 1 });
		return s;
	}

	static void Ramp()
	{
		// HitTester is added before RCursor: the engine runs a frame's Update in the order that
		// components were added, so in each frame hit_pos is refreshed before the cursor script
		// runs.
		GameObject cursor = new GameObject("Cursor");
		cursor.AddComponent<HitTester>();
		cursor.AddComponent<RCursor>();
		Script<RGlobais>(new GameObject("Globais"));
		GameObject cam = Objeto("Camera", -16, 14, -30);
		cam.AddComponent<Camera>();
		Script<RCamera>(cam);
		Objeto("Observer", -16, 14, -30);
		Objeto("Grid", 0, 0, 50);
		new GameObject("Fade").AddComponent<GUITexture>();
		new GameObject("Kong").AddComponent<Kong>();
		GameObject seta = new GameObject("Seta");
		seta.AddComponent<Renderer>();
		seta.AddComponent<RSeta>();
		new GameObject("Selecao");
		Som<RSom>("Som");
		Som<RSom2>("Som2");
		Som<RSom3>("Som3");
		Objeto("Simulador", 0, -100, 0).AddComponent<Rigidbody>().mass = 10;
		Objeto("Ramp", 10, 6, 0).AddComponent<BoxCollider>();
		Objeto("RampaX", 10, 6, 0).AddComponent<BoxCollider>();
		Objeto("Alvo", 30, 0, 0).AddComponent<BoxCollider>();
		Objeto("Fora", 0, -20, 0).AddComponent<BoxCollider>();
		GameObject rastro = new GameObject("Rastro");
		rastro.AddComponent<Renderer>();
		rastro.AddComponent<RRastro>();
		// Prefab takes Rastro and Sangue out of the engine's list. Find no longer sees them and
		// their scripts get no frames, so each RCorpo reaches them only through its rastro and
		// sangue_obj fields.
		Engine.Prefab(rastro);
		GameObject sangue = Engine.Prefab(new GameObject("Sangue"));
		for (int i = 1; i <= 8; i++)
		{
			// All eight bodies, Corpo1 to Corpo8, start at the same point, -16, 14, 0, which has
			// the camera's x and y.
			GameObject o = Objeto("Corpo" + i, -16, 14, 0);
			RCorpo corpo = Script<RCorpo>(o);
			corpo.rastro = rastro;
			corpo.sangue_obj = sangue;
			o.AddComponent<BoxCollider>();
			o.AddComponent<Rigidbody>().mass = 10;
			o.AddComponent<AudioSource>();
			o.AddComponent<Renderer>();
			o.AddComponent<LineRenderer>();
		}
	}

	static void Som<T>(string nome) where T : Component
	{
		GameObject o = new GameObject(nome);
		o.AddComponent<AudioSource>();
		// The AudioSource is added before the script, so GetComponent on the object already finds
		// it when the script's Start runs.
		Script<T>(o);
	}

	static void Builder()
	{
		new GameObject("BGlobais").AddComponent<BGlobais>();
		Objeto("Grid", 0, 0, 0);
		GameObject cam = Objeto("Camera", 0, 0, -40);
		cam.AddComponent<Camera>();
		BCamera bcam = cam.AddComponent<BCamera>();
		GameObject cursor = new GameObject("Cursor");
		cursor.AddComponent<HitTester>();
		cursor.AddComponent<BCursor>();
		cursor.AddComponent<LineRenderer>();
		GameObject bola = Objeto("Bola", 0, 10, 0);
		bola.AddComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
		bola.AddComponent<Bola>();
		bcam.carro1 = bola;
	}
}
