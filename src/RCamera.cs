/*
 * Moves a Unity camera in one of five modes chosen by modo_camera. Each frame, Update reads
 * end-of-game, tutorial, intro and map values by name from the "RGlobais" component on the
 * "Globais" object, then sets the map-dependent bounds. In mode 1 it moves the camera from keys
 * and the on-screen arrows. Mode 2 follows corpo through a separate "Observer" object, and modes 3
 * to 5 fly that observer to a fixed point and then fall back to mode 1. OnGUI draws four edge
 * arrows, whose hover sets seta_move for the next Update, and applies scroll-wheel zoom; every
 * mode ends with the camera clamped into the min_/max_ box.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class RCamera : MonoBehaviour
{
	public GameObject corpo_obj;
	public GameObject globais;
	
	public Vector3 pos_nasce = new Vector3();
	
	public int ativo = 0;
	
	public int fim_jogo = 0;
	public int tutor = 0;
	
	/// <summary>
	/// Translation in camera-local axes, turned into world space and scaled by Time.deltaTime
	/// before Translate; Update and OnGUI both write it.
	/// </summary>
	public Vector3 forca = new Vector3();
	/// <summary>
	/// Speed in units per second on each axis; holding Shift doubles it, so 15 becomes 30.
	/// </summary>
	public float forca_aplica = 15;
	public float forca_angulo_cima = 30;
	
	public int modo_camera = 1;	// 1:free; 2:attachjogador; 3:requiredInit; 4:requiredMap; 5:requiredTutor
	
	/// <summary>
	/// Modes 2 to 5 move this object and copy its position onto the camera; mode 1 copies the
	/// camera's position into it, so a later mode starts from where the camera is.
	/// </summary>
	public GameObject observer;
	public GameObject corpo;
	public float velo_corpo;
	
	public Vector3 pos_inicial = new Vector3();
	public Quaternion ang_inicial;
	public Vector3 pos_mapa = new Vector3();
	public Vector3 pos_tutor = new Vector3();
		
	public float distancia = 10;
	public float velocidade = 25;
	public Vector3 forca_move = new Vector3();
	public Vector3 destino = new Vector3();
	public float altura_minima = 4;
	
	/// <summary>
	/// Forward speed of the observer in mode 2; it carries over between frames and drops to 0 on
	/// arrival.
	/// </summary>
	public float obs_velo = 0;
	public float obs_acel = 0;
	public float obs_fric = 0.2f;
	
	public Texture2D seta1;
	public Texture2D seta1b;
	public Texture2D seta2;
	public Texture2D seta2b;
	public Texture2D seta3;
	public Texture2D seta3b;
	public Texture2D seta4;
	public Texture2D seta4b;
	/// <summary>
	/// Direction of the hovered arrow (1 left, 2 right, 3 up, 4 down), set by OnGUI and used then
	/// cleared by mode 1 of Update.
	/// </summary>
	public int seta_move = 0;
	public int botao_zoom = 0;
	
	public float intro = 0;
		
	/// <summary>
	/// Box for the final camera position and the mode 2 target; Update rewrites max_x, max_y and
	/// min_z every frame from mapa_atual.
	/// </summary>
	public int min_x = -45;
	public int max_x = 45;
	public int min_y = -1;
	public int max_y = 45;
	public int min_z = -64;
	public int max_z = -20;
	
	public int mapa_atual = 1;
	// Use this for initialization
	public virtual void  Start (){
		
		// Kept as the point F1 and mode 3 return to.
		pos_inicial = transform.position;
		ang_inicial = transform.rotation;
		
		observer = GameObject.Find("Observer");
		
				
		globais = GameObject.Find("Globais");
				
		pos_nasce.x = -16;
		pos_nasce.y = 14;
		pos_nasce.z = 0;
		
		pos_mapa.x = -19;
		pos_mapa.y = 14;
		pos_mapa.z = -64;
		
		pos_tutor.x = 25;
		pos_tutor.y = 13;
		pos_tutor.z = -37;
	}
	
	public virtual void  Update (){
		if(globais){
			// The fields are read by property name; if globais is missing, the last values stay.
			fim_jogo = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(globais.GetComponent("RGlobais"), "fim_jogo"));
			tutor = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(globais.GetComponent("RGlobais"), "tutor"));
			intro = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(globais.GetComponent("RGlobais"), "intro_tempo"));
			mapa_atual = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(globais.GetComponent("RGlobais"), "mapa_atual"));
		}
		
		// Map 3 widens the box and moves the map point; any other map restores the defaults.
		if(mapa_atual==3){
			
			max_x = 80;
			min_z = -85;
			
			max_y = 55;
			pos_mapa.x = 10;
			pos_mapa.y = 18;
			pos_mapa.z = -85;
		}else{
			max_x = 45;
			min_z = -64;
			
			max_y = 45;
			pos_mapa.x = -19;
			pos_mapa.y = 14;
			pos_mapa.z = -64;
		}
		
		// GetKey is true on every frame the key is held, so the reset repeats while F1 stays down.
		if(Input.GetKey(KeyCode.F1)){
			modo_camera = 1;
			transform.position = pos_inicial;
			transform.rotation = ang_inicial;
		}
		
		if(Input.GetKey(KeyCode.F2))
			modo_camera = 2;
		
			if(modo_camera==1){
			observer.transform.position = transform.position;
			
			// Only x and y are cleared; z keeps its value until OnGUI sets forca to zero.
			forca.x =0;
			forca.y=0;
			
			
			if(seta_move == 1)
				forca.x = -forca_aplica;
			
			if(seta_move == 2)
				forca.x = forca_aplica;
			
			if(seta_move == 3)
				forca.y = forca_aplica;
			
			if(seta_move == 4)
				forca.y = -forca_aplica;

			if(botao_zoom != 0){

				if(botao_zoom == 1)
					forca.z = forca_aplica;
				
				if(botao_zoom == -1)
					forca.z = -forca_aplica;
				
				botao_zoom = 0;
			}
			
				// Arrow motion lasts only while OnGUI keeps setting seta_move each frame the arrow
				// is hovered.
				seta_move=0;
				
			// Keys are checked after the arrows, so a key wins on the same axis.
			if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow))
				forca.y = forca_aplica;
				
			if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
				forca.y = -forca_aplica;
			
			if(Input.GetKey("a") || Input.GetKey(KeyCode.LeftArrow))
				forca.x = -forca_aplica;
				
			if(Input.GetKey("d") || Input.GetKey(KeyCode.RightArrow))
				forca.x = forca_aplica;
				
		
			if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
				forca *= 2;
				
			// Makes the movement relative to the camera's facing, so x moves along the camera's
			// right.
			forca = transform.TransformDirection(forca);
			forca *= Time.deltaTime;		

			transform.Translate(forca, Space.World);
		}
		
		if(modo_camera==2){
						
				if(observer && corpo && modo_camera == 2)
				{
				
				// The target sits 28 units behind corpo on z, is clamped, raised by 2 and floored
				// at altura_minima; corpo at (0,0,0) gives (0,0,-28), then y 2, then 4.
				destino = corpo.transform.position;
				
				destino.z = destino.z-28;
				
				
				destino.x = Mathf.Clamp(destino.x,min_x,max_x);
				destino.y = Mathf.Clamp(destino.y,min_y,max_y);
				destino.z = Mathf.Clamp(destino.z,min_z,max_z);

				destino.y = destino.y + 2 ;
				
				if(destino.y < altura_minima)
					destino.y = altura_minima;
				
				velo_corpo = RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(corpo.GetComponent("RCorpo"), "velo_atual"));
				ativo = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(corpo.GetComponent("RCorpo"), "ativo"));
				
				distancia = Vector3.Distance(transform.position, destino); 
			
				// This local value, not the field, is the target speed; at distance 20 it is 17,
				// so obs_velo grows by 11.9 per second while below it and loses 0.2 per second to
				// friction.
				float obs_acel = distancia * 0.85f;
				
				if(obs_velo < obs_acel)
					obs_velo += obs_acel* 0.7f * Time.deltaTime;
				
				if(obs_velo > 0){				
					obs_velo -= obs_fric * Time.deltaTime;
					
					if(obs_velo < 0)
						obs_velo = 0;
				}
				

				distancia = Vector3.Distance(transform.position, destino); 
					// Within 2 units the observer stops and its speed resets.
					if(distancia > 2){
					
					forca_move.x  = 0;
					forca_move.y  = 0;
					forca_move.z  = obs_velo;
					
					forca_move *= Time.deltaTime;
					
					observer.transform.LookAt(destino);	
					// After LookAt, a local z move takes the observer straight toward destino.
					observer.transform.Translate(forca_move);
				}else
					obs_velo = 0;
				
			
				}
				
				
				
				transform.position = observer.transform.position;
			
				
		}
		
		if(modo_camera == 3){
				
				// Speed is 0.75 times the distance, clamped to 10 through 2 × velocidade (50 by
				// default): 40 gives 30, 100 gives 50, 5 gives 10. On arrival the mode returns to
				// 1.
				distancia = Vector3.Distance(observer.transform.position, pos_inicial); 
			
				float velo = distancia* 0.75f;
				velo = Mathf.Clamp(velo, 10 , velocidade * 2);
				destino = pos_inicial;
		
					
				if(distancia > 2){
					
					forca_move.x  = 0;
					forca_move.y  = 0;
					forca_move.z  = velo;
					
					forca_move *= Time.deltaTime;
					observer.transform.LookAt(destino);
					
					observer.transform.Translate(forca_move);
				}else
					modo_camera = 1;
				
			

			
			transform.position = observer.transform.position;
			
		}
		
		if(modo_camera == 4){
				
				// Same flight as mode 3, aimed at pos_mapa.
				distancia = Vector3.Distance(observer.transform.position, pos_mapa); 
			
				float velo = distancia* 0.75f;
				velo = Mathf.Clamp(velo, 10 , velocidade * 2);
				destino = pos_mapa;
		
					
				if(distancia > 2){
					
					forca_move.x  = 0;
					forca_move.y  = 0;
					forca_move.z  = velo;
					
					forca_move *= Time.deltaTime;
					observer.transform.LookAt(destino);
					
					observer.transform.Translate(forca_move);
				}else
					modo_camera = 1;
				
			

			
			transform.position = observer.transform.position;
			
		}
		
		if(modo_camera == 5){
				
				// Same flight as mode 3, aimed at pos_tutor.
				distancia = Vector3.Distance(observer.transform.position, pos_tutor); 
			
				float velo = distancia* 0.75f;
				velo = Mathf.Clamp(velo, 10 , velocidade * 2);
				destino = pos_tutor;
		
					
				if(distancia > 2){
					
					forca_move.x  = 0;
					forca_move.y  = 0;
					forca_move.z  = velo;
					
					forca_move *= Time.deltaTime;
					observer.transform.LookAt(destino);
					
					observer.transform.Translate(forca_move);
				}else
					modo_camera = 1;
			
			transform.position = observer.transform.position;
		}
		
		
		// Runs after every mode, F1 included, so no path leaves the box.
		Vector3 pos = transform.position;
		pos.x = Mathf.Clamp(pos.x,min_x,max_x);
		transform.position = pos;
		pos = transform.position;
		pos.y = Mathf.Clamp(pos.y,min_y,max_y);
		transform.position = pos;
		pos = transform.position;
		pos.z = Mathf.Clamp(pos.z,min_z,max_z);
		transform.position = pos;

	}
	
	public virtual void  OnGUI (){
		var x =0;
		var y =0;
		var largura =0;
		var altura =0;
		
		// No arrows, zoom or hover effects during the end, the tutorial or the intro.
		if(fim_jogo == 1 || tutor == 1 || intro > 0)
			return;
		
		// Only the wheel moves the camera here; what Update left in forca is cleared first.
		forca = Vector3.zero;
		
		
		Event e  = Event.current;
	
		if(e.type==EventType.ScrollWheel){
			
			modo_camera = 1;
			// The wheel forces mode 1; a delta.y of 1 gives z = -15, a move backward along the
			// camera's view, scaled by deltaTime.
			forca.z = e.delta.y * -forca_aplica;
		}
			// Unity can call OnGUI more than once per frame, so this translate runs once per GUI
			// event, not once per frame.
			forca = transform.TransformDirection(forca);
			forca *= Time.deltaTime;	

			transform.Translate(forca, Space.World);

	
		
		x =10;
		// Left arrow, 10 px from the left edge and centered vertically.
		y =(Screen.height/2) - (seta1.height/2);
		largura =seta1.width;
		altura =seta1.height;
		
		GUI.DrawTexture(new Rect(x,y,largura,altura),seta1);
		
		// Input.mousePosition counts y from the bottom while GUI rects count from the top, hence
		// Screen.height minus y; the strict comparisons leave the edges out, and hovering alone
		// triggers the move.
		if(!(Input.mousePosition.x <= x))
		if(!(Input.mousePosition.x >= x+largura))
		if(!(Screen.height-Input.mousePosition.y <= y))
		if(!(Screen.height-Input.mousePosition.y >= y+altura))
		{
			GUI.DrawTexture(new Rect(x,y,largura,altura),seta1b);
				seta_move=1;
		
			modo_camera = 1;
		}
		
		
		// Right arrow, 10 px from the right edge.
		x =Screen.width - seta2.width -10;
		y =(Screen.height/2) - (seta2.height/2);
		largura =seta2.width;
		altura =seta2.height;
		
		GUI.DrawTexture(new Rect(x,y,largura,altura),seta2);
		
		if(!(Input.mousePosition.x <= x))
		if(!(Input.mousePosition.x >= x+largura))
		if(!(Screen.height-Input.mousePosition.y <= y))
		if(!(Screen.height-Input.mousePosition.y >= y+altura))
		{
			GUI.DrawTexture(new Rect(x,y,largura,altura),seta2b);
			modo_camera = 1;
				seta_move=2;
		}
		
		// Top arrow, centered, 25 px from the top.
		x =(Screen.width/2) - (seta3.width/2);
		y =25;
		largura =seta3.width;
		altura =seta3.height;
		
		GUI.DrawTexture(new Rect(x,y,largura,altura),seta3);
		
		if(!(Input.mousePosition.x <= x))
		if(!(Input.mousePosition.x >= x+largura))
		if(!(Screen.height-Input.mousePosition.y <= y))
		if(!(Screen.height-Input.mousePosition.y >= y+altura))
		{
			GUI.DrawTexture(new Rect(x,y,largura,altura),seta3b);
			modo_camera = 1;
				seta_move=3;
		}
		
		x =(Screen.width/2) - (seta4.width/2);
		largura =seta4.width;
		altura =seta4.height;
		// Bottom arrow, 70 px above the bottom edge.
		y = Screen.height -altura - 70;
		
		GUI.DrawTexture(new Rect(x,y,largura,altura),seta4);
		
		if(!(Input.mousePosition.x <= x))
		if(!(Input.mousePosition.x >= x+largura))
		if(!(Screen.height-Input.mousePosition.y <= y))
		if(!(Screen.height-Input.mousePosition.y >= y+altura))
		{
			GUI.DrawTexture(new Rect(x,y,largura,altura),seta4b);
			modo_camera = 1;
				seta_move=4;
		}
		
	}
}
