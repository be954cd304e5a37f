using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives a scene of the example with the host's commands, as a user types them.
public abstract class Jogo
{
	protected readonly StringWriter saida = new StringWriter();

	protected Jogo() => Console.SetOut(saida);

	protected static void Run(params string[] linhas)
	{
		foreach (string l in linhas) Host.Run(l);
	}

	protected static void Click(float x, float y) => Run($"mouse {x} {y}", "down mouse0", "frames 1", "up mouse0", "frames 1");

	protected static T Get<T>(string nome) where T : Component => GameObject.Find(nome).GetComponent<T>();

	protected static GameObject[] Todos(string nome) => Engine.objects.Where(o => o.name == nome).ToArray();

	protected static bool Drew(string texto) => GUI.drawn.Contains(texto);

	protected static RGlobais Globais => Get<RGlobais>("Globais");

	protected static RCamera Cam => Get<RCamera>("Camera");

	// Starts a ramp level, presses Start and waits for the camera to glide back to the start view.
	protected static void Nivel(int cena)
	{
		Host.Start(cena);
		Run("frames 1");
		Click(400, 200);
		Run("frames 150");
	}

	// Presses on the body at the screen centre and drags the mouse to X, Y.
	protected static void Puxa(float x, float y, int frames = 5) => Run("mouse 400 300", "down mouse0", "frames 1", $"mouse {x} {y}", $"frames {frames}");

	protected static void Lanca(float x = 300, float y = 320) { Puxa(x, y); Run("up mouse0", "frames 1"); }

	// Throws, sends the body out, waits for the switch-off and resets the view with F1.
	protected static void LancaFora(string corpo, bool mergulha)
	{
		Lanca();
		if (mergulha) Run($"send {corpo} OnCollisionEnter Ramp", $"send {corpo} OnTriggerEnter Alvo");
		else Run($"send {corpo} OnTriggerEnter Fora");
		Run("frames 80", "down F1", "frames 1", "up F1", "frames 1");
	}
}
