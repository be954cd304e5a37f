/*
 * Snaps a cursor to a grid on a plane just in front of the Grid object and builds a bar from two
 * left clicks. The first click fixes a start anchor, either a new 2-unit cube or the conector
 * published by BGlobais. The second click places a bar cube between the points, with a BPeca that
 * links both ends. pontos carries this state: 0, then 1, then briefly 2 and back to 0. When mirror
 * is 1, each new anchor and bar also gets a copy at z = grid_mirror_z, and anchor pairs are
 * cross-linked through meu_mirror so a reused anchor can find its copy. Each frame, Update reads
 * ligado, conector and grid_pos2 from BGlobais, freezes when ligado is 1, and draws a rubber-band
 * line while a bar is half built.
 */
using System;
using UnityEngine;

[Serializable]
public class BCursor : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start. When it is missing, ligado stays null, and conector and
	/// grid_mirror_z keep their last values.
	/// </summary>
	public GameObject globais;

	public Camera cam;

	public GameObject cam_obj;

	public GameObject grid;

	/// <summary>
	/// Refreshed from BGlobais each frame. When it is not null, a click reuses that object as the
	/// endpoint instead of creating an anchor.
	/// </summary>
	public GameObject conector;

	public GameObject m_conector;

	/// <summary>
	/// conector1/conector2 and their m_ counterparts are the endpoints handed to the primary and
	/// mirror BPeca.
	/// </summary>
	public GameObject conector1;

	public GameObject m_conector1;

	public GameObject conector2;

	public GameObject m_conector2;

	/// <summary>
	/// Start anchor of the bar in progress. While pontos is 1 it is turned toward the cursor, and
	/// its angles later orient the bar.
	/// </summary>
	public GameObject ponto1_obj;

	public GameObject m_ponto1_obj;

	public GameObject criacao;

	public GameObject cube_mirror;

	/// <summary>
	/// 1 builds mirror copies; any other value builds only the primary objects.
	/// </summary>
	public int mirror;

	public int selecionado;

	/// <summary>
	/// 1 while the mouse is in the bottom 50-pixel strip, where clicks are ignored.
	/// </summary>
	public int area_menu;

	private Func<Vector3, Vector3, Vector3> cross;

	private Func<Vector3, Vector3, float> dot;

	public Vector3 posicao_bate;

	public Vector3 hit_pos;

	public Vector3 final_pos;

	public Vector3 ponto1;

	public Vector3 ponto2;

	/// <summary>
	/// z position of mirror copies, overwritten each frame from BGlobais grid_pos2.
	/// </summary>
	public float grid_mirror_z;

	/// <summary>
	/// Spacing of the snap grid in world units.
	/// </summary>
	public float grid_size;

	public float novo_x;

	/// <summary>
	/// Click state: 0 waits for a start point and 1 waits for an end point.
	/// </summary>
	public int pontos;

	/// <summary>
	/// Distance between the two clicked points; it sets the bar length.
	/// </summary>
	public float tamanho;

	public BCursor()
	{
		mirror = 1;
		cross = Vector3.Cross;
		dot = Vector3.Dot;
		grid_mirror_z = 20f;
		grid_size = 2f;
	}

	public void Start()
	{
		globais = GameObject.Find("BGlobais");
		// Grid and Camera must exist: cam_obj is dereferenced here and grid in every Update.
		grid = GameObject.Find("Grid");
		cam_obj = GameObject.Find("Camera");
		cam = cam_obj.camera;
	}

	public void Update()
	{
		object ligado = null;
		if (globais != null)
		{
			// Members are read by name from the BGlobais component, and Coerce and UnboxSingle
			// convert the loosely typed results.
			ligado = UnityScript.Lang.UnityRuntimeServices.GetProperty(globais.GetComponent("BGlobais"), "ligado");
			conector = (GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(globais.GetComponent("BGlobais"), "conector"), typeof(GameObject));
			grid_mirror_z = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityScript.Lang.UnityRuntimeServices.GetProperty(globais.GetComponent("BGlobais"), "grid_pos2"));
		}
		// A null ligado, as happens with no BGlobais, does not equal 1, so the cursor keeps
		// working.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ligado, 1))
		{
			return;
		}
		// The raw hit point comes from a HitTester component on this object, read by name.
		hit_pos = (Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(GetComponent("HitTester"), "hit_pos");
		final_pos = hit_pos;
		// Snapping divides by grid_size, rounds, then multiplies back. With x = 3.1: 1.55 rounds
		// to 2, giving 4. With y = 5.2: 2.6 rounds to 3, giving 6.
		novo_x = hit_pos.x / grid_size;
		float x = Mathf.Round(novo_x) * grid_size;
		Vector3 position = final_pos;
		position.x = x;
		final_pos = position;
		float y = hit_pos.y / grid_size;
		float y2 = Mathf.Round(y) * grid_size;
		Vector3 position2 = final_pos;
		position2.y = y2;
		final_pos = position2;
		// Depth ignores the hit and sits 0.1 below the Grid's z, so every point lies on one plane.
		float z = grid.transform.position.z - 0.1f;
		Vector3 position3 = final_pos;
		position3.z = z;
		final_pos = position3;
		transform.position = final_pos;
		area_menu = 0;
		// mousePosition is in pixels from the bottom of the screen.
		if (!(Input.mousePosition.y >= 50f))
		{
			Debug.Log("area menu");
			area_menu = 1;
		}
		// GetMouseButtonUp fires once per release, so one click advances pontos only one step.
		if (Input.GetMouseButtonUp(0) && area_menu == 0)
		{
			if (pontos == 0)
			{
				ponto1 = transform.position;
				pontos = 1;
				// Each anchor is scaled to 2 on every axis, and its collider size is also set to 2
				// per axis.
				if (conector == null)
				{
					ponto1_obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
					ponto1_obj.transform.position = ponto1;
					// Every anchor, including mirror copies and second-point anchors, gets this
					// same name.
					ponto1_obj.gameObject.name = "A1";
					ponto1_obj.AddComponent("BAncora");
					Vector3 localScale = ponto1_obj.transform.localScale;
					localScale.x = 2f;
					ponto1_obj.transform.localScale = localScale;
					Vector3 localScale2 = ponto1_obj.transform.localScale;
					localScale2.y = 2f;
					ponto1_obj.transform.localScale = localScale2;
					Vector3 localScale3 = ponto1_obj.transform.localScale;
					localScale3.z = 2f;
					ponto1_obj.transform.localScale = localScale3;
					// size is a Vector3 value, so the copy changed by name must be written back
					// with PropagateValueTypeChanges, or the change is lost.
					object p = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto1_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p, "x", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto1_obj.collider, "size", p)
					});
					object p2 = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto1_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p2, "y", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto1_obj.collider, "size", p2)
					});
					object p3 = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto1_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p3, "z", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto1_obj.collider, "size", p3)
					});
					conector1 = ponto1_obj;
					if (mirror == 1)
					{
						// The mirror copy keeps the snapped x and y but moves to grid_mirror_z.
						m_ponto1_obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
						m_ponto1_obj.transform.position = ponto1;
						float z2 = grid_mirror_z;
						Vector3 position4 = m_ponto1_obj.transform.position;
						position4.z = z2;
						m_ponto1_obj.transform.position = position4;
						m_ponto1_obj.gameObject.name = "A1";
						m_ponto1_obj.AddComponent("BAncora");
						Vector3 localScale4 = m_ponto1_obj.transform.localScale;
						localScale4.x = 2f;
						m_ponto1_obj.transform.localScale = localScale4;
						Vector3 localScale5 = m_ponto1_obj.transform.localScale;
						localScale5.y = 2f;
						m_ponto1_obj.transform.localScale = localScale5;
						Vector3 localScale6 = m_ponto1_obj.transform.localScale;
						localScale6.z = 2f;
						m_ponto1_obj.transform.localScale = localScale6;
						object p4 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto1_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p4, "x", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto1_obj.collider, "size", p4)
						});
						object p5 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto1_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p5, "y", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto1_obj.collider, "size", p5)
						});
						object p6 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto1_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p6, "z", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto1_obj.collider, "size", p6)
						});
						m_conector1 = m_ponto1_obj;
						// The link goes both ways, so reusing either anchor later finds its
						// partner, as the reuse branch reads meu_mirror.
						Boo.Lang.Runtime.RuntimeServices.SetProperty(ponto1_obj.GetComponent("BAncora"), "meu_mirror", m_ponto1_obj);
						Boo.Lang.Runtime.RuntimeServices.SetProperty(m_ponto1_obj.GetComponent("BAncora"), "meu_mirror", ponto1_obj);
					}
				}
				else
				{
					// A reused conector is expected to carry a BAncora when mirror is 1, because
					// its meu_mirror is read next.
					ponto1_obj = conector;
					conector1 = conector;
					if (mirror == 1)
					{
						m_ponto1_obj = (GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto1_obj.GetComponent("BAncora"), "meu_mirror"), typeof(GameObject));
						m_conector1 = m_ponto1_obj;
					}
				}
			}
			else if (pontos == 1)
			{
				ponto2 = transform.position;
				pontos = 2;
				tamanho = Vector3.Distance(ponto1, ponto2);
				// The bar starts at ponto1 and moves halfway toward ponto2 in x and y. For (0,0)
				// and (4,2) it lands at (2,1), keeping ponto1's z.
				GameObject peca = GameObject.CreatePrimitive(PrimitiveType.Cube);
				peca.transform.position = ponto1;
				float x2 = peca.transform.position.x + (ponto2.x - ponto1.x) / 2f;
				Vector3 position5 = peca.transform.position;
				position5.x = x2;
				peca.transform.position = position5;
				float y3 = peca.transform.position.y + (ponto2.y - ponto1.y) / 2f;
				Vector3 position6 = peca.transform.position;
				position6.y = y3;
				peca.transform.position = position6;
				if (mirror == 1)
				{
					// The mirror bar uses the same midpoint math at grid_mirror_z.
					cube_mirror = GameObject.CreatePrimitive(PrimitiveType.Cube);
					cube_mirror.transform.position = ponto1;
					float z3 = grid_mirror_z;
					Vector3 position7 = cube_mirror.transform.position;
					position7.z = z3;
					cube_mirror.transform.position = position7;
					float x3 = cube_mirror.transform.position.x + (ponto2.x - ponto1.x) / 2f;
					Vector3 position8 = cube_mirror.transform.position;
					position8.x = x3;
					cube_mirror.transform.position = position8;
					float y4 = cube_mirror.transform.position.y + (ponto2.y - ponto1.y) / 2f;
					Vector3 position9 = cube_mirror.transform.position;
					position9.y = y4;
					cube_mirror.transform.position = position9;
				}
				GameObject ponto2_obj;
				// The end point is resolved the same way as the start: a new anchor pair, or the
				// reused conector and its meu_mirror.
				if (conector == null)
				{
					ponto2_obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
					ponto2_obj.transform.position = ponto2;
					ponto2_obj.gameObject.name = "A1";
					ponto2_obj.AddComponent("BAncora");
					Vector3 localScale = ponto2_obj.transform.localScale;
					localScale.x = 2f;
					ponto2_obj.transform.localScale = localScale;
					Vector3 localScale2 = ponto2_obj.transform.localScale;
					localScale2.y = 2f;
					ponto2_obj.transform.localScale = localScale2;
					Vector3 localScale3 = ponto2_obj.transform.localScale;
					localScale3.z = 2f;
					ponto2_obj.transform.localScale = localScale3;
					object p = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto2_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p, "x", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto2_obj.collider, "size", p)
					});
					object p2 = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto2_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p2, "y", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto2_obj.collider, "size", p2)
					});
					object p3 = UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto2_obj.collider, "size");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(p3, "z", 2);
					UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
					{
						new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(ponto2_obj.collider, "size", p3)
					});
					conector2 = ponto2_obj;
					if (mirror == 1)
					{
						GameObject m_ponto2_obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
						m_ponto2_obj.transform.position = ponto2;
						float z4 = grid_mirror_z;
						Vector3 position10 = m_ponto2_obj.transform.position;
						position10.z = z4;
						m_ponto2_obj.transform.position = position10;
						m_ponto2_obj.gameObject.name = "A1";
						m_ponto2_obj.AddComponent("BAncora");
						Vector3 localScale4 = m_ponto2_obj.transform.localScale;
						localScale4.x = 2f;
						m_ponto2_obj.transform.localScale = localScale4;
						Vector3 localScale5 = m_ponto2_obj.transform.localScale;
						localScale5.y = 2f;
						m_ponto2_obj.transform.localScale = localScale5;
						Vector3 localScale6 = m_ponto2_obj.transform.localScale;
						localScale6.z = 2f;
						m_ponto2_obj.transform.localScale = localScale6;
						object p4 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto2_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p4, "x", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto2_obj.collider, "size", p4)
						});
						object p5 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto2_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p5, "y", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto2_obj.collider, "size", p5)
						});
						object p6 = UnityScript.Lang.UnityRuntimeServices.GetProperty(m_ponto2_obj.collider, "size");
						Boo.Lang.Runtime.RuntimeServices.SetProperty(p6, "z", 2);
						UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[1]
						{
							new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(m_ponto2_obj.collider, "size", p6)
						});
						m_conector2 = m_ponto2_obj;
						Boo.Lang.Runtime.RuntimeServices.SetProperty(ponto2_obj.GetComponent("BAncora"), "meu_mirror", m_ponto2_obj);
						Boo.Lang.Runtime.RuntimeServices.SetProperty(m_ponto2_obj.GetComponent("BAncora"), "meu_mirror", ponto2_obj);
					}
				}
				else
				{
					ponto2_obj = conector;
					conector2 = conector;
					if (mirror == 1)
					{
						m_conector2 = (GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(ponto2_obj.GetComponent("BAncora"), "meu_mirror"), typeof(GameObject));
					}
				}
				// The length is shortened by 1.8: a distance of 4 gives an x-scale of 2.2, and
				// clicking the same cell twice gives 0 and -1.8.
				float x4 = tamanho - 1.8f;
				Vector3 localScale7 = peca.transform.localScale;
				localScale7.x = x4;
				peca.transform.localScale = localScale7;
				// Euler x and z are swapped from ponto1_obj, which LookAt has been aiming at the
				// cursor.
				float z5 = ponto1_obj.transform.eulerAngles.x;
				Vector3 eulerAngles = peca.transform.eulerAngles;
				eulerAngles.z = z5;
				peca.transform.eulerAngles = eulerAngles;
				float x5 = ponto1_obj.transform.eulerAngles.z;
				Vector3 eulerAngles2 = peca.transform.eulerAngles;
				eulerAngles2.x = x5;
				peca.transform.eulerAngles = eulerAngles2;
				peca.AddComponent("BPeca");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(peca.GetComponent("BPeca"), "conecta1", conector1);
				Boo.Lang.Runtime.RuntimeServices.SetProperty(peca.GetComponent("BPeca"), "conecta2", conector2);
				// When the end lies right of the start, as with x 0 to 4, z is negated and
				// invertida is set to 1.
				if (!(ponto2.x <= ponto1.x))
				{
					float z6 = peca.transform.eulerAngles.z * -1f;
					Vector3 eulerAngles3 = peca.transform.eulerAngles;
					eulerAngles3.z = z6;
					peca.transform.eulerAngles = eulerAngles3;
					Boo.Lang.Runtime.RuntimeServices.SetProperty(peca.GetComponent("BPeca"), "invertida", 1);
					Debug.Log("Alterei");
				}
				// The mirror bar copies the angles of the primary start anchor, not its mirror,
				// but links the mirror endpoints.
				if (mirror == 1)
				{
					float x6 = tamanho - 1.8f;
					Vector3 localScale8 = cube_mirror.transform.localScale;
					localScale8.x = x6;
					cube_mirror.transform.localScale = localScale8;
					float z7 = ponto1_obj.transform.eulerAngles.x;
					Vector3 eulerAngles4 = cube_mirror.transform.eulerAngles;
					eulerAngles4.z = z7;
					cube_mirror.transform.eulerAngles = eulerAngles4;
					float x7 = ponto1_obj.transform.eulerAngles.z;
					Vector3 eulerAngles5 = cube_mirror.transform.eulerAngles;
					eulerAngles5.x = x7;
					cube_mirror.transform.eulerAngles = eulerAngles5;
					cube_mirror.AddComponent("BPeca");
					Boo.Lang.Runtime.RuntimeServices.SetProperty(cube_mirror.GetComponent("BPeca"), "conecta1", m_conector1);
					Boo.Lang.Runtime.RuntimeServices.SetProperty(cube_mirror.GetComponent("BPeca"), "conecta2", m_conector2);
					if (!(ponto2.x <= ponto1.x))
					{
						float z8 = cube_mirror.transform.eulerAngles.z * -1f;
						Vector3 eulerAngles6 = cube_mirror.transform.eulerAngles;
						eulerAngles6.z = z8;
						cube_mirror.transform.eulerAngles = eulerAngles6;
						Boo.Lang.Runtime.RuntimeServices.SetProperty(cube_mirror.GetComponent("BPeca"), "invertida", 1);
					}
				}
				criacao = peca;
				// pontos returns to 0, so the next click begins a new bar, and the rubber-band
				// line collapses to the origin.
				pontos = 0;
				UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2]
				{
					0,
					new Vector3(0f, 0f, 0f)
				}, typeof(MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2]
				{
					1,
					new Vector3(0f, 0f, 0f)
				}, typeof(MonoBehaviour));
			}
		}
		// Holding the right button cancels a bar in progress; an anchor already created stays in
		// the scene.
		if (Input.GetMouseButton(1))
		{
			pontos = 0;
			conector1 = null;
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2]
			{
				0,
				new Vector3(0f, 0f, 0f)
			}, typeof(MonoBehaviour));
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2]
			{
				1,
				new Vector3(0f, 0f, 0f)
			}, typeof(MonoBehaviour));
		}
		// This runs after the click handling, so the line appears on the same frame as the first
		// click.
		if (pontos == 1)
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2] { 0, ponto1 }, typeof(MonoBehaviour));
			UnityScript.Lang.UnityRuntimeServices.Invoke(GetComponent("LineRenderer"), "SetPosition", new object[2]
			{
				1,
				transform.position
			}, typeof(MonoBehaviour));
			// This also rotates a reused conector, whose final angles then shape the bar.
			ponto1_obj.transform.LookAt(transform.position);
		}
	}
}
