// Plain stand-in for Unity's objects and components, not Unity itself: only the members that the
// game's scripts in src/ and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		internal Object Copia(){
			return (Object)MemberwiseClone();
		}

		// Copia el objeto con sus hijos y componentes, lo pone en juego en la posicion y le manda Awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			List<GameObject> nuevos = new List<GameObject>();
			GameObject copia = ((GameObject)original).Copia(null, nuevos);
			copia.name += "(Clone)";
			copia.transform.position = position;
			copia.transform.localRotation = rotation;
			Motor.Despierta(nuevos);
			return copia;
		}

		/// <summary>
		/// At most one component per GameObject, through GetComponent, unlike Unity, which returns
		/// every active component of the type.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> encontrados = new List<T>();
			foreach (GameObject g in Motor.objetos)
				if (g.activeInHierarchy && g.GetComponent<T>() is T c)
					encontrados.Add(c);
			return encontrados.ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		private bool activo = true;
		internal List<Component> componentes = new List<Component>();

		// Un objeto hecho mientras corre el constructor de la escena, o por Instantiate, esta en juego.
		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Motor.objetos.Add(this);
		}

		public bool activeInHierarchy {
			get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			activo = value;
		}

		/// <summary>
		/// Awake is not called here but later by Motor.Despierta, unlike Unity, which runs Awake
		/// inside AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			componentes.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(System.Type tipo){
			foreach (Component c in componentes)
				if (tipo.IsInstanceOfType(c))
					return c;
			return null;
		}

		public static GameObject Find(string name){
			foreach (GameObject g in Motor.objetos)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		internal GameObject Copia(Transform padre, List<GameObject> nuevos){
			GameObject g = new GameObject(name);
			g.tag = tag;
			g.activo = activo;
			g.transform.parent = padre;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			foreach (Component c in componentes)
				if (!(c is Transform)) {
					// Clona copies fields one for one, so a script field pointing into the copied
					// hierarchy still points at the original, unlike Unity's Instantiate, which
					// remaps it to the copy.
					Component k = c.Clona();
					k.gameObject = g;
					g.componentes.Add(k);
				}
			foreach (Transform hijo in transform.hijos)
				hijo.gameObject.Copia(g.transform, nuevos);
			nuevos.Add(g);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(System.Type type){
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clona(){
			return (Component)Copia();
		}
	}

	// La posicion es la del padre mas la local, asi los hijos siguen al padre.
	public class Transform : Component {
		private Transform padre;
		internal List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return padre; }
			set {
				if (padre != null) padre.hijos.Remove(this);
				padre = value;
				if (padre != null) padre.hijos.Add(this);
			}
		}

		public Vector3 position {
			// Parent rotation is ignored, unlike Unity, where a child's world position turns with
			// its parent.
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}

		public void Translate(float x, float y, float z){
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool despierto, empezado;

		public void StartCoroutine(IEnumerator routine){
			Motor.Corrutina(this, routine, false);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Motor.Corrutina(this, Motor.Repite(this, methodName, time, repeatRate), true);
		}

		public void CancelInvoke(){
			Motor.Cancela(this);
		}
	}

	// Cada renderer tiene su propio material, blanco hasta que se cambia.
	public class Renderer : Component {
		public Material material = new Material("blanco");

		internal override Component Clona(){
			Renderer r = (Renderer)base.Clona();
			r.material = (Material)material.Copia();
			return r;
		}
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		public Texture mainTexture;

		public Material(string name){
			this.name = name;
		}

		public void SetTexture(string propertyName, Texture value){
			if (propertyName == "_MainTex")
				mainTexture = value;
		}
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip){
			System.Console.WriteLine("sound " + clip.name);
		}
	}

	// Masa 1 y sin gravedad propia: las fuerzas de AddForce se suman a la velocidad en el paso de fisica.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 fuerzas;

		public void AddForce(Vector3 force){
			fuerzas = fuerzas + force;
		}
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class WaitForSeconds {
		internal float segundos;

		public WaitForSeconds(float seconds){
			segundos = seconds;
		}
	}
}
