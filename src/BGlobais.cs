using System;
using UnityEngine;

/// <summary>
/// Builder state that the pieces and the cursor read by name; its button in the bottom 50
/// pixels, the cursor's menu bar, switches the simulation on and off.
/// </summary>
[Serializable]
public class BGlobais : MonoBehaviour
{
	public int ligado;

	public GameObject conector;

	public Vector3 grid;

	public float grid_pos2 = 20f;

	public void Update()
	{
		grid = GameObject.Find("Grid").transform.position;
	}

	public void OnGUI()
	{
		if (GUI.Button(new Rect(10, Screen.height - 40, 100, 30), ligado == 0 ? "Simulate" : "Stop"))
		{
			ligado = 1 - ligado;
		}
	}
}
