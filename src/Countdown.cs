/*
 * Shows as a percentage how far the main camera's music clip has played, advancing two progress
 * values every 0.1 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

    private float timer;

    private float intTimer;

    void OnEnable()
    {
        timer = 0f;
        intTimer = 0f;

        InvokeRepeating("UpdateBar", 0.00f, 0.1f);

        float timeAudio = GameObject.Find("Main Camera").GetComponent<AudioSource>().clip.length;

        PlayerPrefs.SetFloat("MusicDuration", timeAudio);

        int timeAudioInt = (int)GameObject.Find("Main Camera").GetComponent<AudioSource>().clip.length;

        PlayerPrefs.SetInt("MusicDurationInt", timeAudioInt);


    }

    void Update()
    {
        int interpolated = Convert.ToInt32(Mathf.InverseLerp(0.0f, 1.0f, intTimer) * 100);
        GetComponent<Text>().text = interpolated + "%";

        PlayerPrefs.SetInt("PercentageInt",interpolated);

        // timer uses the exact clip length, and the Spectrum is switched off once it passes 95%.
        if (timer > 0.95f)
        {
            FindObjectOfType<Spectrum>().enabled = false;
        }
    }

    void UpdateBar()
    {
        timer += 0.1f / PlayerPrefs.GetFloat("MusicDuration");
        // intTimer uses the truncated length, so a 125.6 second clip reaches 100% at 125 seconds.
        intTimer += 0.1f / PlayerPrefs.GetInt("MusicDurationInt");
    }


}
