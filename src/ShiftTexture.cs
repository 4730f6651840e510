using UnityEngine;

public class ShiftTexture : MonoBehaviour {

	public ScrollDirection direction;//variable enum --> en el inspector ver
	public bool reverse;//si la queremos de lado a lado
	private Material mat;//aqui guardamos la referencia del material del plano al que le ponemos este scrip
	
	[System.NonSerialized]
	public static float damping = -0.4f;//controla la velocidad de cada frame el suelo

	void Start () {
		//como lo declaro en el Start, este renderer al tener acceso a todos los componentes del plano, puedo acceder al componente materia, y lo guardo en la var mat
		Renderer rd = (Renderer) GetComponent(typeof(Renderer));
        // Renderer.material gives this object its own material copy, so the offset shifts only
        // this plane.
        mat= rd.material; 
	}

	void Update () {
		float speed = 0;
		
		if (mat != null) {
            
			//la velocidad va en funcion de una var, la cual va disminuyendo en bicho, y va frenando el suelo hasta pararse. Igual pasa con el fondo cuando el pajaro muere, que este para
			speed =  damping * Time.deltaTime;
			
			//unity tiene ya hecho esto, para desplazar en x e y las texturas, en enum le ponemos la direccion que le declaro en el ispector y hacemos el movimiento en el caso corr. (x o y)
			switch (direction){
 			
			case ScrollDirection.LeftToRight:
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x - speed , mat.mainTextureOffset.y);
				break;
			
			case ScrollDirection.DownToUp:
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x, mat.mainTextureOffset.y - speed);
				break;
			
			case ScrollDirection.LeftToRightAndDownToUp:
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x - speed , mat.mainTextureOffset.y - speed);
				break;		
			}
        }
    }
}

//como ScrollDirection en el Ispector--> para poder asignar la direccion de la animacion de la textura del suelo
 public enum ScrollDirection{
	LeftToRight,
	DownToUp,
	LeftToRightAndDownToUp
};
