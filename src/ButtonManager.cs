/*
 * Plays the button sound from the AudioScript on the object tagged MainCamera, then loads the
 * scene with the given build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    GameObject audioObject;
    public GameObject blackCanvas;
    

    public void LoadLevel (int numLvl)
    {
        audioObject = GameObject.FindWithTag("MainCamera");
        audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio();
        SceneManager.LoadScene(numLvl);
        blackCanvas.SetActive(true);
    }
}
