/*
 * Connects the game to the Kongregate page in the browser: it reads the player's identity from a
 * callback and submits stats through page JavaScript.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Kong : MonoBehaviour
{
    /// <summary>
    /// Stays false, with the guest defaults below, until the page calls OnKongregateAPILoaded.
    /// </summary>
    public bool isKongregate;
    public int userId;
    public string username = "Guest";
    public string gameAuthToken = string.Empty;
    /// <summary>
    /// Value sent by envia_score and the three level methods.
    /// </summary>
    public int pontos;
    
    public virtual void Start ()
    {
        // The page script calls initAPI only when kongregateUnitySupport is defined, so outside
        // that page no callback arrives.
        Application.ExternalEval((("if(typeof(kongregateUnitySupport) != \'undefined\'){" + " kongregateUnitySupport.initAPI(\'Kong\', \'OnKongregateAPILoaded\');") + "};"));
    }
    
    public virtual void Update ()
    {
    }
    
    public virtual void OnKongregateAPILoaded (System.Object userInfoString)
    {
        isKongregate = true;
        // Expects "id|name|token"; with fewer than three fields, the index lookups throw.
        string[] args = ((string) userInfoString).Split('|');
        userId = UnityBuiltins.parseInt(args[0]);
        username = args[1];
        gameAuthToken = args[2];
    }
    
    public virtual void OnGUI ()
    {
    }
    
    public virtual void envia_score ()
    {
        // Calls the page's kongregate.stats.submit function with the stat name and the current
        // value.
        Application.ExternalCall("kongregate.stats.submit", new System.Object[] { "Score", pontos });
    }
    
    public virtual void envia_level1 ()
    {
        Application.ExternalCall("kongregate.stats.submit", new System.Object[] { "Level1", pontos });
    }
    
    public virtual void envia_level2 ()
    {
        Application.ExternalCall("kongregate.stats.submit", new System.Object[] { "Level2", pontos });
    }
    
    public virtual void envia_level3 ()
    {
        Application.ExternalCall("kongregate.stats.submit", new System.Object[] { "Level3", pontos });
    }
    
    public virtual void envia_mergulho ()
    {
        // Each call adds one dive and ignores pontos.
        Application.ExternalCall("kongregate.stats.submit", new System.Object[] { "Dives", 1 });
    }
    
    public virtual void Main ()
    {
    }
}
