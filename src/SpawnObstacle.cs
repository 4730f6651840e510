using UnityEngine;

public class SpawnObstacle : MonoBehaviour
{
		public GameObject obstacle; // referencia al GameObject de las tuberias (prefab)
		/// <summary>
		/// Counts pipes spawned; one is added per frame until the cap of 1000.
		/// </summary>
		private float x;// para incrementar el numero de tuberias (cuanto mayor, mas llenarán la posición y desde que dan mas tiempo para jugar)
		public float yMIN = 15.43331f; // valor min en Y desde que el pajaro no puede salirse por arriba (-2.515606)
		public float yMAX = 29.42488f; // valor max en Y con las mismas conclusiones
		public float distancia = 6; // distancia entre cada tubería
		private float y;
		public float profundidadZ = -0.95f; // para que estén por delante del pájaro
	
		void Update ()
		{
				// Random.Range with floats can return yMAX itself.
				y = Random.Range (yMIN, yMAX); // aqui se hace aleatoria la altura de los huecos de las tuberias
				if (x < 1000) {// mientras que no sea 1000 seguira apareciendo tuberias, poder meter un cuenta atras y pararlas les va por aqui.
						// Each pipe lands at x = (n + 3) * distancia, e.g. 18, 24, 30 with
						// distancia 6, so all of them exist from the first frames.
						Instantiate (obstacle, new Vector3 ((x + 3) * distancia, y, profundidadZ), Quaternion.identity); // Instance para duplicar el prefab (tuberia) y regenerar la vista
						x += 1; 
				}
		}
}
