/*
 * Fades the music AudioSource toward GameManager.music_vol during play, and toward silence while
 * the game is paused or a level is changing. The source is paused once it is nearly silent. The
 * slider shows the shared GameManager.music_vol and, through SetVolume, writes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioPaused : MonoBehaviour {

    // AudioSources
    
    public AudioSource musicSource;

    // Volumes
    
    public float musicVolume = 1f;

    // Fade Settings
    private float currentVolume;
    public float fadeSpeed = 5f;

    public Slider volumeSlider;

    // Use this for initialization
    void Start () {
        currentVolume = musicVolume;
        volumeSlider.value = GameManager.music_vol;
    }
	
	// Update is called once per frame
	void Update () {
        // Check the game state and adjust the volume accordingly
        if (!GameManager.paused && !musicSource.isPlaying) {
            musicSource.Play();
           
        }

        if (!GameManager.paused && !GameManager.isLevelChanging)
        {
            
            // A Lerp by deltaTime*fadeSpeed closes a fixed share of the gap each frame: with a
            // 0.02 s frame and speed 5, 10% of what remains.
            currentVolume = Mathf.Lerp(currentVolume, GameManager.music_vol, Time.deltaTime * fadeSpeed);
        }
        else if (GameManager.paused)
        {
           
            currentVolume = Mathf.Lerp(currentVolume, 0f, Time.deltaTime * fadeSpeed);
            // The Lerp only creeps toward zero, so a 0.05 threshold decides when to pause.
            if (currentVolume <= 0.05f)
            {
                musicSource.Pause();
               
            }
        }

        if (GameManager.isLevelChanging)
        {
            // A level change fades out even when the game is not paused, because the first branch
            // above excludes it.
            currentVolume = Mathf.Lerp(currentVolume, 0f, Time.deltaTime * fadeSpeed);
            if (currentVolume <= 0.05f)
            {
                musicSource.Pause();
            }
        }

        // Apply the calculated volumes
        musicSource.volume = currentVolume;
    }

    /// <summary>
    /// Only stores the slider value; Update then fades the music toward it.
    /// </summary>
    public void SetVolume()
    {
        GameManager.music_vol = volumeSlider.value;
    }
}
