/*
 * A serializable inspector entry for one named clip. AudioManager copies its volume, pitch and
 * loop into the AudioSource it stores in source.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;

    [Range(0.1f, 3f)]
    public float pitch;

    public bool loop;

    [HideInInspector]
    public AudioSource source;
}
