// Plain stand-in for Unity's player services, not Unity itself: only the members that the game's
// scripts in src/ call. What the game does outside itself prints one line when it happens.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Escape
	}

	// El estado lo pone el Motor: la pulsacion dura el cuadro en que empieza.
	public static class Input {
		internal static bool pulsado, apretado, escape;

		public static bool GetMouseButtonDown(int button){ return button == 0 && pulsado; }
		public static bool GetMouseButton(int button){ return button == 0 && apretado; }
		public static bool GetKey(KeyCode key){ return key == KeyCode.Escape && escape; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void Quit(){
			if (!Motor.terminado)
				Console.WriteLine("quit");
			Motor.terminado = true;
		}

		// El nivel se carga al final del cuadro.
		public static void LoadLevel(int index){
			Console.WriteLine("load level " + index);
			Motor.cargar = index;
		}
	}

	public static class Screen {
		public static void SetResolution(int width, int height, bool fullscreen){
			Console.WriteLine("screen " + width + "x" + height + (fullscreen ? " full screen" : ""));
		}
	}

	// Enteros guardados en PlayerPrefs.txt, en la carpeta de trabajo: se leen al primer uso y Save los escribe.
	public static class PlayerPrefs {
		const string archivo = "PlayerPrefs.txt";
		internal static Dictionary<string, int> datos;

		static Dictionary<string, int> Datos(){
			if (datos == null) {
				datos = new Dictionary<string, int>();
				if (File.Exists(archivo))
					foreach (string linea in File.ReadAllLines(archivo)) {
						string[] partes = linea.Split('=');
						datos[partes[0]] = int.Parse(partes[1]);
					}
			}
			return datos;
		}

		public static bool HasKey(string key){ return Datos().ContainsKey(key); }
		public static int GetInt(string key){ return Datos().TryGetValue(key, out int valor) ? valor : 0; }
		public static void SetInt(string key, int value){ Datos()[key] = value; }

		public static void Save(){
			List<string> lineas = new List<string>();
			foreach (KeyValuePair<string, int> par in Datos())
				lineas.Add(par.Key + "=" + par.Value);
			File.WriteAllLines(archivo, lineas);
		}
	}

	public static class Social {
		public static void ReportScore(long score, string board, Action<bool> callback){
			Console.WriteLine("leaderboard " + board + " score " + score);
			callback(true);
		}
	}

	public static class Handheld {
		public static void Vibrate(){
			Console.WriteLine("vibrate");
		}
	}

	// Range con enteros excluye el maximo; con floats lo incluye.
	public static class Random {
		static System.Random azar = new System.Random();

		public static int Range(int min, int max){ return azar.Next(min, max); }
		public static float Range(float min, float max){ return min + (max - min) * (azar.Next(0x1000001) / (float)0x1000000); }
	}
}
