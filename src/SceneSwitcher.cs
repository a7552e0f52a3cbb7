/*
 * Loads the scene one or two places after the active scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    public void playGame(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }
    public void playlvl2(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+2);
    }
}
