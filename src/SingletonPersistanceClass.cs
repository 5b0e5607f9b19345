/*
 * Instantiates four manager prefabs on Awake, each only when no active object already carries its
 * tag, so an existing tagged manager is not duplicated.
 */
using UnityEngine;

public class SingletonPersistanceClass : MonoBehaviour {
	public GameObject soundManagerInstance, scoreManagerInstance, admobManagerInstance, firebaseManagerInstance;


	void Awake(){
		// FindGameObjectWithTag finds only active objects, so an inactive tagged manager still
		// gets a new instance.
		if (GameObject.FindGameObjectWithTag ("sound") == null) {
			Instantiate(soundManagerInstance);
		}

		if (GameObject.FindGameObjectWithTag ("score") == null) {			
			Instantiate(scoreManagerInstance);
		}

		if (GameObject.FindGameObjectWithTag ("admob") == null) {			
			Instantiate(admobManagerInstance);
		}

		if (GameObject.FindGameObjectWithTag ("firebase") == null) {			
			Instantiate(firebaseManagerInstance);
		}

	}
}
