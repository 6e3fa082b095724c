using UnityEngine;

/// <summary>
/// Title screen: starts the Newspaper scene after targetTime seconds, or earlier on any navigation
/// or confirm input.
/// </summary>
public class StartGame : MonoBehaviour {

	private float timer = 0;
	public float targetTime = 300f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// With the default of 300 the story starts on its own after five minutes without input.
		timer += Time.deltaTime;
		if(timer >= targetTime) {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Newspaper");
		}

		// track escape and skip

		if(Input.GetButtonDown("Cancel")) {
			// Quit is asked for before the skip check, but a skip pressed in the same frame still
			// loads the scene.
			Application.Quit ();
		}

		if (Input.GetButtonDown ("Select") || 
			Input.GetButtonDown ("Horizontal") || 	
			Input.GetButtonDown ("Vertical") || 	
			Input.GetButtonDown ("Submit")) {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Newspaper");
		}
	}
}
