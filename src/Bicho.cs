using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one run: flap input, gravity, scoring and death by trigger tags, then the game-over fade,
/// medal choice, best-score save and the Play/Rank buttons.
/// </summary>
public class Bicho : MonoBehaviour {
	
	public Material[] frames2D;//array de materiales que guarda los frames de animacion del pajaro
	
	public float fuerza;//fuerza que perdera el pajaro al hacerle click
	public float gravedad;//gravedad que se aplica a la caida del pajaro en caida libre
	private float startTime;//tiempo de inicio, si pasa un tiempo el pajaro dejara de subir para caer
	public float tiempoFrame;//tiempo entre cada frame del array frames2D
	private int frames;
	public AudioClip salto;//sonido de salto del pajaro
	public AudioClip tuberia;//sonido de paso por tuberia
	public AudioClip golpe;//sonido cuando muere
	public AudioClip chuu;//sonido del boton PLAY y RANK

	[System.NonSerialized]
	public static int score;//variable que guarda los la puntuacion actual
	[System.NonSerialized]
	public static int record;//variable que guarda la mejor puntuacion
	
	/// <summary>
	/// start means flight is live; empezado stays true after the first tap so the tap-to-start branch
	/// never runs again in this scene; muerto blocks a second death.
	/// </summary>
	private bool start, empezado, muerto, corregirZ, GUIAlpha, GUIAlphaGameOver,ActivaScoreAndPlay,ya, playActivado, activaFade;//variables bool 
	private bool salta;//el click se lee en Update y el salto lo da el siguiente FixedUpdate
	
	public GameObject ScoreGuiGO;//guarda la referencia al objeto que muestra la puntuacion actual
	public GameObject GetReadyGO;//referencia al gameobject GetReadyGO
	public GameObject TapGO;//referencia al gameobject TapGO
	public GameObject GameOverGO;//referencia al gameobject GameOver
	public GameObject PlayGO;//referencia al gameobject Play
	public GameObject RankGO;//referencia al gameobject Rank
	public GameObject ScoreMedalGO;//referencia al gameobject medalla de la puntuacion
	public GameObject ScoreNOMedalGO;//referencia al gameobject que muestra la puntuacion sin medalla (menos de 10)
	private GameObject ScoreGO;//guarda una de las 2 anteriores segun la puntuacion y la coloca dentro del mismoobjeto que ScoreguiGO
	public GameObject ScoreTextFinal;//referencia al objeto que muestra la puntuacion en el GameOver
	public GameObject ScoreTextRecord;//referencia al objeto que muestra el record en el GameOver
	
	public int speedTuberias;//velocidad de las tuberias
	[System.NonSerialized]
	public static int speed;
	
	public GameObject LuzGolpe;//referencia al objeto que hace la luz en el momento del golpe
	public GameObject FadeOutGO;//referencia al objeto que hace fadeout a los demas objetos para cambiar de nivel
	
	[System.NonSerialized]
	static bool first;

	private float speedFondo;
	
	void Awake(){

		//resolucion para nexus7
		Screen.SetResolution(1280,800,true);//los parametros indican ancho y alto de la resolucion y pantalla completa
		
		//empiezo comprobando si tenemos guardado un record, sino lo creo y lo inicializo a 0
		if(!PlayerPrefs.HasKey("record")){
			PlayerPrefs.SetInt("record", 0);
			PlayerPrefs.Save();
			record = 0;
		}else{
			record = PlayerPrefs.GetInt("record");
		}
	}
	
	// Use this for initialization
	void Start (){
		
		// Scene reloads keep this static true, so only the first load shows the ad.
		if(!first) { 
			first = true; 
			InterstitialControl.ShowDoubleAd(0);
			}
		
		// Restores ground scrolling, since a death set damping to 0 and the static survives the
		// reload.
		ShiftTexture.damping =-0.4f;//establecemos la velocidad de la textura del suelo
		ScoreTextFinal.SetActive(false);//desactivamos los textos que muestran la puntuacion y los records en el GameOver porque en este punto no hay que mostrarlos
		ScoreTextRecord.SetActive(false);
		// Pipes stand still until the first tap copies speedTuberias into speed.
		speed = 0;//ponemos la velocidad de las tuberias a 0 
		start = false;//ponemos el start a false, latuberia no comenzara a moverse hasta que este sea true 
		startTime = Time.time;//le asigno un tiempo
		
		//ponemos la puntuacion actual a 0, los mensajes GetReady y Tap con alpha =1 y GameOver con alpha =0
		score = 0;
		
		Color c=GetReadyGO.GetComponent<Renderer>().material.color;
		c.a=1;
		GetReadyGO.GetComponent<Renderer>().material.color=c;
		Color c2=TapGO.GetComponent<Renderer>().material.color;
		c2.a=1;
		TapGO.GetComponent<Renderer>().material.color=c2;
		Color c3=GameOverGO.GetComponent<Renderer>().material.color;
		c3.a=0;
		GameOverGO.GetComponent<Renderer>().material.color=c3;
		
		//desactivamos los objetos play, rank y luzgolpe
		PlayGO.SetActive(false);
		RankGO.SetActive(false);
		LuzGolpe.SetActive(false);
		
		Color c4=FadeOutGO.GetComponent<Renderer>().material.color;
		c4.a=0;
		FadeOutGO.GetComponent<Renderer>().material.color=c4;
		FadeOutGO.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0) && start)
			salta = true;
		
		// empezado blocks a restart here once the run has ended, because start goes back to false on
		// death.
		if( !start && empezado == false){				
			if(Input.GetMouseButtonDown(0)){// si hacemos un click izquierdo del raton		
				start = true;
				GUIAlpha = true;
				speed = speedTuberias;
				empezado = true;
			}
			if (Input.GetKey(KeyCode.Escape))//para cerrar el juego cuando esta en GameOver y le das al botonde la tablet para volver atrás
            Application.Quit();
		}
		
		//para hacer el fade a los mensajes cuando le hacemos click por primera ves o cuando muere 
		if(GUIAlpha){
			Color c=GetReadyGO.GetComponent<Renderer>().material.color;
			c.a = c.a - Time.deltaTime;//que vaya disminiyendo el alpha con el deltatime
			GetReadyGO.GetComponent<Renderer>().material.color=c;	
			Color c2=TapGO.GetComponent<Renderer>().material.color;
			c2.a = c2.a - Time.deltaTime;//que vaya disminiyendo el alpha con el deltatime
			TapGO.GetComponent<Renderer>().material.color=c2;
			if(GetReadyGO.GetComponent<Renderer>().material.color.a <= 0)//cuando llegue a 0 desactivamos el GUIAlpha
				GUIAlpha = false;
		}
		
		//aparece el GameOver (es el fade, el disminuir el alpha)
		if(GUIAlphaGameOver){	
			//guardamos en una variable un objeto que será la medalla -->(ScorNOMedalGO o ScoreMedalGO) se activara una u otra segun la puntuacion, para mostrar medalla o no
			if (score > 9)
				ScoreGO = ScoreMedalGO;
			else
				ScoreGO = ScoreNOMedalGO;
			
			// comprobamos si la puntuacion de esta partida es mayor que la guardada en el record
			if(PlayerPrefs.GetInt("record") < score){
				//en caso de serlo guardamos en PlayerPrefs y actualizamos la variable del record con esta nueva puntuacion.
				PlayerPrefs.SetInt("record", score);
				PlayerPrefs.Save();
				record = score;
				
				//registro la nueva puntuacion con el metodo ReportScore en el tabloncolider, le paso la nueva puntuacion, el id del tablon al que lo mando.
                Social.ReportScore(record, "LEADERBOARD_ID_PLACEHOLDER", OnSubmitScore);
			}
						
			ScoreGuiGO.SetActive(false);//desactivo el objeto que muestra la puntuacion actual para que no interfiera en el fade del ScoreGO
			
			Vector3 v = GameOverGO.transform.position;
			v.y = v.y + Time.deltaTime;//para que suba el texto de GameOver hacia arriba otra vez, el transform es la posicion, que se le va añadiendo
			GameOverGO.transform.position = v;
						
			//donde le voy aumentando el alpha
			Color q=GameOverGO.GetComponent<Renderer>().material.color;
			q.a = q.a + Time.deltaTime*2;
			GameOverGO.GetComponent<Renderer>().material.color=q;	
			
			//donde le voy quitando la luz del golpe y le voy disminuyendo el alpha
			Color q2=LuzGolpe.GetComponent<Renderer>().material.color;
			q2.a = q2.a - Time.deltaTime*7.5f;
			LuzGolpe.GetComponent<Renderer>().material.color=q2;
			
			//si el alpha del GameOver llega a 1 (no se aumenta más porque le pongo un if), apaga la variable GUI Alpha, y activa la variable ActivaScoreAndPlay
			if(GameOverGO.GetComponent<Renderer>().material.color.a > 1) {
					GUIAlphaGameOver = false;
					ActivaScoreAndPlay = true;
			}
		}

		//sube el texto de Score o el de Score+Medalla desde abajo hasta su posicion
		if(ActivaScoreAndPlay){
			Vector3 u= ScoreGO.transform.position;
			u.y = u.y + Time.deltaTime*15;
			ScoreGO.transform.position = u;

			// Snaps to y = 0 so the panel stops exactly at its rest position whatever the frame
			// step was.
			if(ScoreGO.transform.position.y>0){
				Vector3 u2= ScoreGO.transform.position;
				u2.y = 0;
				ScoreGO.transform.position = u2;
				ActivaScoreAndPlay = false;
				
				//activamos los HighscoreText y el StandardText que muestran la puntuacion final y la que fue movida a la posición inicial
				ScoreTextFinal.SetActive(true);
				ScoreTextRecord.SetActive(true);
				
				//llamamos a la coroutine ActivaPay
				StartCoroutine(ActivaPlay());
				
			}
		}
		
		// cuando muere se pone la rotacion del pajaro a 270 de z y se fija su posicion y para q no siga cayendo
		if(corregirZ){
			Quaternion rot = transform.localRotation;
			rot.eulerAngles = new Vector3(rot.eulerAngles.x, rot.eulerAngles.y, 270);
			transform.localRotation = rot;
			Vector3 p3 = transform.position;
			p3.y = -2.515606f;
			transform.position = p3;
		}
		
		if(playActivado){
			if (Input.GetKey(KeyCode.Escape))
			Application.Quit();
			
			// Any held press or touch starts hiding the final texts, not only a press on the Play
			// button.
			if (Input.GetMouseButton(0))
			activaFade = true;
		}
		
		// si se activa activaFade hay que que el texto de donde se muestra el campeon y tu puntuacion desaparezca una vez se pulse sobre algo para cambiar de escena
		// en el metodo onMouseDown de la clase Play
		if(activaFade){
			ScoreTextFinal.SetActive(false);
			ScoreTextRecord.SetActive(false);
		}
	
	}
	
	void FixedUpdate () {
		
		// cuando hacemos click por primera vez a el pajaro, hay que corregir la rotacion, para ello hacemos que la velocidad del impulso sea 0 y aplicamos la
		// velocidad que queramos (fuerza)
		if (start && ya== false){
			GetComponent<AudioSource> ().PlayOneShot(salto);
			
			Vector3 p = GetComponent<Rigidbody>().velocity;
			p.y = fuerza;
			GetComponent<Rigidbody>().velocity = p;
			ya = true;
		}
		
		// si presiono por el raton y ya hemos empezado a jugar, hay que darle una fuerza al pajaro hacia arriba (fuerza)
		if (salta && start){
			salta = false;
			GetComponent<AudioSource> ().PlayOneShot(salto);
			startTime = Time.time;
			
			Vector3 p = GetComponent<Rigidbody>().velocity;
			p.y = fuerza;
			GetComponent<Rigidbody>().velocity = p;
		}	
		
		// Si ya empezo el juego se añade gravedad al pajaro y se le cambia la rotacion y la velocidad para que vaya inclinado hacia abajo
		if (start) {			
			GetComponent<Rigidbody>().AddForce(Vector3.down*gravedad);			
			// Tilt follows vertical speed: a velocity of -10 gives z = -60 degrees, a nose-down
			// dive.
			float y = GetComponent<Rigidbody>().velocity.y*6;
			Quaternion rot = transform.localRotation;
			rot.eulerAngles = new Vector3(rot.eulerAngles.x, rot.eulerAngles.y, y);
			transform.localRotation = rot;			
		}
		
		// si ha empezado el juego y ya hemos pulsado por primera vez y no estamos muertos, cambiar rotacion y velocidad como el anterior "if"
		else if (start == false && empezado == true && corregirZ == false) {
			GetComponent<Rigidbody>().AddForce(Vector3.down*(gravedad*1.5f));
			float y = GetComponent<Rigidbody>().velocity.y*6;
			Quaternion rot = transform.localRotation;
			rot.eulerAngles = new Vector3(rot.eulerAngles.x, rot.eulerAngles.y, y);
			transform.localRotation = rot;
		}
	}


	
	//funcion que inicia (con un tiempo que le pongo) la corrutina ActivaPlay para mostrar el boton Play y el de Rank y reproducir el clikn despues de ver el GameOver y los records
	public IEnumerator ActivaPlay(){
		// Waits one second after the score panel settles before showing the buttons.
		yield return new WaitForSeconds(1);
			GetComponent<AudioSource> ().PlayOneShot(chuu);
			PlayGO.SetActive(true);
			RankGO.SetActive(true);
			playActivado=true;
			// Counts the run here, so a game counts only once the buttons appear.
			FinPartida();
	}
	
	// funcion de la animacion del pajaro (cambiar de frame de animacion)
	void Cambia(){
		GetComponent<Renderer>().material = frames2D[frames];
		frames++;
		// Wraps to 0 after the last material, e.g. with 3 frames the order is 0,1,2,0.
		if(frames > frames2D.Length -1)
		frames =0;
	}
	
	// para hacernos dependiendo de lo que ocurre cuando el pajaro toque algo y sonido
	public IEnumerator OnTriggerEnter(Collider hit){ 
		
		//si acierto la tuberia, reproduzco el sonido, sumo la puntuación
		if (hit.GetComponent<Collider>().tag == "Hueco"){
			GetComponent<AudioSource> ().PlayOneShot(tuberia);
			score ++;
		}
		
		// Si toco la tuberia muero
		if (hit.GetComponent<Collider>().tag == "Tuberia" && muerto == false ){
			LuzGolpe.SetActive(true);
			GetComponent<AudioSource> ().PlayOneShot(golpe);
			speed = 0;
			ShiftTexture.damping = 0;
			// Stops the repeating Cambia call, freezing the wing animation.
			CancelInvoke();
			start = false;
			muerto = true;
			GUIAlphaGameOver = true;

			Handheld.Vibrate();
			//freezo un poco en la tuberia para que se vea el golpe.
			yield return new WaitForSeconds(1);

			GetComponent<Rigidbody>().isKinematic = true;
			corregirZ = true;			
		}
		
		// Si muero y toco el suelo, frezo su posicion para arreglar la rotacion y que quede por algun lado del suelo
		if (hit.GetComponent<Collider>().tag == "Suelo" && muerto){
				GetComponent<Rigidbody>().isKinematic = true;
				corregirZ = true;
		}
				
		// Si el pajaro cae del limite que he puesto a lo bestia en Y, muere sin más
		if (hit.GetComponent<Collider>().tag == "MuerteSuelo" && muerto == false){
			LuzGolpe.SetActive(true);
			GetComponent<AudioSource> ().PlayOneShot(golpe);
			speed = 0;
			ShiftTexture.damping = 0;
			CancelInvoke();
			start = false;
			muerto = true;
			Handheld.Vibrate();

			// al igual que en la colision con la tuberia, freezo su posicion para corregirlo.
			GetComponent<Rigidbody>().isKinematic = true;
			corregirZ = true;

			// el alpha del mensaje GameOver pasa a 1
        	GUIAlphaGameOver = true;
			
		}
	}

	//metodo que se llama cuando el envio del dato al tablon va bien
	public void OnSubmitScore(bool result){

	}

	private bool enPartida;

	/// <summary>
	/// MonoBehaviour constructors run when Unity creates the component, not at Start, so this only
	/// sets a field default.
	/// </summary>
	public Bicho(){
		enPartida = true;
	}

	public void FinPartida(){
		
		enPartida = false;
        partida++;

        // With partida static, every fifth finished run shows an ad, on top of the one at launch.
        if(partida == 5){

            partida = 0;			
            InterstitialControl.ShowDoubleAd(0);
        }

    }

    [System.NonSerialized]
    static int partida;
	
	// empezamos la invocacion al metodo Cambia(que se encarga de cambiar el frame de la animacion del pajaro cada tiempoFrame)
	void Main () {
		InvokeRepeating("Cambia", tiempoFrame, tiempoFrame);
	}

}
