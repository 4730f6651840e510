using UnityEngine;

public class ScoreAndRecord : MonoBehaviour {
	
	public bool recordTrueScoreFalse;//variable que si ponemos en el inspector y en cada instancia que tengamos del este scrip, que utilizará para parecer la puntuacion o el record
	
	void Update () {
		
		// Set in the inspector per instance: true shows the best score, false the current run.
		if(recordTrueScoreFalse)
			GetComponent<GUIText>().text = Bicho.record.ToString();
		else
			GetComponent<GUIText>().text = Bicho.score.ToString();
	}
}
