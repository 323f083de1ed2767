/*
 * Drives the opening sequence. Start mutes two of the three music sources. StartIntro hides the
 * start UI, silences the crickets, plays all the music and begins the intro dialogue. Update keeps
 * player input off while introPlaying is true. Once the dialogue reports done, Update waits
 * panTime seconds and then runs StartPan. StartPan makes the camera follow the player, waits 6
 * seconds, clears introPlaying and disables this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class introSequence : MonoBehaviour
{
    public GameObject player;
    public bool introPlaying = true;
    public GameObject stButton;
    public GameObject ISR;
    public GameObject crickets;
    public GameObject[] musicObj = new GameObject[3];
    public GameObject cam;
    private bool panTimeStart;
    private float panTimer;
    public float panTime = 5;
    public AudioSource doorSlam;
    private bool played;

    public virtual void Start()
    {
        (musicObj[1].GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
        (musicObj[2].GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
    }

    public virtual IEnumerator StartIntro()
    {
        NGUITools.SetActive(stButton, false);
        NGUITools.SetActive(ISR, false);
        (crickets.GetComponent(typeof(AudioSource)) as AudioSource).mute = true;
        StartMusic();
        (this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).InitiateDialogue();
        yield break;
    }

    public virtual void StartMusic()
    {
        foreach (GameObject music in musicObj)
            (music.GetComponent(typeof(AudioSource)) as AudioSource).Play();
    }

    public virtual void Update()
    {
        if (introPlaying)
            (player.GetComponent(typeof(characterInput)) as characterInput).DisableInput();
        else
            (player.GetComponent(typeof(characterInput)) as characterInput).EnableInput();
        // dialogueDone can stay true, so this restarts the pan timer after each StartPan launch
        // until the component disables itself.
        if ((this.GetComponent(typeof(dialogueSystem)) as dialogueSystem).dialogueDone)
            panTimeStart = true;
        if (panTimeStart)
            panTimer += Time.deltaTime;
        // While panTimeStart is false, panTimer stays at 0 and this test fails for any positive
        // panTime.
        if (!(panTimer < panTime))
        {
            StartCoroutine(StartPan());
            panTimer = 0;
            panTimeStart = false;
        }
    }

    public virtual IEnumerator StartPan()
    {
        // played keeps the door slam to a single play even when StartPan is launched more than
        // once.
        if (!played)
        {
            doorSlam.Play();
            played = true;
        }
        (cam.GetComponent(typeof(smoothCamera)) as smoothCamera).target = player.transform;
        (cam.GetComponent(typeof(smoothCamera)) as smoothCamera).dampTime = 2;
        yield return new WaitForSeconds(6);
        introPlaying = false;
        (cam.GetComponent(typeof(smoothCamera)) as smoothCamera).dampTime = 0.25f;
        yield return null;
        // Waiting one frame before disabling lets the final Update run with introPlaying false and
        // call EnableInput.
        this.enabled = false;
    }
}
