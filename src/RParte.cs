/*
 * Component holding a master GameObject reference; its Update and Main do nothing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RParte : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.GameObject master;
    
    public RParte()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
