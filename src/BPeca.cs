/*
 * Turns a piece into a hinged physics link while the global BGlobais flag "ligado" is 1, and
 * removes that physics when it returns to 0. Update copies "grid" and "ligado" from BGlobais every
 * frame. When a piece is switched on it gets a Rigidbody whose mass comes from its x scale. It
 * then gets up to two HingeJoints to the pieces in conecta1 and conecta2, and it only does this
 * once those pieces have bodies of their own. Switching off removes the joints and the body and
 * snaps the piece back to the pose recorded in Start. Hovering tints the piece and its links, and
 * a right click deletes it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class BPeca : MonoBehaviour
{
    public Material[] materials;
    /// <summary>
    /// Found by name in Start; Update and both hover handlers reach the BGlobais component through
    /// this object.
    /// </summary>
    public GameObject globais;
    public GameObject meu_mirror;
    /// <summary>
    /// Captured once in Start, together with the rotation, and restored each time the physics is
    /// removed.
    /// </summary>
    public Vector3 posicao_inicial;
    public Quaternion rotacao_inicial;
    public Camera cam;
    /// <summary>
    /// While this is 1, Update makes the piece follow the mouse and tints it red.
    /// </summary>
    public int selecionado;
    public Vector3 grid;
    public int ligado;
    /// <summary>
    /// Any nonzero value swaps which end of the piece each link is anchored to.
    /// </summary>
    public int invertida;
    public GameObject conecta1;
    public GameObject conecta2;
    /// <summary>
    /// Recomputed every frame as localScale.x * peso_material / 10, so a piece with x scale 4 and
    /// the default 1.5 weighs 0.6.
    /// </summary>
    public float peso_calculado;
    public float peso_material = 1.5f;
    /// <summary>
    /// Break force used for both hinges.
    /// </summary>
    public float forca_quebra = 50f;
    
    public virtual void Start ()
    {
        posicao_inicial = transform.position;
        rotacao_inicial = transform.rotation;
        globais = GameObject.Find("BGlobais");
        cam = GameObject.Find("Camera").camera;
    }
    
    public virtual void Update ()
    {
        if (globais)
        {
            // The property is read by name at run time, so BGlobais must expose members called
            // "grid" and "ligado".
            grid = (Vector3) UnityRuntimeServices.GetProperty(globais.GetComponent("BGlobais"), "grid");
            ligado = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(globais.GetComponent("BGlobais"), "ligado"));
        }
        peso_calculado = transform.localScale.x * peso_material / 10;
        // The rigidbody check makes this setup run once per simulation start rather than every
        // frame; it waits until the linked pieces have their own bodies to hinge to.
        if (ligado == 1 && !rigidbody && (!conecta1 || conecta1.rigidbody) && (!conecta2 || conecta2.rigidbody))
        {
            gameObject.AddComponent(typeof(Rigidbody));
            rigidbody.mass = peso_calculado;
            if (conecta1)
            {
                HingeJoint junta1 = (HingeJoint) gameObject.AddComponent("HingeJoint");
                junta1.connectedBody = conecta1.rigidbody;
                // The anchor is in local space, so x = 0.5 puts this hinge at the +x end of the
                // unscaled piece, and x = -0.5 at the other end when the piece is inverted.
                if (invertida == 0)
                {
                    Vector3 ancora1 = junta1.anchor;
                    ancora1.x = 0.5f;
                    junta1.anchor = ancora1;
                }
                else
                {
                    Vector3 ancora1 = junta1.anchor;
                    ancora1.x = -0.5f;
                    junta1.anchor = ancora1;
                }
                // Setting the axis to local (0, 0, 1) in three steps makes the piece swing only
                // within the x-y plane.
                Vector3 eixo1 = junta1.axis;
                eixo1.x = 0;
                junta1.axis = eixo1;
                eixo1 = junta1.axis;
                eixo1.y = 0;
                junta1.axis = eixo1;
                eixo1 = junta1.axis;
                eixo1.z = 1;
                junta1.axis = eixo1;
                junta1.breakForce = forca_quebra;
            }
            if (conecta2)
            {
                // The second link uses the end opposite to the first, so the two neighbours hang
                // from the two ends of the piece.
                HingeJoint junta2 = (HingeJoint) gameObject.AddComponent("HingeJoint");
                junta2.connectedBody = conecta2.rigidbody;
                if (invertida == 0)
                {
                    Vector3 ancora2 = junta2.anchor;
                    ancora2.x = -0.5f;
                    junta2.anchor = ancora2;
                }
                else
                {
                    Vector3 ancora2 = junta2.anchor;
                    ancora2.x = 0.5f;
                    junta2.anchor = ancora2;
                }
                Vector3 eixo2 = junta2.axis;
                eixo2.x = 0;
                junta2.axis = eixo2;
                eixo2 = junta2.axis;
                eixo2.y = 0;
                junta2.axis = eixo2;
                eixo2 = junta2.axis;
                eixo2.z = 1;
                junta2.axis = eixo2;
                junta2.breakForce = forca_quebra;
            }
        }
        if (ligado == 0)
        {
            // Every hinge goes at once, before the Rigidbody that they depend on.
            while (hingeJoint)
            {
                DestroyImmediate(hingeJoint);
            }
            // The piece is moved back only if a body existed, which means physics had been built
            // and may have moved it.
            if (rigidbody)
            {
                Destroy(rigidbody);
                transform.position = posicao_inicial;
                transform.rotation = rotacao_inicial;
            }
        }
        if (selecionado == 1)
        {
            Vector3 mousePosition = Input.mousePosition;
            // The point is taken along the mouse ray at the piece's current distance from the
            // grid, and z is then forced to grid.z so the dragged piece stays in the grid's plane.
            Ray ray = cam.ScreenPointToRay(new Vector3(mousePosition.x, mousePosition.y, 0));
            float distance = Vector3.Distance(transform.position, grid);
            Vector3 point = ray.GetPoint(distance);
            // Only red and green are changed, so the blue channel keeps its earlier value.
            Color cor = renderer.material.color;
            cor.r = 1;
            renderer.material.color = cor;
            cor = renderer.material.color;
            cor.g = 0;
            renderer.material.color = cor;
            transform.position = point;
            Vector3 posicao = transform.position;
            posicao.z = grid.z;
            transform.position = posicao;
        }
    }
    
    public virtual void OnMouseOver ()
    {
        // The hovered piece turns (1, 0.5, 0.5) and each linked piece turns (0.7, 0.7, 0), which
        // shows its connections.
        Color cor = renderer.material.color;
        cor.r = 1;
        renderer.material.color = cor;
        cor = renderer.material.color;
        cor.g = 0.5f;
        renderer.material.color = cor;
        cor = renderer.material.color;
        cor.b = 0.5f;
        renderer.material.color = cor;
        // Only an object named "A1" registers itself as BGlobais.conector, yet OnMouseExit clears
        // that field for any piece.
        if (gameObject.name == "A1")
        {
            RuntimeServices.SetProperty(globais.GetComponent("BGlobais"), "conector", gameObject);
        }
        if (conecta1)
        {
            cor = conecta1.renderer.material.color;
            cor.r = 0.7f;
            conecta1.renderer.material.color = cor;
            cor = conecta1.renderer.material.color;
            cor.g = 0.7f;
            conecta1.renderer.material.color = cor;
            cor = conecta1.renderer.material.color;
            cor.b = 0;
            conecta1.renderer.material.color = cor;
        }
        if (conecta2)
        {
            cor = conecta2.renderer.material.color;
            cor.r = 0.7f;
            conecta2.renderer.material.color = cor;
            cor = conecta2.renderer.material.color;
            cor.g = 0.7f;
            conecta2.renderer.material.color = cor;
            cor = conecta2.renderer.material.color;
            cor.b = 0;
            conecta2.renderer.material.color = cor;
        }
        // A right click while hovering deletes the piece.
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(gameObject);
        }
    }
    
    public virtual void OnMouseExit ()
    {
        // Every colour is reset to a fixed grey (0.5, 0.5, 0.5), whatever it was before the hover.
        Color cor = renderer.material.color;
        cor.r = 0.5f;
        renderer.material.color = cor;
        cor = renderer.material.color;
        cor.g = 0.5f;
        renderer.material.color = cor;
        cor = renderer.material.color;
        cor.b = 0.5f;
        renderer.material.color = cor;
        RuntimeServices.SetProperty(globais.GetComponent("BGlobais"), "conector", null);
        if (conecta1)
        {
            cor = conecta1.renderer.material.color;
            cor.r = 0.5f;
            conecta1.renderer.material.color = cor;
            cor = conecta1.renderer.material.color;
            cor.g = 0.5f;
            conecta1.renderer.material.color = cor;
            cor = conecta1.renderer.material.color;
            cor.b = 0.5f;
            conecta1.renderer.material.color = cor;
        }
        if (conecta2)
        {
            cor = conecta2.renderer.material.color;
            cor.r = 0.5f;
            conecta2.renderer.material.color = cor;
            cor = conecta2.renderer.material.color;
            cor.g = 0.5f;
            conecta2.renderer.material.color = cor;
            cor = conecta2.renderer.material.color;
            cor.b = 0.5f;
            conecta2.renderer.material.color = cor;
        }
    }
    
    public virtual void OnMouseDown ()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(gameObject);
        }
    }
    
    public virtual void Main ()
    {
    }
}
