/*
 * Component with no behaviour: its constructor, Update and Main are all empty.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RSeta : UnityEngine.MonoBehaviour
{
    
    public RSeta()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
