// Starts scene 0, or the scene given, and runs one command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Start(int cena) => Engine.Start(Scenes.Build, cena);

	public static void Run(string linha)
	{
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (p.Length == 0 ? "" : p[0])
		{
			case "": break;
			case "mouse": Input.mousePosition = new Vector3(Numero(p[1]), Numero(p[2]), 0); break;
			case "down": Input.Press(p[1]); break;
			case "up": Input.Release(p[1]); break;
			case "wheel": Input.Wheel(Numero(p[1])); break;
			case "frames": for (int i = int.Parse(p[1]); i > 0; i--) Engine.Frame(); break;
			case "send": Send(GameObject.Find(p[1]), p[2], p.Length > 3 ? p[3] : null); break;
			case "screen": GUI.drawn.ForEach(Console.WriteLine); break;
			case "show":
				foreach (GameObject o in Engine.objects)
					if (o.name == p[1])
						Console.WriteLine(o.name + " position " + o.transform.position + " euler " + o.transform.eulerAngles + " scale " + o.transform.localScale);
				break;
			default: Console.WriteLine("unknown command: " + linha); break;
		}
	}

	static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

	// What the engine or the page would send: a trigger with ARG's collider, a collision with
	// ARG's object touching at OBJECT's position, any other message with ARG as text.
	static void Send(GameObject o, string mensagem, string arg)
	{
		object valor = arg;
		if (mensagem == "OnTriggerEnter")
			valor = GameObject.Find(arg).collider;
		else if (mensagem.StartsWith("OnCollision"))
			valor = new Collision { gameObject = GameObject.Find(arg), contacts = new[] { new ContactPoint { point = o.transform.position } } };
		o.SendMessage(mensagem, valor);
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string linha;
		while ((linha = Console.ReadLine()) != null)
		{
			try { Run(linha); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}
}
