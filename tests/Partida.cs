using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Los tests comparten los estaticos del juego y PlayerPrefs.txt: corren de uno en uno.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh on the start's scene and plays it as a player would, reading the lines
/// that the stand-ins print.
/// </summary>
public abstract class Partida {
	StringWriter salida = new StringWriter();

	protected Partida(){
		Arranca(true);
	}

	// Un arranque nuevo del programa: los estaticos de Bicho vuelven a 0; borrar quita el record guardado.
	protected void Arranca(bool borrar){
		foreach (FieldInfo f in typeof(Bicho).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			f.SetValue(null, Activator.CreateInstance(f.FieldType));
		if (borrar)
			File.Delete("PlayerPrefs.txt");
		Console.SetOut(salida);
		Motor.Arranca(Escena.Construye);
		Motor.Cuadro();
	}

	protected static GameObject Objeto(string nombre){ return GameObject.Find(nombre); }
	protected static Transform Pajaro { get { return Objeto("Bicho").transform; } }
	protected static Rigidbody Cuerpo { get { return Objeto("Bicho").GetComponent<Rigidbody>(); } }
	protected static float Alfa(string nombre){ return Objeto(nombre).GetComponent<Renderer>().material.color.a; }
	protected static string Texto(string nombre){ return Objeto(nombre).GetComponent<GUIText>().text; }
	protected static void Tap(){ Motor.Pulsa(new Vector3(-100, -100, 0)); }
	protected static void Click(string nombre){ Motor.Pulsa(Objeto(nombre).transform.position); }

	protected int Veces(string linea){
		return salida.ToString().Split('\n').Count(l => l.Trim() == linea);
	}

	// Vuela a la altura que pide altura(hueco de la tuberia que viene); para al morir.
	protected static void Vuela(float segundos, Func<float, float> altura){
		for (int i = 0; i < segundos / Motor.cuadro && Bicho.speed != 0; i++)
			if (Pajaro.position.y < altura(Escena.TuberiaDelante(0).position.y + Escena.hueco))
				Tap();
			else
				Motor.Cuadro();
	}
}
