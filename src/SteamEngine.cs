/*
 * Plays an engine start sound, then switches to a looping run sound, and drives an Animator's
 * speed parameter. Update needs an Animator on the same object.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


[RequireComponent(typeof(AudioSource))]
public class SteamEngine : MonoBehaviour
{

    public float speed = 0.1f;
    public AudioClip engineStartClip;
    public AudioClip engineLoopClip;
    Animator engineAnimator;
    public bool engineStarted = false;

    void Start()
    {
        GetComponent<AudioSource>().loop = true;
        StartCoroutine(playEngineSound());
        engineAnimator = this.gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        // Speed climbs 0.0007 per frame only while the start clip is assigned, then stays at its
        // reached value.
        if (GetComponent<AudioSource>().clip == engineStartClip)
        {
            speed += .0007f;
        }

        engineAnimator.SetFloat("speed", speed);
    }

    void StartEngine()
    {
        engineStarted = true;

    }

    IEnumerator playEngineSound()
    {
        GetComponent<AudioSource>().clip = engineStartClip;
        GetComponent<AudioSource>().Play();
        // Switches one second before the start clip ends.
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length - 1);

        GetComponent<AudioSource>().clip = engineLoopClip;
        GetComponent<AudioSource>().Play();

    }

}
