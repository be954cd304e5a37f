/*
 * Plays a random hit sound when som is set to 1, after waiting until the AudioSource is silent.
 * Integer Random.Range(0, 3000) returns 0 to 2999, split into three ranges of 1000, so each clip
 * has a one-in-three chance; 1500, for example, picks bate02_som. Other nonzero values replay the
 * current clip, and som is cleared once played.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RSom3 : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.AudioClip bate01_som;
    
    public UnityEngine.AudioClip bate02_som;
    
    public UnityEngine.AudioClip bate03_som;
    
    public int som;
    
    public RSom3()
    {
    }
    
    public virtual void Update()
    {
        if (((this.som != 0) 
                    && !(this.audio.isPlaying)))
        {
            if ((this.som == 1))
            {
                int som_sorteio = UnityEngine.Random.Range(0, 3000);
                if (((som_sorteio >= 0) 
                            && (som_sorteio < 1000)))
                {
                    this.audio.clip = this.bate01_som;
                }
                if (((som_sorteio >= 1000) 
                            && (som_sorteio < 2000)))
                {
                    this.audio.clip = this.bate02_som;
                }
                if (((som_sorteio >= 2000) 
                            && (som_sorteio < 3000)))
                {
                    this.audio.clip = this.bate03_som;
                }
            }
            this.audio.Play();
            this.som = 0;
        }
    }
    
    public virtual void Main()
    {
    }
}
