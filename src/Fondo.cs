using UnityEngine;

public class Fondo : MonoBehaviour {
	
	public Texture[] backgrounds;//array con los posibles backgounds que le puedo poner al fondo
	
	// Use this for initialization
	void Start () {
		//elijo un random de los dos bachground y se lo pongo al fondo exterior
		int num=Random.Range(0, backgrounds.Length);	
		gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", backgrounds[num]);	
	}
	
	// para cerrar a la mierda cuando pulso ep boton escape de la tablet
	void Update () {
		// Quits while Escape is held, the Android back button, from any state of the run.
		if (Input.GetKey(KeyCode.Escape))
		Application.Quit();
	}
}
