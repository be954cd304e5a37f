/*
 * Moves and turns the camera in one of two modes picked with F1 and F2, and adds mouse-wheel zoom
 * on top. Mode 1 flies freely with WASD, and F1 also restores the pose recorded in Start. Mode 2
 * rides one unit above carro1, using its rotation turned by 90° in pitch and in yaw. Update and
 * OnGUI share forca: each fills it in camera-local axes, then converts it to world space and
 * scales it by frame time before translating. Until F1 or F2 is pressed, modo_camera is 0, so
 * Update moves nothing but wheel zoom still works.
 */
using System;
using UnityEngine;

[Serializable]
public class BCamera : MonoBehaviour
{
	public Vector3 forca;

	/// <summary>
	/// Units per second for WASD movement, and the multiplier for the wheel delta.
	/// </summary>
	public float forca_aplica;

	/// <summary>
	/// Degrees per second of pitch or yaw while Shift is held.
	/// </summary>
	public float forca_angulo_cima;

	public GameObject carro1;

	public int modo_camera;

	public Vector3 pos_inicial;

	public Quaternion ang_inicial;

	public BCamera()
	{
		forca_aplica = 10f;
		forca_angulo_cima = 30f;
	}

	/// <summary>
	/// Records the starting pose so that F1 can return to it.
	/// </summary>
	public void Start()
	{
		pos_inicial = transform.position;
		ang_inicial = transform.rotation;
	}

	public void Update()
	{
		if (Input.GetKey(KeyCode.F1))
		{
			modo_camera = 1;
			transform.position = pos_inicial;
			transform.rotation = ang_inicial;
		}
		if (Input.GetKey(KeyCode.F2))
		{
			modo_camera = 2;
		}
		// With no carro1 set, mode 2 falls through and does nothing, because only mode 1 runs the
		// free-fly branch.
		if (modo_camera == 2 && carro1 != null)
		{
			transform.position = carro1.transform.position;
			float y = transform.position.y + 1f;
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
			transform.rotation = carro1.rigidbody.transform.rotation;
			// Each euler step reads back the angles just written, so the yaw turn is applied after
			// the pitch turn.
			float x = transform.eulerAngles.x + 90f;
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.x = x;
			transform.eulerAngles = eulerAngles;
			float y2 = transform.eulerAngles.y + 90f;
			Vector3 eulerAngles2 = transform.eulerAngles;
			eulerAngles2.y = y2;
			transform.eulerAngles = eulerAngles2;
			return;
		}
		if (modo_camera == 1)
		{
			// Only x and y are cleared; z keeps whatever the previous translate left.
			forca.x = 0f;
			forca.y = 0f;
			// Holding Shift makes WASD turn the camera instead of moving it.
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				if (Input.GetKey("w"))
				{
					// Lowering x pitches the view up in Unity's convention, and S raises it.
					float x2 = transform.eulerAngles.x - forca_angulo_cima * Time.deltaTime;
					Vector3 eulerAngles3 = transform.eulerAngles;
					eulerAngles3.x = x2;
					transform.eulerAngles = eulerAngles3;
				}
				if (Input.GetKey("s"))
				{
					float x3 = transform.eulerAngles.x + forca_angulo_cima * Time.deltaTime;
					Vector3 eulerAngles4 = transform.eulerAngles;
					eulerAngles4.x = x3;
					transform.eulerAngles = eulerAngles4;
				}
				if (Input.GetKey("a"))
				{
					float y3 = transform.eulerAngles.y - forca_angulo_cima * Time.deltaTime;
					Vector3 eulerAngles5 = transform.eulerAngles;
					eulerAngles5.y = y3;
					transform.eulerAngles = eulerAngles5;
				}
				if (Input.GetKey("d"))
				{
					float y4 = transform.eulerAngles.y + forca_angulo_cima * Time.deltaTime;
					Vector3 eulerAngles6 = transform.eulerAngles;
					eulerAngles6.y = y4;
					transform.eulerAngles = eulerAngles6;
				}
			}
			else
			{
				if (Input.GetKey("w"))
				{
					forca.y = forca_aplica;
				}
				// When opposite keys are held together, the later check wins: S over W, D over A.
				if (Input.GetKey("s"))
				{
					forca.y = -forca_aplica;
				}
				if (Input.GetKey("a"))
				{
					forca.x = -forca_aplica;
				}
				if (Input.GetKey("d"))
				{
					forca.x = forca_aplica;
				}
			}
			// Local y is the camera's up axis, so W moves up on screen rather than forward. At 60
			// fps and forca_aplica 10, this is about 0.167 units per frame.
			forca = transform.TransformDirection(forca);
			forca *= Time.deltaTime;
			transform.Translate(forca, Space.World);
		}
	}

	public void OnGUI()
	{
		// OnGUI can run several times per frame, so each pass starts from zero and only a scroll
		// event adds zoom.
		forca = Vector3.zero;
		Event current = Event.current;
		if (current.type == EventType.ScrollWheel)
		{
			// The sign is flipped, so a delta.y of 3 gives z = -30 before frame-time scaling,
			// which moves the camera back along its view axis.
			forca.z = current.delta.y * -forca_aplica;
		}
		forca = transform.TransformDirection(forca);
		forca *= Time.deltaTime;
		transform.Translate(forca, Space.World);
	}
}
