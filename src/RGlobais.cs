/*
 * Runs one level of a ramp-diving game: it tracks the level, the dives needed and done, and the
 * bodies left, draws the HUD and buttons, and shows the intro and end panels. Start reads the
 * level from the loaded scene index, finds scene objects by name and begins a screen fade. Update
 * follows the cursor, ends the game when bodies run out, sends the score once through the Kong
 * object and runs the fade. OnGUI draws and hit-tests everything, sets properties by name on the
 * camera's RCamera component and loads scenes for retry, next level and restart.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class RGlobais : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// One-based level number, equal to scene index plus one, so scene 0 is level 1; it picks the
    /// dives needed, the intro text and which scene Retry and Restart load.
    /// </summary>
    public int mapa_atual;
    
    /// <summary>
    /// Dives needed to win: 3, 4 or 5 for levels 1 to 3; for any other level it keeps the
    /// constructor's 3.
    /// </summary>
    public int precisa;
    
    /// <summary>
    /// Which bottom button the mouse is over, numbered 1 to 6 in drawing order, or 0 for none; it
    /// is reset on each HUD pass and picks the hover label.
    /// </summary>
    public int prompt;
    
    /// <summary>
    /// Copy of the Cursor object's world position, refreshed each Update while that object exists.
    /// </summary>
    public UnityEngine.Vector3 pos_cursor;
    
    public UnityEngine.GameObject cursor;
    
    public UnityEngine.GameObject corpo;
    
    public UnityEngine.GameObject cam;
    
    public UnityEngine.GameObject fade;
    
    public UnityEngine.GameObject primeira_vez;
    
    public UnityEngine.GameObject kong;
    
    public UnityEngine.GameObject seta;
    
    /// <summary>
    /// 1 while the fade overlay is fading; fade_out sets it and Update clears it once alpha reaches
    /// zero.
    /// </summary>
    public int ativa_fade;
    
    /// <summary>
    /// Dives done; it is shown as the score, sent as the Kong score and compared with precisa on
    /// the end panel.
    /// </summary>
    public int colocados;
    
    /// <summary>
    /// Bodies left; when this is 0 or below and no body is active, Update ends the game.
    /// </summary>
    public int chances;
    
    /// <summary>
    /// 1 once the game has ended: OnGUI then shows only the end panel, and Update does not send the
    /// score again.
    /// </summary>
    public int fim_jogo;
    
    /// <summary>
    /// While this is 1, OnGUI draws nothing unless the end panel is up.
    /// </summary>
    public int tutor;
    
    public int pontos;
    
    public float forca_move;
    
    public float forca_ang;
    
    public UnityEngine.GUISkin Skin2;
    
    public UnityEngine.GUISkin Skin3;
    
    public UnityEngine.Texture2D botao01;
    
    public UnityEngine.Texture2D botao01b;
    
    public UnityEngine.Texture2D botao02;
    
    public UnityEngine.Texture2D botao02b;
    
    public UnityEngine.Texture2D botao03;
    
    public UnityEngine.Texture2D botao03b;
    
    public UnityEngine.Texture2D botao04;
    
    public UnityEngine.Texture2D botao04b;
    
    public UnityEngine.Texture2D botao05;
    
    public UnityEngine.Texture2D botao05b;
    
    public UnityEngine.Texture2D botao05c;
    
    public UnityEngine.Texture2D botao06;
    
    public UnityEngine.Texture2D botao06b;
    
    /// <summary>
    /// 1 while a body is in play: the velocity and distance labels show, and the game cannot end.
    /// </summary>
    public int corpo_ativo;
    
    public float corpo_velo;
    
    public float corpo_distancia;
    
    public int som_ligado;
    
    /// <summary>
    /// Cooldown in seconds for the sound and pause buttons; each toggle sets it to 2 and OnGUI
    /// counts it down.
    /// </summary>
    public float tempo_clic;
    
    public float savedTimeScale;
    
    /// <summary>
    /// 1 while the pause button has the game paused, with time scale 0 and audio paused.
    /// </summary>
    public int pausa;
    
    /// <summary>
    /// Counts OnGUI calls while paused, so the click cooldown can still clear even though deltaTime
    /// stays 0 at time scale 0.
    /// </summary>
    public int frames_conta;
    
    /// <summary>
    /// Seconds left to show the ramp warning label; it is counted down in OnGUI.
    /// </summary>
    public float passar_rampa;
    
    /// <summary>
    /// The intro panel shows while this is above 0; in this class only the Start button changes it.
    /// </summary>
    public float intro_tempo;
    
    /// <summary>
    /// Defaults that hold before Start runs: level 1 needing 3 dives, 8 bodies, sound on and the
    /// intro showing.
    /// </summary>
    public RGlobais()
    {
        this.mapa_atual = 1;
        this.precisa = 3;
        this.chances = 8;
        this.som_ligado = 1;
        this.intro_tempo = 10f;
    }
    
    /// <summary>
    /// Derives the level from the scene index; for example, loadedLevel 1 gives mapa_atual 2 and
    /// precisa 4. Objects named Fade and Camera must be in the scene, because fade_out and the
    /// camera call use them straight away; Kong may be missing, since Update checks it.
    /// </summary>
    public virtual void Start()
    {
        this.mapa_atual = (UnityEngine.Application.loadedLevel + 1);
        if ((this.mapa_atual == 1))
        {
            this.precisa = 3;
        }
        if ((this.mapa_atual == 2))
        {
            this.precisa = 4;
        }
        if ((this.mapa_atual == 3))
        {
            this.precisa = 5;
        }
        // Time scale, audio pause and volume outlive a reload: the level starts unpaused, and the
        // sound button shows the volume as it is.
        UnityEngine.Time.timeScale = 1;
        UnityEngine.AudioListener.pause = false;
        this.som_ligado = ((UnityEngine.AudioListener.volume > 0) ? 1 : 0);
        this.cursor = UnityEngine.GameObject.Find("Cursor");
        this.cam = UnityEngine.GameObject.Find("Camera");
        this.fade = UnityEngine.GameObject.Find("Fade");
        this.kong = UnityEngine.GameObject.Find("Kong");
        this.seta = UnityEngine.GameObject.Find("Seta");
        // The fade overlay starts at 0.6 alpha and Update takes 0.15 per second off it, so it
        // clears in about 4 seconds.
        this.fade_out();
        // The camera stays in mode 4 until the intro's Start button switches it to 3.
        RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 4);
    }
    
    public virtual void Update()
    {
        // The UnityEngine.Object bool test is false for a missing or destroyed Cursor; pos_cursor
        // then keeps its last value.
        if ((this.cursor))
        {
            this.pos_cursor = this.cursor.transform.position;
        }
        // Return reloads scene 0, the first level, from any level.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return))
        {
            UnityEngine.Application.LoadLevel(0);
        }
        // This is checked every frame. While it holds, the camera is forced back to mode 4 each
        // frame, but the score is sent only on the first such frame, before fim_jogo becomes 1.
        if (((this.chances <= 0) 
                    && (this.corpo_ativo == 0)))
        {
            RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 4);
            if (((this.fim_jogo != 1) 
                        && (this.kong != null)))
            {
                // The Kong component is reached by name: pontos is set to the dives done,
                // envia_score is invoked, and then one level message is sent for levels 1 to 3.
                RuntimeServices.SetProperty(this.kong.GetComponent("Kong"), "pontos", this.colocados);
                UnityScript.Lang.UnityRuntimeServices.Invoke(this.kong.GetComponent("Kong"), "envia_score", new object[0], typeof(UnityEngine.MonoBehaviour));
                if ((this.mapa_atual == 1))
                {
                    UnityScript.Lang.UnityRuntimeServices.Invoke(this.kong.GetComponent("Kong"), "envia_level1", new object[0], typeof(UnityEngine.MonoBehaviour));
                }
                if ((this.mapa_atual == 2))
                {
                    UnityScript.Lang.UnityRuntimeServices.Invoke(this.kong.GetComponent("Kong"), "envia_level2", new object[0], typeof(UnityEngine.MonoBehaviour));
                }
                if ((this.mapa_atual == 3))
                {
                    UnityScript.Lang.UnityRuntimeServices.Invoke(this.kong.GetComponent("Kong"), "envia_level3", new object[0], typeof(UnityEngine.MonoBehaviour));
                }
            }
            this.fim_jogo = 1;
        }
        // Fade step: alpha drops 0.15 per second of game time. The last step can take it slightly
        // below zero, and the next frame then clears ativa_fade.
        if ((this.ativa_fade == 1))
        {
            if ((this.fade.guiTexture.color.a > 0))
            {
                UnityEngine.Color cor = this.fade.guiTexture.color;
                cor.a = (cor.a - (0.15f * UnityEngine.Time.deltaTime));
                this.fade.guiTexture.color = cor;
            }
            else
            {
                this.ativa_fade = 0;
            }
        }
    }
    
    /// <summary>
    /// Draws in priority order: the end panel alone, nothing while tutor is 1, then either the
    /// intro panel or the HUD. Unity can call OnGUI more than once per frame, so the countdowns and
    /// counters here move once per call, not once per frame.
    /// </summary>
    public virtual void OnGUI()
    {
        int x = 10;
        int y = 10;
        int largura = 0;
        int altura = 0;
        UnityEngine.GUI.skin = this.Skin2;
        if ((this.fim_jogo == 1))
        {
            // Centres a 400 by 250 panel; on an 800 by 600 screen it sits at (200, 175).
            x = (UnityEngine.Screen.width / 2 - 200);
            y = (UnityEngine.Screen.height / 2 - 125);
            UnityEngine.GUI.Box(new UnityEngine.Rect(x, y, 400, 250), "");
            UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 10), 380, 210), "RAMP DIVE  Beta");
            UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 30), 380, 210), ("Level " + this.mapa_atual));
            // A win needs the dives done to reach the level's target. On level 2 (precisa 4), 4
            // dives win and 3 show the retry panel.
            if ((this.colocados >= this.precisa))
            {
                if ((this.mapa_atual < 3))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 60), 380, 210), "Congratulations");
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 90), 380, 210), ("Dives needed: " + this.precisa));
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 110), 380, 210), ("Dives done: " + this.colocados));
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect((x + 10), (y + 210), 380, 30), "Next Level"))
                    {
                        this.fim_jogo = 0;
                        // After the increment, the next level's scene index is mapa_atual - 1, so
                        // level 2 loads scene 1 and level 3 loads scene 2.
                        this.mapa_atual = (this.mapa_atual + 1);
                        if ((this.mapa_atual == 2))
                        {
                            UnityEngine.Application.LoadLevel(1);
                        }
                        if ((this.mapa_atual == 3))
                        {
                            UnityEngine.Application.LoadLevel(2);
                        }
                    }
                }
                else
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 60), 380, 210), "Congratulations, you won the Game!");
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 90), 380, 210), ("Dives needed: " + this.precisa));
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 110), 380, 210), ("Dives done: " + this.colocados));
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 130), 380, 210), "Give us a comment if this game should be continued or not...");
                    UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 170), 380, 210), "Thanks for playing Ramp Dive Beta!");
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect((x + 10), (y + 210), 380, 30), "Play Again"))
                    {
                        this.fim_jogo = 0;
                        // Play Again after the last level starts over at scene 0.
                        UnityEngine.Application.LoadLevel(0);
                    }
                }
            }
            else
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 60), 380, 210), "Sorry, they need to dive on the pool...");
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 90), 380, 210), ("Dives needed: " + this.precisa));
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 20), (y + 110), 380, 210), ("Dives done: " + this.colocados));
                if (UnityEngine.GUI.Button(new UnityEngine.Rect((x + 10), (y + 210), 380, 30), "Retry"))
                {
                    // Retry reloads the current level's scene, index mapa_atual - 1; for a level
                    // outside 1 to 3 no scene loads.
                    if ((this.mapa_atual == 1))
                    {
                        UnityEngine.Application.LoadLevel(0);
                    }
                    if ((this.mapa_atual == 2))
                    {
                        UnityEngine.Application.LoadLevel(1);
                    }
                    if ((this.mapa_atual == 3))
                    {
                        UnityEngine.Application.LoadLevel(2);
                    }
                }
            }
            // Returning here keeps the intro and HUD from drawing over the end panel.
            return;
        }
        if ((this.tutor == 1))
        {
            return;
        }
        if ((this.passar_rampa > 0))
        {
            // This counts down only on calls that get past the end-panel and tutor checks, so the
            // warning freezes while either is active.
            this.passar_rampa = (this.passar_rampa - (1 * UnityEngine.Time.deltaTime));
            // At this point x and y are still 10, so the warning sits at (160, 160).
            UnityEngine.GUI.Label(new UnityEngine.Rect((x + 150), (y + 150), 300, 40), ("You need to use the ramp!"));
        }
        if ((this.intro_tempo > 0))
        {
            x = (UnityEngine.Screen.width / 2 - 200);
            y = (UnityEngine.Screen.height / 2 - 125);
            UnityEngine.GUI.Box(new UnityEngine.Rect(x, y, 400, 250), "");
            if ((this.mapa_atual == 1))
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 10), 380, 210), "RAMP DIVE  Beta\n\nLevel 1\n\nHelp the little guys to dive!\nGive them a thrust using your mouse.\nThey need to slide on the ramp and dive on the pool.\n\nYou need 3 dives to pass to the next level.");
            }
            if ((this.mapa_atual == 2))
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 10), 380, 210), "RAMP DIVE  Beta\n\nLevel 2\n\nYou know the rules, there are some crazy little guys waiting for a dive.\nGive them a thrust using your mouse.\nThey need to slide on the ramp and dive on the pool.\n\nYou need 4 dives to pass to the next level.");
            }
            if ((this.mapa_atual == 3))
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect((x + 10), (y + 10), 380, 210), "RAMP DIVE  Beta\n\nLevel 3\n\nNow a big ramp! These little guys are crazy.\nGive them a thrust using your mouse.\nThey need to slide on the ramp, and dive on the pool.\n\nYou need 5 dives to won the game!!");
            }
            // Start closes the intro and switches the camera to mode 3.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((x + 10), (y + 210), 380, 30), "Start"))
            {
                this.intro_tempo = 0;
                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 3);
            }
        }
        else
        {
            // Bar behind the bottom buttons; it starts 70 px above the bottom edge and its
            // Screen.height height runs off the screen.
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, (UnityEngine.Screen.height - 70), UnityEngine.Screen.width, UnityEngine.Screen.height), "");
            UnityEngine.GUI.skin = this.Skin2;
            if ((this.corpo_ativo == 1))
            {
                x = 10;
                y = (UnityEngine.Screen.height - 120);
                // Values are rounded for display; a velocity of 12.6 shows as 13.
                UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), ("Velocity: " + UnityEngine.Mathf.Round(this.corpo_velo)));
                UnityEngine.GUI.Label(new UnityEngine.Rect(x, (y + 25), 200, 40), ("Distance: " + UnityEngine.Mathf.Round(this.corpo_distancia)));
            }
            // Reset before hit-testing, so prompt ends as the last hovered button in drawing
            // order, or 0.
            this.prompt = 0;
            x = 10;
            y = (UnityEngine.Screen.height - this.botao01.height);
            largura = this.botao01.width;
            altura = this.botao01.height;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao01);
            // Input.mousePosition has its origin at the bottom left and GUI at the top left, so
            // mouse y is flipped with Screen.height - mousePosition.y. On a 600 px screen with a
            // 64 px button, y is 536, and a mouse at y 30 gives 570, inside 536 to 600. The
            // comparisons are strict, so edge pixels miss.
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao01b);
                            // GetMouseButton is true while the button is held, so this acts on
                            // every call during the press, not just once.
                            if (UnityEngine.Input.GetMouseButton(0))
                            {
                                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 3);
                            }
                            this.prompt = 1;
                        }
                    }
                }
            }
            x = 80;
            y = (UnityEngine.Screen.height - this.botao02.height);
            largura = this.botao02.width;
            altura = this.botao02.height;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao02);
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao02b);
                            // Holding the button reloads the current level's scene, using the same
                            // index rule as Retry.
                            if (UnityEngine.Input.GetMouseButton(0))
                            {
                                if ((this.mapa_atual == 1))
                                {
                                    UnityEngine.Application.LoadLevel(0);
                                }
                                if ((this.mapa_atual == 2))
                                {
                                    UnityEngine.Application.LoadLevel(1);
                                }
                                if ((this.mapa_atual == 3))
                                {
                                    UnityEngine.Application.LoadLevel(2);
                                }
                            }
                            this.prompt = 2;
                        }
                    }
                }
            }
            // The zoom buttons sit either side of the centre; on an 800 px screen zoom in starts
            // at x 333 and zoom out at x 403.
            x = (UnityEngine.Screen.width / 2 - 32 - 35);
            y = (UnityEngine.Screen.height - this.botao03.height);
            largura = this.botao03.width;
            altura = this.botao03.height;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao03);
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao03b);
                            if (UnityEngine.Input.GetMouseButton(0))
                            {
                                // Both zoom buttons put the camera in mode 1 and set botao_zoom,
                                // to 1 for zoom in and -1 for zoom out.
                                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 1);
                                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "botao_zoom", 1);
                            }
                            this.prompt = 3;
                        }
                    }
                }
            }
            x = (UnityEngine.Screen.width / 2 + 3);
            y = (UnityEngine.Screen.height - this.botao04.height);
            largura = this.botao04.width;
            altura = this.botao04.height;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao04);
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao04b);
                            if (UnityEngine.Input.GetMouseButton(0))
                            {
                                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "modo_camera", 1);
                                RuntimeServices.SetProperty(this.cam.GetComponent("RCamera"), "botao_zoom", -1);
                            }
                            this.prompt = 4;
                        }
                    }
                }
            }
            x = (UnityEngine.Screen.width - 80 - 64);
            y = (UnityEngine.Screen.height - this.botao05.height);
            largura = this.botao05.width;
            altura = this.botao05.height;
            // The cooldown runs down on every HUD pass, even when the mouse is elsewhere.
            if ((this.tempo_clic > 0))
            {
                this.tempo_clic = (this.tempo_clic - (1 * UnityEngine.Time.deltaTime));
            }
            // The icon shows the current sound state, botao05 when on and botao05c when off; on
            // hover, botao05b is drawn over it.
            if ((this.som_ligado == 1))
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao05);
            }
            else
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao05c);
            }
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao05b);
                            // Acts on release and only after the cooldown, then restarts the
                            // cooldown at 2 seconds. One click therefore toggles sound once, even
                            // though OnGUI may run several times in that frame.
                            if ((UnityEngine.Input.GetMouseButtonUp(0) && (this.tempo_clic <= 0)))
                            {
                                this.tempo_clic = 2;
                                if ((this.som_ligado == 1))
                                {
                                    // The 0 or 1 volume is what Start reads back into som_ligado
                                    // after a reload.
                                    UnityEngine.AudioListener.volume = 0;
                                    this.som_ligado = 0;
                                }
                                else
                                {
                                    UnityEngine.AudioListener.volume = 1;
                                    this.som_ligado = 1;
                                }
                            }
                            this.prompt = 5;
                        }
                    }
                }
            }
            // Width and height are read before x and y here, unlike the other buttons; the order
            // has no effect.
            largura = this.botao06.width;
            altura = this.botao06.height;
            x = (UnityEngine.Screen.width - 10 - 64);
            y = (UnityEngine.Screen.height - this.botao06.height);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao06);
            if ((UnityEngine.Input.mousePosition.x > x))
            {
                if ((UnityEngine.Input.mousePosition.x < (x + largura)))
                {
                    if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) > y))
                    {
                        if (((UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y) < (y + altura)))
                        {
                            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x, y, largura, altura), this.botao06b);
                            if ((UnityEngine.Input.GetMouseButtonUp(0) && (this.tempo_clic <= 0)))
                            {
                                // Unpausing sets the time scale back to 1 and resumes audio.
                                if ((this.pausa == 1))
                                {
                                    UnityEngine.Debug.Log("AQUI");
                                    UnityEngine.Time.timeScale = 1;
                                    UnityEngine.AudioListener.pause = false;
                                    this.pausa = 0;
                                    this.tempo_clic = 2;
                                }
                                else
                                {
                                    UnityEngine.Debug.Log("AQUI2");
                                    // Pausing stores the time scale, stops time and audio, and
                                    // resets frames_conta, so the cooldown clears after 11 paused
                                    // OnGUI calls.
                                    this.savedTimeScale = UnityEngine.Time.timeScale;
                                    UnityEngine.Time.timeScale = 0;
                                    UnityEngine.AudioListener.pause = true;
                                    this.pausa = 1;
                                    this.tempo_clic = 2;
                                    this.frames_conta = 0;
                                }
                            }
                            this.prompt = 6;
                        }
                    }
                }
            }
            if ((this.prompt != 0))
            {
                // The hover label follows the mouse x. y still holds the pause button's top, so
                // the label sits 20 px above the button row.
                x = ((int)(UnityEngine.Input.mousePosition.x));
                y = (y - 20);
                if ((this.prompt == 1))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), "Show bodies");
                }
                if ((this.prompt == 2))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), "Restart map");
                }
                if ((this.prompt == 3))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), "Zoom in");
                }
                if ((this.prompt == 4))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), "Zoom out");
                }
                if ((this.prompt == 5))
                {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), "Toggle Sound on/off");
                }
            }
            // These x and y values are overwritten before use.
            x = 430;
            y = (UnityEngine.Screen.height - this.botao05.height);
            // Top bar, 25 px high, holding the level, the score and the bodies left.
            UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, 25), "");
            x = 10;
            y = 3;
            UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), ("Level: " + this.mapa_atual));
            x = (UnityEngine.Screen.width / 2 - 50);
            UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), ("Score: " + this.colocados));
            x = (UnityEngine.Screen.width - 100);
            UnityEngine.GUI.Label(new UnityEngine.Rect(x, y, 200, 40), ("Bodies: " + this.chances));
            // While paused, this label shows and frames_conta counts calls. deltaTime is 0 at time
            // scale 0, so without this reset tempo_clic would never fall and the pause button
            // could not unpause.
            if ((this.pausa == 1))
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width / 2 - 100), (UnityEngine.Screen.height / 2 - 50), 200, 40), "G A M E  P A U S E D");
                this.frames_conta = (this.frames_conta + 1);
                if ((this.frames_conta > 10))
                {
                    this.tempo_clic = 0;
                }
            }
        }
    }
    
    /// <summary>
    /// Stretches the Fade GUITexture over the whole screen, sets its alpha to 0.6 and starts the
    /// Update fade; calling it again restarts the fade from 0.6.
    /// </summary>
    public virtual void fade_out()
    {
        this.fade.guiTexture.pixelInset = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
        UnityEngine.Color cor = this.fade.guiTexture.color;
        cor.a = 0.6f;
        this.fade.guiTexture.color = cor;
        this.ativa_fade = 1;
    }
    
    public virtual void Main()
    {
    }
}
