using System;
using UnityEngine;

/// <summary>
/// Keeps in hit_pos the point where the mouse ray of the Camera object meets the plane z = z of
/// the Grid object; the cursor scripts read it.
/// </summary>
[Serializable]
public class HitTester : MonoBehaviour
{
	public Vector3 hit_pos;

	public void Update()
	{
		Ray ray = GameObject.Find("Camera").camera.ScreenPointToRay(Input.mousePosition);
		Plane plano = new Plane(Vector3.forward, GameObject.Find("Grid").transform.position);
		float distancia;
		if (plano.Raycast(ray, out distancia))
		{
			hit_pos = ray.GetPoint(distancia);
		}
	}
}
