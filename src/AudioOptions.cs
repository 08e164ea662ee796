/*
 * Keeps music and overall sound on or off across sessions using two PreviewLabs PlayerPrefs flags,
 * where true means off. Start applies the saved flags, and each toggle flips its flag, applies it
 * and flushes.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class AudioOptions : MonoBehaviour {

	void Start () {
        onSoundStart();
        onMusicStart();
	}	

    public void stopMusic()
    {
		audio.Pause();
    }

    public void playMusic()
    {
		audio.Play();
    }

    public void toggleMusic() {

        // A false flag means music is playing now, so the toggle pauses it and stores true.
        bool musicOff = PlayerPrefs.GetBool("Music");

        if (musicOff == false)
        {
            stopMusic();
            PlayerPrefs.SetBool("Music", true);
        }
        else 
        {
            playMusic();
            PlayerPrefs.SetBool("Music", false);
        }

        // Flush writes the new flag out so the choice lasts past a restart.
        PlayerPrefs.Flush();
    }

    public void onMusicStart() 
    {
        bool musicOff = PlayerPrefs.GetBool("Music");

        if (musicOff == true)
        {
            stopMusic();
        }
        else
        {
            playMusic();
        }

    }

    public void toggleSound()
    {
        bool soundOff = PlayerPrefs.GetBool("Sound");

        if (soundOff == false) {
            // Volume 0 on the listener silences every audio source, not only this object's.
            AudioListener.volume = 0;
            PlayerPrefs.SetBool("Sound", true);
        } else {
            AudioListener.volume = 1;
            PlayerPrefs.SetBool("Sound", false);
        }

        PlayerPrefs.Flush();
    }

    public void onSoundStart()
    {
        bool soundOff = PlayerPrefs.GetBool("Sound");

        if (soundOff == true){
            AudioListener.volume = 0;
        } else {
            AudioListener.volume = 1;
        }

    }
}
