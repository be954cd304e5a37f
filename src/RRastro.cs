using System;
using Boo.Lang;
using Boo.Lang.Runtime;
/// <summary>
/// Trail puff that shrinks and fades each frame and destroys itself.
/// </summary>
[System.SerializableAttribute()]
public class RRastro : UnityEngine.MonoBehaviour
{
    
    public float escala_inicial;
    
    public RRastro()
    {
        this.escala_inicial = 0.6f;
    }
    
    public virtual void Start()
    {
        float a = this.escala_inicial;
        UnityEngine.Vector3 b = this.transform.localScale;
        b.x = a;
        this.transform.localScale = b;
        float e = this.escala_inicial;
        UnityEngine.Vector3 f = this.transform.localScale;
        f.y = e;
        this.transform.localScale = f;
        float g = this.escala_inicial;
        UnityEngine.Vector3 h = this.transform.localScale;
        h.z = g;
        this.transform.localScale = h;
        // Sets the material colour at half alpha; the fade in Update starts from it.
        this.renderer.material.SetColor("_Color", new UnityEngine.Color(1, 1, 1, 0.5f));
    }
    
    public virtual void Update()
    {
        // Scale shrinks 0.15 per second, so from 0.6 it reaches 0 in 4 seconds.
        float a = (this.transform.localScale.x - (0.15f * UnityEngine.Time.deltaTime));
        UnityEngine.Vector3 b = this.transform.localScale;
        b.x = a;
        this.transform.localScale = b;
        float e = (this.transform.localScale.y - (0.15f * UnityEngine.Time.deltaTime));
        UnityEngine.Vector3 f = this.transform.localScale;
        f.y = e;
        this.transform.localScale = f;
        float g = (this.transform.localScale.z - (0.15f * UnityEngine.Time.deltaTime));
        UnityEngine.Vector3 h = this.transform.localScale;
        h.z = g;
        this.transform.localScale = h;
        // Alpha drops 0.2 per second; from 0.5 it empties in 2.5 seconds, before the scale.
        float i = (this.renderer.material.color.a - (0.2f * UnityEngine.Time.deltaTime));
        UnityEngine.Color j = this.renderer.material.color;
        j.a = i;
        this.renderer.material.color = j;
        // Whichever hits zero first removes the object.
        if (((this.transform.localScale.x <= 0) 
                    || (this.renderer.material.color.a <= 0)))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
