// Plain stand-in for the Unity player's loop, not Unity itself: it loads the scene from the builder
// that the start hands it as level 0 and runs it a frame at a time, with the start's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Motor {
		public const float paso = 0.02f;//paso fijo de la fisica: FixedUpdate va a 50 por segundo
		public static float cuadro = paso;//lo que dura un cuadro; en cada uno corren los pasos de fisica que caben
		public static bool terminado;//Application.Quit lo pone a true
		internal static int cargar = -1;//nivel que Application.LoadLevel pide cargar al final del cuadro
		internal static List<GameObject> objetos = new List<GameObject>();
		static Action constructor;
		static double reloj;
		static int fijos;//pasos de fisica ya dados
		static Vector3 punto;
		static List<Rutina> rutinas = new List<Rutina>();
		static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

		class Rutina {
			public MonoBehaviour dueño;
			public IEnumerator pasos;
			public bool invoca;//hecha por InvokeRepeating, CancelInvoke la para
			public float despierta;
		}

		// Arranca el programa: tiempo a 0, PlayerPrefs se leen de nuevo y se carga el nivel 0.
		public static void Arranca(Action nivel0){
			constructor = nivel0;
			reloj = fijos = 0;
			cuadro = paso;
			Time.time = 0;
			terminado = false;
			PlayerPrefs.datos = null;
			Carga(0);
		}

		static void Carga(int nivel){
			objetos.Clear();
			rutinas.Clear();
			contactos.Clear();
			Application.loadedLevel = nivel;
			constructor();
			Despierta(objetos);
		}

		// Un molde (prefab) no esta en juego y no recibe mensajes.
		public static void Prefab(GameObject molde){
			objetos.Remove(molde);
			foreach (Transform hijo in molde.transform.hijos)
				Prefab(hijo.gameObject);
		}

		internal static void Despierta(List<GameObject> nuevos){
			foreach (MonoBehaviour b in Scripts(nuevos))
				if (!b.despierto) {
					b.despierto = true;
					Manda(b, "Awake");
				}
		}

		public static void Cuadro(){
			reloj += cuadro;
			Time.deltaTime = cuadro;
			Time.time = (float)reloj;
			foreach (MonoBehaviour b in Scripts(objetos))
				if (!b.empezado) {
					b.empezado = true;
					Manda(b, "Start");
					Manda(b, "Main");
				}
			for (; (fijos + 1) * (double)paso <= reloj + 0.0001; fijos++) {
				foreach (MonoBehaviour b in Scripts(objetos))
					Manda(b, "FixedUpdate");
				Fisica();
			}
			if (Input.pulsado)
				foreach (GameObject g in objetos.ToArray())
					if (g.activeInHierarchy && g.GetComponent<BoxCollider>() is BoxCollider c && Contiene(c, punto))
						Avisa(g, "OnMouseDown", null);
			foreach (MonoBehaviour b in Scripts(objetos))
				Manda(b, "Update");
			foreach (Rutina r in rutinas.ToArray())
				if (rutinas.Contains(r) && Time.time >= r.despierta - 0.0001f && !Avanza(r))
					rutinas.Remove(r);
			if (cargar >= 0) {
				int nivel = cargar;
				cargar = -1;
				Carga(nivel);
			}
		}

		public static void Espera(float segundos){
			for (int i = 0; i < Math.Round(segundos / cuadro) && !terminado; i++)
				Cuadro();
		}

		// Pulsa el raton en un punto de la escena y lo suelta tras un cuadro.
		public static void Pulsa(Vector3 donde){
			punto = donde;
			Input.pulsado = Input.apretado = true;
			Cuadro();
			Input.pulsado = Input.apretado = false;
		}

		public static void Escape(){
			Input.escape = true;
			Cuadro();
			Input.escape = false;
		}

		static List<MonoBehaviour> Scripts(List<GameObject> lista){
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in lista)
				if (g.activeInHierarchy)
					foreach (Component c in g.componentes)
						if (c is MonoBehaviour b)
							scripts.Add(b);
			return scripts;
		}

		static void Avisa(GameObject g, string mensaje, Collider otro){
			foreach (Component c in g.componentes.ToArray())
				if (c is MonoBehaviour b)
					Manda(b, mensaje, otro);
		}

		// Llega tambien a metodos privados; uno que devuelve IEnumerator corre como corrutina.
		static void Manda(MonoBehaviour b, string mensaje, params object[] argumentos){
			if (!metodos.TryGetValue((b.GetType(), mensaje), out MethodInfo m))
				metodos[(b.GetType(), mensaje)] = m = b.GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.Invoke(b, m.GetParameters().Length == 0 ? null : argumentos) is IEnumerator rutina)
				b.StartCoroutine(rutina);
		}

		// Mueve los Rigidbody no cinematicos y manda OnTriggerEnter a los dos objetos de cada par que empieza a solaparse.
		static void Fisica(){
			List<BoxCollider> cajas = new List<BoxCollider>();
			foreach (GameObject g in objetos)
				if (g.activeInHierarchy && g.GetComponent<BoxCollider>() is BoxCollider c)
					cajas.Add(c);
			foreach (BoxCollider c in cajas) {
				Rigidbody rb = c.GetComponent<Rigidbody>();
				if (rb == null)
					continue;
				if (!rb.isKinematic) {
					rb.velocity = rb.velocity + rb.fuerzas * paso;
					c.transform.position = c.transform.position + rb.velocity * paso;
				}
				rb.fuerzas = new Vector3();
				foreach (BoxCollider otro in cajas) {
					if (otro == c)
						continue;
					if (!Solapan(c, otro))
						contactos.Remove((c, otro));
					else if (contactos.Add((c, otro))) {
						Avisa(c.gameObject, "OnTriggerEnter", otro);
						Avisa(otro.gameObject, "OnTriggerEnter", c);
					}
				}
			}
		}

		static bool Solapan(BoxCollider a, BoxCollider b){
			Vector3 pa = a.transform.position, pb = b.transform.position;
			return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
		}

		static bool Contiene(BoxCollider c, Vector3 p){
			Vector3 centro = c.transform.position;
			return Math.Abs(p.x - centro.x) * 2 <= c.size.x && Math.Abs(p.y - centro.y) * 2 <= c.size.y;
		}

		// Corre hasta el primer yield; WaitForSeconds la despierta pasados esos segundos, null en el cuadro siguiente.
		internal static void Corrutina(MonoBehaviour b, IEnumerator pasos, bool invoca){
			Rutina r = new Rutina { dueño = b, pasos = pasos, invoca = invoca };
			if (Avanza(r))
				rutinas.Add(r);
		}

		static bool Avanza(Rutina r){
			if (!r.pasos.MoveNext())
				return false;
			r.despierta = Time.time + (r.pasos.Current is WaitForSeconds w ? w.segundos : cuadro / 2);
			return true;
		}

		internal static IEnumerator Repite(MonoBehaviour b, string metodo, float espera, float ritmo){
			yield return new WaitForSeconds(espera);
			while (true) {
				Manda(b, metodo);
				yield return new WaitForSeconds(ritmo);
			}
		}

		internal static void Cancela(MonoBehaviour b){
			rutinas.RemoveAll(r => r.dueño == b && r.invoca);
		}
	}
}
