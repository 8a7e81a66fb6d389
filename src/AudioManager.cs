/*
 * Keeps one persistent audio object across scenes and gives each configured Sound its own
 * AudioSource, which Play later finds by name. Start plays one fixed named sound.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class AudioManager : MonoBehaviour
{
   public static AudioManager instance;
   public Sound[] sounds;

   void Awake() {
       // The first instance keeps itself, and any later copy is destroyed before setup, so
       // AudioSources are created only once.
       if (instance == null) {
           instance = this;
       } else {
        Destroy(gameObject);
       return;
       }
        
    DontDestroyOnLoad(gameObject);
      instance = this;

      // Volume, pitch and loop are copied once here, so later edits to a Sound do not reach its
      // source.
      foreach(Sound s in sounds) {
          s.source = gameObject.AddComponent<AudioSource>();
          s.source.clip = s.clip;

          s.source.volume = s.volume;
          s.source.pitch = s.pitch;
          s.source.loop = s.loop;
      }
   }

    public void Play (string name) {
        // Array.Find returns null when no name matches.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }
   // Start is called before the first frame update
   void Start()
   {
        Play("Preso2Cristallo");
   }

   // Update is called once per frame
   void Update()
   {
      
   }
}
