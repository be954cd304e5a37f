/*
 * Plays sound effects on request. Setting som to 1, 10, 20 or 30 picks a clip and plays it at once
 * on the AudioSource, cutting off any clip already playing; any other nonzero value replays the
 * current clip. proximo_som queues a follow-up that waits until the source is silent; 100 picks
 * palmas01_som, and the value is cleared before playing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RSom : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.AudioClip estica01_som;
    
    public UnityEngine.AudioClip agua01_som;
    
    public UnityEngine.AudioClip ou01_som;
    
    public UnityEngine.AudioClip lanca01_som;
    
    public UnityEngine.AudioClip palmas01_som;
    
    public int som;
    
    public int proximo_som;
    
    public RSom()
    {
    }
    
    public virtual void Update()
    {
        if ((this.som != 0))
        {
            if ((this.som == 1))
            {
                this.audio.clip = this.estica01_som;
            }
            if ((this.som == 10))
            {
                this.audio.clip = this.agua01_som;
            }
            if ((this.som == 20))
            {
                this.audio.clip = this.ou01_som;
            }
            if ((this.som == 30))
            {
                this.audio.clip = this.lanca01_som;
            }
            this.audio.Play();
            this.som = 0;
        }
        if (((this.proximo_som != 0) 
                    && !(this.audio.isPlaying)))
        {
            if ((this.proximo_som == 100))
            {
                this.audio.clip = this.palmas01_som;
            }
            this.proximo_som = 0;
            this.audio.Play();
        }
    }
    
    public virtual void Main()
    {
    }
}
