/*
 * Plays the tracks in order, wrapping to the first, and resumes across sessions from the
 * next-track index saved under the NextJukeboxTrack key.
 */
using UnityEngine;

public class JukeBox : MonoBehaviour
{
    public AudioSource myAudioSource;

    public AudioClip[] tracks;

    private float trackLength;

    private int nextTrack = -1;

    void Start()
    {
        nextTrack = BRIRIBEXPreferences.GetIntForKey(Literals.NextJukeboxTrack);
        StartNextClip();
    }

    private void StartNextClip()
    {
        // A saved index out of range restarts at 0: with 3 tracks, a saved 3 plays track 0 and
        // saves 1.
        if (nextTrack >= tracks.Length)
        {
            nextTrack = 0;
        }
        else if (nextTrack < 0)
        {
            nextTrack = 0;
        }

        myAudioSource.clip = tracks[nextTrack];
        trackLength = myAudioSource.clip.length;
        Invoke("StartNextClip", trackLength);
        myAudioSource.Play();
        
        nextTrack++;
        BRIRIBEXPreferences.SetIntForKey(nextTrack, Literals.NextJukeboxTrack);
        BRIRIBEXPreferences.Synchronize();
    }
}
