using UnityEngine;

public class SingletonPersistanceClass : MonoBehaviour {
	public GameObject soundManagerInstance, scoreManagerInstance, admobManagerInstance, firebaseManagerInstance;


	/// <summary>
	/// Runs in Awake so missing managers exist before any Start; a manager is created only when no
	/// object with its tag is found, so reloading the scene adds no duplicates.
	/// </summary>
	void Awake(){
		// FindGameObjectWithTag sees only active objects, so a disabled manager counts as missing.
		GameObject soundChecker = GameObject.FindGameObjectWithTag ("sound");
		if (soundChecker == null) {
			Instantiate(soundManagerInstance);
		}

		GameObject scoreChecker = GameObject.FindGameObjectWithTag ("score");
		if (scoreChecker == null) {			
			Instantiate(scoreManagerInstance);
		}

		GameObject admobChecker = GameObject.FindGameObjectWithTag ("admob");
		if (admobChecker == null) {			
			Instantiate(admobManagerInstance);
		}

		GameObject firebaseChecker = GameObject.FindGameObjectWithTag ("firebase");
		if (firebaseChecker == null) {			
			Instantiate(firebaseManagerInstance);
		}

	}
}
