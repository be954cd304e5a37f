/*
 * Plays one requested sound effect on the AudioSource. A nonzero som waits until nothing is
 * playing; then 1, 100 or 200 picks a clip and any other value replays the current one. A request
 * made while a clip plays is held rather than dropped, and a newer request overwrites it.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RSom2 : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.AudioClip rampa01_som;
    
    public UnityEngine.AudioClip palmas01_som;
    
    public UnityEngine.AudioClip nao01_som;
    
    public int som;
    
    public RSom2()
    {
    }
    
    public virtual void Update()
    {
        if (((this.som != 0) 
                    && !(this.audio.isPlaying)))
        {
            if ((this.som == 1))
            {
                this.audio.clip = this.rampa01_som;
            }
            if ((this.som == 100))
            {
                this.audio.clip = this.palmas01_som;
            }
            if ((this.som == 200))
            {
                this.audio.clip = this.nao01_som;
            }
            this.audio.Play();
            this.som = 0;
        }
    }
    
    public virtual void Main()
    {
    }
}
