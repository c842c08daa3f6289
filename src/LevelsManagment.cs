/*
 * Drives the level map: Start reads the saved clear count, opens that many level buttons, totals
 * the saved stars and uses those two numbers to open or keep two region locks. The region buttons
 * show one of three region panels by index, and the CROSS methods play closing animations before
 * Delay1 hides all three panels a second later. clickkk saves the chosen level number under
 * "level", the same key the helicopter picker reads, and loads the scene that has that number as
 * its name.
 */
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelsManagment : MonoBehaviour
{
    public GameObject[] lockimgs;
    public TextMeshProUGUI starss;
    public TextMeshProUGUI coins;
    public GameObject continousmusic;
    public Button[] levels;

    public Animator forreversingantartica;
    public Animator forreversinafrica;
    public Animator forreversamaerica;
    public Animator forreversingantarticaImage;
    public Animator forreversinafricaImage;
    public Animator forreversamaericaImage;
    public Animation reverse1;
    public Button lock1;
    public GameObject lockimage1;
    public GameObject lockimage2;
    public Button lock2;
    public GameObject fader;
    public GameObject faderL;
    public GameObject[] regions;
    public GameObject star1;
    public GameObject[] images;
    public GameObject blink;
    public GameObject blink1;
    public GameObject loading;
    public GameObject star2;
    public GameObject star3;
    public int j;
    public AudioSource UISOUND;
    public GameObject uisoundgameobject;
    public void Delay1()
    {
        regions[0].SetActive(false);
        regions[1].SetActive(false);
        regions[2].SetActive(false);
    }
    public int stars;
    public int tmp;
    public int noOfClear;
    public GameObject blak;
    public int clear;
    public int lastclear;

    public string levelname;
    void Start()
    {
        PlayerPrefs.SetInt("reward", 1);
        fader.SetActive(true);
        UISOUND = uisoundgameobject.GetComponent<AudioSource>();
        noOfClear = PlayerPrefs.GetInt("clear");
        UnlockingLevel();
        if (PlayerPrefs.GetInt("sound") == 2)
        {
            UISOUND.volume = 0;
        }
        if (PlayerPrefs.GetInt("sound") == 3)
        {
            UISOUND.volume = 1;
        }

        // Adds up the keys star0 to star24; a key that was never saved counts as 0, because GetInt
        // returns 0 by default.
        for (int i = 0; i < 25; i++)
        {

            stars = stars+ PlayerPrefs.GetInt("star" + (i));
        }
        starss.text = stars.ToString();
        // The first lock opens once 9 or more levels are cleared.
        if (noOfClear > 8)
        {
            lock1.interactable = true;
            lockimage1.SetActive(false);

        }
        else { lock1.interactable = false; }

        // The second lock needs at least 20 cleared levels and 45 stars; lock1 is enabled here as
        // well, but lockimage1 is hidden only by the check above.
        if (noOfClear > 19 && stars >= 45)
        { lock1.interactable = true;
            lockimage2.SetActive(false);
            lock2.interactable = true;
        }

        else
        {
            Debug.Log("else>19");
            lock2.interactable = false;
        }

    }
    void Update()
    {
        // Reads coins from PlayerPrefs each frame, so coins spent or earned in other scenes show
        // up here.
        coins.text = PlayerPrefs.GetInt("coins").ToString();
    }
    public void Africa()
    {
        // Shows region 0 and hides every other region; northmaeriA and ANTARTICA do the same for
        // indices 1 and 2.
        for (int i = 0; i < regions.Length; i++)
        {
            if (i == 0)
            {
                regions[i].SetActive(true);
            }
            else
            {
                regions[i].SetActive(false);
            }



        }
    }
    public void northmaeriA()
    {
        for (int i = 0; i < regions.Length; i++)
        {
            if (i == 1)
            {
                regions[i].SetActive(true);
            }
            else
            {
                regions[i].SetActive(false);
            }



        }
    }

    public void CROSS()
    {
        // Each pass repeats the same animation call and hides region 0 again.
        for (int i = 0; i < regions.Length; i++)
        {

            forreversamaerica.Play("reverseamerica");
            regions[0].SetActive(false);
        }


    }
    public void CROSSamerica()
    {

        forreversamaerica.Play("reverseamerica");
        forreversamaericaImage.Play("blur5reverse");
        // The one-second delay lets the reverse animations play before Delay1 hides the region
        // panels; Delay1 expects regions to hold at least three entries.
        Invoke("Delay1", 1f);
    }

    public void CROSSafrica()
    {

        forreversinafrica.Play("reverseafrica");
        forreversinafricaImage.Play("blur5reverse");
        Invoke("Delay1", 1f);
    }

    public void CROSSantartica()
    {

        forreversingantartica.Play("reverseantar");
        forreversingantarticaImage.Play("blur5reverse");
        Invoke("Delay1", 1f);
    }
   public void ANTARTICA()
    {
        for (int i = 0; i < regions.Length; i++)
        {
            if (i == 2)
            {
                regions[i].SetActive(true);
            }
            else
            {
                regions[i].SetActive(false);
            }

        }

    }
    public void Shop()
    {
        SceneManager.LoadSceneAsync("Horizontal");
        faderL.SetActive(true);
    }

    public void UnlockingLevel()
    {
        // For each i from 1 up to noOfClear minus 1, level i opens and lock image i minus 1 is
        // hidden: a count of 4 opens levels 1 to 3 and hides lock images 0 to 2, while a count of
        // 0 or 1 opens nothing.
        for (int i = 1; i < noOfClear; i++)
        {
            tmp = i;
            tmp--;
            j = tmp;
            lockimgs[j].SetActive(false);
            levels[i].interactable = true;
        }

    }
    public void NextGo()
    {
    }

    public void clickkk()
    {
        UISOUND.Play();
        loading.SetActive(true);
        // The clicked button's name must be a whole number, because int.Parse throws a
        // FormatException otherwise; that number is also the name of the scene loaded next.
        PlayerPrefs.SetInt("level", int.Parse(EventSystem.current.currentSelectedGameObject.name));

        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("level").ToString());

    }
    public void back()
    {
        UISOUND.Play();
        faderL.SetActive(true);
        SceneManager.LoadSceneAsync("MainMenu");
    }

    public void Endless()
    {
        UISOUND.Play();
        SceneManager.LoadSceneAsync("endless");

    }
}
