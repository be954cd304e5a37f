/*
 * A body the player aims with the mouse and launches toward the cursor. OnMouseDown makes it a
 * kinematic trigger. While it is held, FixedUpdate turns it and an arrow toward the cursor and
 * fires a simulator object every second to lay a trail previewing the shot. On release it either
 * returns to its start pose or is launched with force scaled by distance. While flying it sends
 * its speed and distance to the target to RGlobais, and the trigger and collision callbacks record
 * the outcome until desliga_corpo ends the shot.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class RCorpo : MonoBehaviour
{
	public Material[] materials;
	
	public GameObject globais;
	
	public Vector3 pos_cursor;
	
	public Vector3 posicao_inicial;
	
	public Quaternion rotacao_inicial;
	
	public GameObject cam_obj;
	
	public Camera cam;
	
	public GameObject som;
	
	public GameObject som2;
	
	public GameObject som3;
	
	public GameObject kong;
	
	public GameObject seta;
	
	public GameObject sel;
	
	public GameObject sangue_obj;
	
	public GameObject simulador;
	
	public GameObject rastro;
	
	/// <summary>
	/// 1 from OnMouseDown until the mouse button is released.
	/// </summary>
	public int selecionado;
	
	/// <summary>
	/// 1 while the cursor is within 1 unit of the body, meaning a release cancels the shot; OnGUI
	/// also reads it.
	/// </summary>
	public int cancela;
	
	public GameObject alvo;
	
	public GameObject grid;
	
	public float grid_z;
	
	public int ligado;
	
	public int invertida;
	
	public float peso_calculado = 1f;
	
	public float peso_material = 1.5f;
	
	public float forca_quebra = 50f;
	
	/// <summary>
	/// 0 before launch, 1 while flying, 2 after reaching Alvo having touched the ramp, 3 after
	/// entering Fora, 5 once desliga_corpo runs.
	/// </summary>
	public int ativo;
	
	public float velo_atual;
	
	public float distancia;
	
	public float distancia_alvo;
	
	public Vector3 destino;
	
	public float forca_move;
	
	public float forca_ang;
	
	public int desliza;
	
	/// <summary>
	/// Adds up time spent flying below speed 2; above 1.5 seconds the shot ends.
	/// </summary>
	public float tempo_desliga;
	
	/// <summary>
	/// Countdown set to 1.5 by the Alvo and Fora triggers; reaching zero ends the shot.
	/// </summary>
	public float timer_desliga;
	
	/// <summary>
	/// Set by OnCollisionEnter and consumed by the next FixedUpdate, which plays one random clip
	/// and clears it.
	/// </summary>
	public int som_ai;
	
	public AudioClip ai01;
	
	public AudioClip ai02;
	
	public AudioClip ai03;
	
	public AudioClip ai04;
	
	public AudioClip ai05;
	
	public AudioClip ai06;
	
	public Texture2D img_cancela;
	
	/// <summary>
	/// Seconds until the simulator is fired again; OnMouseDown sets it to 1.
	/// </summary>
	public float simula_tempo;
	
	public float simula_tempo_rastro;
	
	public int area_rampa;
	
	public int passou_rampa;
	
	public void Start()
	{
		posicao_inicial = transform.position;
		rotacao_inicial = transform.rotation;
		globais = GameObject.Find("Globais");
		grid = GameObject.Find("Grid");
		alvo = GameObject.Find("Alvo");
		som = GameObject.Find("Som");
		som2 = GameObject.Find("Som2");
		som3 = GameObject.Find("Som3");
		cam_obj = GameObject.Find("Camera");
		simulador = GameObject.Find("Simulador");
		seta = GameObject.Find("Seta");
		sel = GameObject.Find("Selecao");
		kong = GameObject.Find("Kong");
		cam = cam_obj.camera;
		// The box starts at 2.5 per side and launching shrinks it to 1.
		BoxCollider caixa = collider as BoxCollider;
		caixa.size = new Vector3(2.5f, caixa.size.y, caixa.size.z);
		caixa.size = new Vector3(caixa.size.x, 2.5f, caixa.size.z);
		caixa.size = new Vector3(caixa.size.x, caixa.size.y, 2.5f);
	}

	public void FixedUpdate()
	{
		if (globais)
		{
			pos_cursor = (globais.GetComponent("RGlobais") as RGlobais).pos_cursor;
		}
		if (grid)
		{
			grid_z = grid.transform.position.z - 3;
		}
		if (1 == ativo)
		{
			velo_atual = rigidbody.velocity.magnitude;
			distancia_alvo = Vector3.Distance(transform.position, alvo.transform.position);
			(globais.GetComponent("RGlobais") as RGlobais).corpo_velo = velo_atual;
			(globais.GetComponent("RGlobais") as RGlobais).corpo_distancia = distancia_alvo;
			// Only the flying state is checked here, so the speed test runs only after launch.
			if (velo_atual < 2)
			{
				tempo_desliga += (1 * Time.deltaTime);
				if (tempo_desliga > 1.5f)
				{
					desliga_corpo();
				}
			}
		}
		if (timer_desliga > 0)
		{
			timer_desliga -= (1 * Time.deltaTime);
			if (timer_desliga <= 0)
			{
				desliga_corpo();
			}
		}
		if (1 == selecionado)
		{
			destino.x = pos_cursor.x;
			destino.y = pos_cursor.y;
			destino.z = 0;
			distancia = Vector3.Distance(transform.position, destino);
			if (distancia > 1)
			{
				transform.LookAt(destino);
			}
			// The cap limits the arrow and the force. At distancia 20 the arrow is 20 long, 6 wide
			// and the green channel is 0, giving red; at 8 it is 8 long, 3 wide and green is 0.6.
			if (distancia > 20)
			{
				distancia = 20;
			}
			if (seta)
			{
				seta.transform.position = transform.position;
				seta.transform.LookAt(destino);
				Vector3 escala = seta.transform.localScale;
				escala.x = 2;
				escala.y = 1 + (distancia / 4);
				escala.z = distancia;
				seta.transform.localScale = escala;
				Color cor_seta = seta.renderer.material.color;
				cor_seta.r = 1;
				cor_seta.g = 1 - (distancia / 20);
				cor_seta.b = 0;
				cor_seta.a = 0.4f;
				seta.renderer.material.color = cor_seta;
			}
			if (1 == selecionado && 0 == ativo)
			{
				// Same pose and force formula as the real launch, so the simulator's path and its
				// 0.3 second trail markers preview the shot.
				if (simula_tempo > 0)
				{
					simula_tempo -= (1 * Time.deltaTime);
				}
				else
				{
					simula_tempo = 1;
					simulador.rigidbody.velocity = new Vector3(0, 0, 0);
					simulador.transform.position = transform.position;
					simulador.transform.rotation = transform.rotation;
					// Example: cursor 0.2 units away gives 200, raised to 350; since distancia is
					// capped at 20, the product never exceeds 20000.
					forca_move = distancia * 1000;
					if (forca_move < 350)
					{
						forca_move = 350;
					}
					if (forca_move > 20000)
					{
						forca_move = 20000;
					}
					simulador.rigidbody.AddRelativeForce(new Vector3(0, 0, forca_move));
				}
				if (simula_tempo_rastro > 0)
				{
					simula_tempo_rastro -= (1 * Time.deltaTime);
				}
				else
				{
					simula_tempo_rastro = 0.3f;
					GameObject.Instantiate(rastro, simulador.transform.position, Quaternion.identity);
				}
			}
			cancela = 0;
			if (distancia < 1)
			{
				cancela = 1;
			}
			// Releasing the button hides the selection marker, arrow and line, moves the grid back
			// to z 50 and parks the simulator.
			if (false == Input.GetMouseButton(0))
			{
				if (sel)
				{
					sel.transform.position = new Vector3(0, -1000, 0);
				}
				if (grid)
				{
					Vector3 pos_grid = grid.transform.position;
					pos_grid.z = 50;
					grid.transform.position = pos_grid;
				}
				(GetComponent("LineRenderer") as LineRenderer).SetPosition(0, new Vector3(0, 0, 0));
				(GetComponent("LineRenderer") as LineRenderer).SetPosition(1, new Vector3(0, 0, 0));
				if (seta)
				{
					seta.transform.position = new Vector3(0, -1000, 0);
				}
				simulador.rigidbody.velocity = new Vector3(0, 0, 0);
				simulador.transform.position = new Vector3(0, -100, 0);
				// A cancel restores the start pose but leaves the rigidbody kinematic, as set in
				// OnMouseDown.
				if (1 == cancela)
				{
					transform.position = posicao_inicial;
					transform.rotation = rotacao_inicial;
					collider.isTrigger = false;
					selecionado = 0;
					cancela = 0;
				}
				else
				{
					(som.GetComponent("RSom") as RSom).som = 30;
					// Launch: shrink the collider, hand the body to physics and push it forward
					// along the direction LookAt gave it.
					BoxCollider caixa = collider as BoxCollider;
					caixa.size = new Vector3(1, caixa.size.y, caixa.size.z);
					caixa.size = new Vector3(caixa.size.x, 1, caixa.size.z);
					caixa.size = new Vector3(caixa.size.x, caixa.size.y, 1);
					collider.isTrigger = false;
					rigidbody.isKinematic = false;
					selecionado = 0;
					ativo = 1;
					forca_move = distancia * 1000;
					if (forca_move < 350)
					{
						forca_move = 350;
					}
					if (forca_move > 20000)
					{
						forca_move = 20000;
					}
					// The pitch after LookAt is stored in RGlobais with the force.
					forca_ang = transform.eulerAngles.x;
					rigidbody.AddRelativeForce(new Vector3(0, 0, forca_move));
					(globais.GetComponent("RGlobais") as RGlobais).corpo = gameObject;
					(globais.GetComponent("RGlobais") as RGlobais).forca_move = forca_move;
					(globais.GetComponent("RGlobais") as RGlobais).forca_ang = forca_ang;
					(globais.GetComponent("RGlobais") as RGlobais).chances = (globais.GetComponent("RGlobais") as RGlobais).chances - 1;
					(globais.GetComponent("RGlobais") as RGlobais).corpo_ativo = 1;
					(cam_obj.GetComponent("RCamera") as RCamera).corpo = gameObject;
					(cam_obj.GetComponent("RCamera") as RCamera).modo_camera = 2;
				}
			}
		}
		if (0 != som_ai)
		{
			// The integer Range excludes 6000, so values 0 to 5999 fall in six bands of 1000, each
			// clip with a one in six chance.
			int som_sorteio = UnityEngine.Random.Range(0, 6000);
			if (som_sorteio >= 0 && som_sorteio < 1000)
			{
				audio.clip = ai01;
			}
			if (som_sorteio >= 1000 && som_sorteio < 2000)
			{
				audio.clip = ai02;
			}
			if (som_sorteio >= 2000 && som_sorteio < 3000)
			{
				audio.clip = ai03;
			}
			if (som_sorteio >= 3000 && som_sorteio < 4000)
			{
				audio.clip = ai04;
			}
			if (som_sorteio >= 4000 && som_sorteio < 5000)
			{
				audio.clip = ai05;
			}
			if (som_sorteio >= 5000 && som_sorteio < 6000)
			{
				audio.clip = ai06;
			}
			audio.Play();
			som_ai = 0;
		}
	}

	/// <summary>
	/// A reddish tint on hover; OnMouseExit restores gray and keeps the selection marker while the
	/// body is selected.
	/// </summary>
	public void OnMouseOver()
	{
		if (sel)
		{
			sel.transform.position = transform.position;
		}
		Color cor = renderer.material.color;
		cor.r = 1;
		cor.g = 0.5f;
		cor.b = 0.5f;
		renderer.material.color = cor;
	}

	public void OnMouseExit()
	{
		if (sel)
		{
			if (0 == selecionado)
			{
				sel.transform.position = new Vector3(0, -1000, 0);
			}
		}
		Color cor = renderer.material.color;
		cor.r = 0.5f;
		cor.g = 0.5f;
		cor.b = 0.5f;
		renderer.material.color = cor;
	}

	/// <summary>
	/// Making the body kinematic and a trigger lets FixedUpdate turn it toward the cursor without
	/// physics acting on it.
	/// </summary>
	public void OnMouseDown()
	{
		simula_tempo = 1;
		(globais.GetComponent("RGlobais") as RGlobais).corpo = gameObject;
		(cam_obj.GetComponent("RCamera") as RCamera).corpo = gameObject;
		if (grid)
		{
			Vector3 pos_grid = grid.transform.position;
			pos_grid.z = 3;
			grid.transform.position = pos_grid;
		}
		selecionado = 1;
		collider.isTrigger = true;
		rigidbody.isKinematic = true;
		(som.GetComponent("RSom") as RSom).som = 1;
	}

	/// <summary>
	/// Alvo counts only while flying. Without a prior ramp contact it sets passar_rampa to 6 and
	/// stays in state 1; either way the 1.5 second timer then ends the shot.
	/// </summary>
	public void OnTriggerEnter(Collider quem)
	{
		string nome = quem.gameObject.name;
		switch (nome)
		{
			case "RampaX":
				area_rampa = 1;
				break;
			case "Alvo":
				if (ativo == 1)
				{
					(som.GetComponent("RSom") as RSom).som = 10;
					if (1 == passou_rampa)
					{
						(globais.GetComponent("RGlobais") as RGlobais).colocados = (globais.GetComponent("RGlobais") as RGlobais).colocados + 1;
						ativo = 2;
						(som2.GetComponent("RSom2") as RSom2).som = 100;
					}
					else
					{
						(globais.GetComponent("RGlobais") as RGlobais).passar_rampa = 6;
						(som2.GetComponent("RSom2") as RSom2).som = 200;
					}
					timer_desliga = 1.5f;
					if (kong)
					{
						(kong.GetComponent("Kong") as Kong).envia_mergulho();
					}
				}
				break;
			case "Fora":
				if (ativo == 1)
				{
					ativo = 3;
					(som.GetComponent("RSom") as RSom).som = 20;
					timer_desliga = 1.5f;
				}
				break;
			default:
				break; // nao faz nada
		}
	}

	/// <summary>
	/// Contacts with the named body parts set ja_caiu, which blocks blood and voice clips for those
	/// hits.
	/// </summary>
	public void OnCollisionEnter(Collision quem)
	{
		string nome = quem.gameObject.name;
		int ja_caiu = 0;
		if (nome == "Cabeca" || nome == "Perna11" || nome == "Perna12" || nome == "Perna21" || nome == "Perna22" || nome == "Braco11" || nome == "Braco12" || nome == "Braco21" || nome == "Braco22")
		{
			ja_caiu = 1;
		}
		switch (nome)
		{
			case "Ramp":
				passou_rampa = 1;
				break;
			default:
				break; // nao faz nada
		}
		// Each contact point of a hit during flight spawns one blood object.
		if (ativo == 1 && ja_caiu == 0 && ativo != -1)
		{
			som3.transform.position = transform.position;
			(som3.GetComponent("RSom3") as RSom3).som = 1;
			foreach (ContactPoint contato in quem.contacts)
			{
				GameObject.Instantiate(sangue_obj, contato.point, Quaternion.identity);
			}
		}
		// velo_atual is updated only while flying, so this reads the last flight speed; a clip is
		// queued only if none is playing.
		if (velo_atual > 10 && ja_caiu == 0 && ativo != -1)
		{
			if (false == audio.isPlaying)
			{
				som_ai = 1;
			}
		}
	}

	/// <summary>
	/// While the body stays on the ramp in flight, it marks the ramp passed and sliding, with a
	/// ramp sound at speed 5 or more.
	/// </summary>
	public void OnCollisionStay(Collision quem)
	{
		string nome = quem.gameObject.name;
		switch (nome)
		{
			case "Ramp":
				if (ativo == 1)
				{
					passou_rampa = 1;
					Debug.Log("RAMPA - STAY!!");
					if (velo_atual >= 5)
					{
						(som2.GetComponent("RSom2") as RSom2).som = 1;
					}
					desliza = 1;
				}
				break;
			default:
				break; // nao faz nada
		}
	}

	public void OnCollisionExit(Collision quem)
	{
		// Any contact ending clears desliza, not just the ramp.
		desliza = 0;
	}

	/// <summary>
	/// Switching to state 5 stops the flying checks in FixedUpdate.
	/// </summary>
	public void desliga_corpo()
	{
		(cam_obj.GetComponent("RCamera") as RCamera).modo_camera = 3;
		(globais.GetComponent("RGlobais") as RGlobais).corpo_ativo = 0;
		ativo = 5;
	}

	public void OnGUI()
	{
		if (1 == cancela)
		{
			// The y value is flipped because Input.mousePosition counts from the bottom of the
			// screen and GUI from the top.
			Rect textura = new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 64, 64);
			GUI.DrawTexture(textura, img_cancela);
		}
	}
}
