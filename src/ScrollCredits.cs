/*
 * Moves the attached object upward at speed units per second and loads the Start scene once it
 * reaches targetY or a key is pressed; pressing Cancel quits instead.
 */
using UnityEngine;

public class ScrollCredits : MonoBehaviour {

	public float targetY = 700f;
	public float speed = 1f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.up * Time.deltaTime * speed);
		if (transform.position.y >= targetY) {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Start");
		}

		if (Input.GetButtonDown ("Cancel")) {
			Application.Quit ();
		} else if (Input.anyKeyDown) {
			UnityEngine.SceneManagement.SceneManager.LoadScene ("Start");
		}
	}
}
