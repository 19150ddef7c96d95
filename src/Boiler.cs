using UnityEngine;

public class Boiler : MonoBehaviour {

    public AudioClip steam;

    // Use this for initialization
    void Start() {

        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().clip = steam;
        // First hiss after two seconds, then every twenty; each plays once.
        InvokeRepeating("PlaySound", 2f, 20f);
    }

    // Update is called once per frame
    void Update() {

    }
    void PlaySound() {
        GetComponent<AudioSource>().Play();
    }

}
