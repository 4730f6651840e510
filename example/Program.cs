using System;
using System.Globalization;
using UnityEngine;

// The start: does Unity's part. It loads the scene of Escena as level 0, runs its first frame and then
// plays it from commands typed one per line, printing after each what the screen shows.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
GameObject fondoVisto = null;
Motor.Arranca(Escena.Construye);
Motor.Cuadro();
Estado();
string linea;
while (!Motor.terminado && (linea = Console.ReadLine()) != null) {
	string[] partes = linea.Trim().Split(' ', 2);
	if (partes[0] == "tap" && partes.Length == 1)
		Motor.Pulsa(new Vector3(-100, -100, 0));//donde no hay ningun boton
	else if (partes[0] == "click" && partes.Length == 2 && GameObject.Find(partes[1]) is GameObject objeto)
		Motor.Pulsa(objeto.transform.position);
	else if (partes[0] == "wait" && partes.Length == 2 && float.TryParse(partes[1], out float segundos))
		Motor.Espera(segundos);
	else if (partes[0] == "esc" && partes.Length == 1)
		Motor.Escape();
	else {
		Console.WriteLine("usage: tap | click NAME (an object shown) | wait SECONDS | esc");
		continue;
	}
	Estado();
}

// Una linea con lo que muestra la pantalla; en cada carga de la escena, antes, el fondo que eligio Fondo.
void Estado(){
	GameObject fondo = GameObject.Find("Fondo");
	Texture textura = fondo.GetComponent<Renderer>().material.mainTexture;
	if (fondo != fondoVisto && textura != null) {
		fondoVisto = fondo;
		Console.WriteLine("background " + textura.name);
	}
	GameObject pajaro = GameObject.Find("Bicho");
	Vector3 p = pajaro.transform.position;
	string estado = $"t={Time.time:0.00} bird y={p.y:0.00} vy={pajaro.GetComponent<Rigidbody>().velocity.y:0.00} tilt={pajaro.transform.localRotation.eulerAngles.z:0} wing={pajaro.GetComponent<Renderer>().material.name}";
	foreach (string nombre in new[] { "Score", "ScoreFinal", "Record" })
		if (GameObject.Find(nombre) is GameObject texto)
			estado += $" {nombre}={texto.GetComponent<GUIText>().text}";
	estado += $" pipes={Bicho.speed} ground={GameObject.Find("Suelo").GetComponent<Renderer>().material.mainTextureOffset.x:0.00}";
	foreach (string nombre in new[] { "GetReady", "Tap", "GameOver", "LuzGolpe", "Play", "Rank", "FadeOut" })
		if (GameObject.Find(nombre) is GameObject imagen && imagen.GetComponent<Renderer>().material.color.a > 0)
			estado += $" {nombre}={imagen.GetComponent<Renderer>().material.color.a:0.00}";
	foreach (string nombre in new[] { "ScoreMedal", "ScoreNoMedal" }) {
		float y = GameObject.Find(nombre).transform.position.y;
		if (y > -10)
			estado += $" {nombre} y={y:0.00}";
	}
	Transform tuberia = Escena.TuberiaDelante(p.x);
	if (tuberia != null)
		estado += $" next pipe x={tuberia.position.x:0.00} gap={tuberia.position.y + Escena.hueco:0.00}";
	Console.WriteLine(estado);
}
