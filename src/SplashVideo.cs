/*
 * Plays the full-screen splash movie of the first set flag, if any, then loads the scene at build
 * index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour
{
    public bool vitalSplash, pelderixSplash, titanSplash, whiplashSplash, bribeVelSplash;
    // Start is called before the first frame update
    void Start()
    {
        // The flags are checked in declaration order, so only the earliest true flag's movie
        // plays.
        if (vitalSplash)
        {
            // CancelOnInput stops playback when the screen is touched.
            Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(pelderixSplash)
        {
            Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(titanSplash)
        {
            Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(whiplashSplash)
        {
            Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        else if(bribeVelSplash)
        {
            Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }
        // This runs even when no flag is set, loading scene 1 straight away.
        SceneManager.LoadScene(1);
    }
}
