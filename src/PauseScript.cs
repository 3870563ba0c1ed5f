/*
 * Plays a short intro over each level and handles the pause, restart and menu buttons. The topic
 * bar is shown in Awake. Update counts a three-second timer down, hides the info object and fades
 * the black image out during the last second, then hides the bar. Pausing sets Time.timeScale to
 * zero, which also freezes that timer and the fade because both use Time.deltaTime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    private bool paused;
    public GameObject pauseBar;//Панель с кнопками паузы
    private GameObject audioObject; //Object with audio sources

    //Панель с топиком
    public GameObject music;
    public GameObject topicBar;
    private float topicTimer = 3.0f;
    private float speedTrans = 1.0f;
    public Image imageBlack;
    public GameObject info;


    private void Awake()
    {
        audioObject = GameObject.FindWithTag("MainCamera"); //Find object covering main camera
        topicBar.SetActive(true);
    }

    void Start()
    {
        // Time.timeScale keeps its value across scene loads, so without this reset a level
        // reloaded while paused would stay frozen.
        Time.timeScale = 1.0f;
    }

    private void Update()
    {
        Color color01 = imageBlack.color;
        topicTimer -= Time.deltaTime;
        if (topicTimer <= 1.0f)
        {
            info.SetActive(false);
            // With speedTrans at 1, an opaque image loses one unit of alpha per second and reaches
            // 0 at about the moment the timer reaches 0.
            color01.a -= speedTrans * Time.deltaTime;
            color01.a = Mathf.Clamp(color01.a, 0f, 1f); //clamp защита от выхода за диапазон 
            imageBlack.color = color01; //Применяем color01 обратно в imageBlack

        }
        if (topicTimer <= 0.0f)
        {
            topicBar.SetActive(false);

        }
    }
    public void PauseButton() //Кнопка паузы
    {
        audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio();

        if (paused == false)
        {
            Time.timeScale = 0.0f;
            paused = true;
            pauseBar.SetActive(true);
            music.SetActive(false);
        }
        else
        {
            Time.timeScale = 1.0f;
            paused = false;
            pauseBar.SetActive(false);
            music.SetActive(true);
        }

    }

    public void RestartButton() //Кнопка рестарта 
    {
        audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio();
        Application.LoadLevel(Application.loadedLevel); //рестарт текущего уровня
    }

    public void MenuButton() //Кнопка выхода в меню
    {
        audioObject.gameObject.GetComponent<AudioScript>().ButtonAudio();
        SceneManager.LoadScene(0); //переход в главном меню
    }
}
