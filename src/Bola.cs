/*
 * Speeds the ball up by one percent on every physics step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Bola : MonoBehaviour
{
    
    public virtual void FixedUpdate ()
    {
        rigidbody.velocity = rigidbody.velocity * 1.01f;
    }
    
    public virtual void Main ()
    {
    }
}
