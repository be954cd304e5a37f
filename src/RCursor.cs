/*
 * Keeps this object at the hit position its own HitTester component reports.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class RCursor : MonoBehaviour
{
	public void Update()
	{
		transform.position = (GetComponent("HitTester") as HitTester).hit_pos;
	}
}
