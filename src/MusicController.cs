using UnityEngine;

public class MusicController : MonoBehaviour {

    public static MusicController _musicController;

	// Use this for initialization
    void Awake()
    {
        // The first instance is kept and survives scene loads. Copies in later scenes are
        // destroyed at once, so only one plays music.
        if (_musicController == null)
        {
            _musicController = this;
        }
        if (_musicController != this)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
