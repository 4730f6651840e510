using UnityEngine;

/// <summary>
/// Builds level 0 in code, as Unity would load it from the scene: every object, its components and
/// inspector fields. Art is blank placeholders: named materials, textures and clips with no pixels or samples.
/// </summary>
public static class Escena {

	public const float hueco = -15;//altura del hueco respecto a la raiz de la tuberia: con yMIN y yMAX queda entre 0.43 y 14.42
	public const float suelo = -2.7f;//altura de la superficie del suelo y de la muerte por caida

	public static void Construye(){
		Imagen("Fondo", 0, 0).AddComponent<Fondo>().backgrounds = new Texture[] { new Texture { name = "dia" }, new Texture { name = "noche" } };

		GameObject tierra = Caja("Suelo", 0, suelo - 1, 100, 2, "Suelo", null);
		tierra.AddComponent<Renderer>();
		tierra.AddComponent<ShiftTexture>().direction = ScrollDirection.LeftToRight;
		Caja("MuerteSuelo", 0, suelo - 1, 100, 2, "MuerteSuelo", null);

		//el prefab de la tuberia: la de arriba, la de abajo y el hueco entre ellas
		GameObject tuberia = Objeto("Tuberia", 0, 0, null);
		tuberia.AddComponent<Translate>();
		Caja("TuberiaArriba", 0, hueco + 11.5f, 1, 20, "Tuberia", tuberia.transform);
		Caja("TuberiaAbajo", 0, hueco - 11.5f, 1, 20, "Tuberia", tuberia.transform);
		Caja("Hueco", 0, hueco, 1, 3, "Hueco", tuberia.transform);
		Motor.Prefab(tuberia);
		Objeto("Tuberias", 0, 0, null).AddComponent<SpawnObstacle>().obstacle = tuberia;

		AudioClip chuu = new AudioClip { name = "chuu" };
		GameObject fade = Imagen("FadeOut", 0, 0);
		GameObject boton = Caja("Play", -1.5f, -1, 2, 1, "Untagged", null);
		boton.AddComponent<Renderer>();
		boton.AddComponent<AudioSource>();
		Play play = boton.AddComponent<Play>();
		play.FadeOutGO = fade;
		play.chuu = chuu;
		GameObject rank = Caja("Rank", 1.5f, -1, 2, 1, "Untagged", null);
		rank.AddComponent<Renderer>();

		GameObject pajaro = Caja("Bicho", 0, 0, 0.8f, 0.6f, "Player", null);
		pajaro.AddComponent<Rigidbody>();
		pajaro.AddComponent<AudioSource>();
		pajaro.AddComponent<Renderer>();
		Bicho bicho = pajaro.AddComponent<Bicho>();
		bicho.frames2D = new Material[] { new Material("ala1"), new Material("ala2"), new Material("ala3") };
		bicho.fuerza = 5;
		bicho.gravedad = 15;
		bicho.tiempoFrame = 0.1f;
		bicho.speedTuberias = 4;
		bicho.salto = new AudioClip { name = "salto" };
		bicho.tuberia = new AudioClip { name = "tuberia" };
		bicho.golpe = new AudioClip { name = "golpe" };
		bicho.chuu = chuu;
		bicho.ScoreGuiGO = Texto("Score", 0, 3, false);
		bicho.GetReadyGO = Imagen("GetReady", 0, 2);
		bicho.TapGO = Imagen("Tap", 0, 0.5f);
		bicho.GameOverGO = Imagen("GameOver", 0, 1.5f);
		bicho.PlayGO = boton;
		bicho.RankGO = rank;
		bicho.ScoreMedalGO = Imagen("ScoreMedal", 0, -10);
		bicho.ScoreNOMedalGO = Imagen("ScoreNoMedal", 0, -10);
		bicho.ScoreTextFinal = Texto("ScoreFinal", 1, 0.2f, false);
		bicho.ScoreTextRecord = Texto("Record", 1, -0.2f, true);
		bicho.LuzGolpe = Imagen("LuzGolpe", 0, 0);
		bicho.FadeOutGO = fade;
	}

	// La tuberia mas cercana que el pajaro aun no ha dejado atras (por la raiz, que lleva Translate).
	public static Transform TuberiaDelante(float x){
		Transform cercana = null;
		foreach (Translate t in Object.FindObjectsOfType<Translate>())
			if (t.transform.position.x + 0.9f > x && (cercana == null || t.transform.position.x < cercana.position.x))
				cercana = t.transform;
		return cercana;
	}

	static GameObject Objeto(string nombre, float x, float y, Transform padre){
		GameObject go = new GameObject(nombre);
		go.transform.parent = padre;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Caja(string nombre, float x, float y, float ancho, float alto, string tag, Transform padre){
		GameObject go = Objeto(nombre, x, y, padre);
		go.tag = tag;
		go.AddComponent<BoxCollider>().size = new Vector3(ancho, alto, 1);
		return go;
	}

	static GameObject Imagen(string nombre, float x, float y){
		GameObject go = Objeto(nombre, x, y, null);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Texto(string nombre, float x, float y, bool record){
		GameObject go = Objeto(nombre, x, y, null);
		go.AddComponent<GUIText>();
		go.AddComponent<ScoreAndRecord>().recordTrueScoreFalse = record;
		return go;
	}
}
