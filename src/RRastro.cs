/*
 * Shrinks and fades the object it is attached to, then destroys it. Start sets a uniform scale and
 * a white colour at half alpha. Each Update takes 0.15 per second off every scale axis and 0.2 per
 * second off alpha, and destroys the GameObject once x scale or alpha reaches zero.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RRastro : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Starting size on all three axes; at 0.15 per second, the default 0.6 would last 4 seconds.
    /// </summary>
    public float escala_inicial;
    
    public RRastro()
    {
        this.escala_inicial = 0.6f;
    }
    
    public virtual void Start()
    {
        UnityEngine.Vector3 escala = this.transform.localScale;
        escala.x = this.escala_inicial;
        escala.y = this.escala_inicial;
        escala.z = this.escala_inicial;
        this.transform.localScale = escala;
        // Sets the material colour at half alpha; the fade in Update starts from it.
        this.renderer.material.SetColor("_Color", new UnityEngine.Color(1, 1, 1, 0.5f));
    }
    
    public virtual void Update()
    {
        UnityEngine.Vector3 escala = this.transform.localScale;
        escala.x = (escala.x - (0.15f * UnityEngine.Time.deltaTime));
        escala.y = (escala.y - (0.15f * UnityEngine.Time.deltaTime));
        escala.z = (escala.z - (0.15f * UnityEngine.Time.deltaTime));
        this.transform.localScale = escala;
        // Alpha drops 0.2 per second; from 0.5 it empties in 2.5 seconds, before the scale.
        UnityEngine.Color cor = this.renderer.material.color;
        cor.a = (cor.a - (0.2f * UnityEngine.Time.deltaTime));
        this.renderer.material.color = cor;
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
