using UnityEngine;

public class Play : MonoBehaviour {
	
	public GameObject FadeOutGO;//referencia al objeto (plano quadmesh) que hace el fadeout para cambiar de nivel
	public AudioClip chuu;//sonido para el clickn en este caso uso el de mi pajaro, el chuu
	private bool activaFade;//variable booleana que se ejecuta cuando hacemos fadein para cambiarr de nivel
	
	// Use this for initialization
	void Start () {
		// Starts fully transparent and hidden so the fade overlay doesn't cover the scene.
		Color c=FadeOutGO.GetComponent<Renderer>().material.color;
		c.a=0;
		FadeOutGO.GetComponent<Renderer>().material.color=c;
		FadeOutGO.SetActive(false);
	}
	
	// Cuando hacemos click en el boton de jugar
	public void OnMouseDown (){
		
		//reproducimos el sonido y ponemos en true la variable de activaFade y activamos el objeto que hace el fadeout en pantalla
		GetComponent<AudioSource> ().PlayOneShot(chuu);
		// Also activates the overlay, which Start had hidden.
		activaFade=true;
		FadeOutGO.SetActive(true);

	}

	// en el update vamos recorriendo el alpha del objeto del fadeout y se le va aumentando, quedando la pantalla de opaca cuando hacemos click. Cargaremos de nuevo el nivel
	// seria o equivalente a volver a darle al boton jugar.
	void Update(){
		if(activaFade){
			// Alpha rises by 1 per second, so the screen goes opaque and the scene reloads in
			// about one second.
			Color c = FadeOutGO.GetComponent<Renderer>().material.color;
			c.a = c.a + Time.deltaTime;
			FadeOutGO.GetComponent<Renderer>().material.color = c;
			if(FadeOutGO.GetComponent<Renderer>().material.color.a > 1)
            Application.LoadLevel(Application.loadedLevel);
		}
	}
}
