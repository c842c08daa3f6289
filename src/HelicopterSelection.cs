/*
 * Runs a helicopter picker: Start copies each prefab in characters under the "chracter" object and
 * keeps only the copy at index visible, and Next and Previous step through the copies, wrapping at
 * either end. Coins come from PlayerPrefs, unlock() spends index times 100 of them, and a finished
 * rewarded ad adds more. Whether the current pick can be used depends on NextB being active, which
 * open, the saved "gadi" flags and unlock() decide; Update shows the Unlock button whenever NextB
 * is hidden. NextRace stores the pick under "heli" and loads the scene named by the saved level
 * number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelicopterSelection : MonoBehaviour
{
    public GameObject[] characters;   
    public GameObject rewardcoinanimation;
    bool intboolloading;
    public static bool rewardbool;
    public GameObject rewardbutton;
    public GameObject LoadingPanel;
    public GameObject NextB;
    public GameObject Unlock;
    public Vector3 pos;
    public List<GameObject> characterList;
    public int index;
    public int coins;
    public Text coinss;
    public Text msgcoins;
    public GameObject coinmsg;
    /// <summary>
    /// Holds the indices unlocked during this scene only; it starts empty on each Start, so unlocks
    /// from earlier visits are found through the "gadi" keys instead.
    /// </summary>
    public ArrayList open;
    public AudioSource UISOUND;
    public GameObject uisoundgameobject;

    public GameObject musicconti;
    private void Start()
    {
        // A stored value of 1 turns musicconti on once and is then changed to 2, so the next visit
        // leaves it off.
        if (PlayerPrefs.GetInt("musiccont") == 1)
        {
            musicconti.SetActive(true);
            PlayerPrefs.SetInt("musiccont", 2);
        }
        else
        {
            musicconti.SetActive(false);
        }
        if (PlayerPrefs.GetInt("musiccont") == 1)
        {
            musicconti.SetActive(true);
        }
        UISOUND = uisoundgameobject.GetComponent<AudioSource>();
        LoadingPanel.SetActive(false);
        coins = PlayerPrefs.GetInt("coins");
        open = new ArrayList();
        // Runs before the copies exist; when index is 0 the price is 0, so the first helicopter
        // goes into open and NextB shows without spending coins.
        unlock();
        Debug.Log("level" + PlayerPrefs.GetInt("level"));
        Debug.Log("Mode" + PlayerPrefs.GetInt("mode"));
        foreach (GameObject go in characters)
        {
            GameObject newgo = Instantiate(go);
            newgo.name = go.name;
            newgo.transform.SetParent(GameObject.Find("chracter").transform);
            characterList.Add(newgo);
            newgo.SetActive(false);
            // Each copy is moved to pos, so whichever one is shown stands at the display spot.
            characterList[index].SetActive(true);
            newgo.transform.position = pos;
            // Sound setting 2 mutes the UI clip and 3 restores full volume; any other value keeps
            // the current volume.
            if (PlayerPrefs.GetInt("sound") == 2)
            {
                UISOUND.volume = 0;
            }
            if (PlayerPrefs.GetInt("sound") == 3)
            {
                UISOUND.volume = 1;
            }
        }


    }





    public void shop()
    {
        SceneManager.LoadScene("Verticall");    
    }


 

    public void adshowing()
    {

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        if (Advertisement.IsReady("rewardedVideo"))
        {

            // The animation is hidden before the ad, so it only shows again when the callback
            // reports a finished ad.
            rewardcoinanimation.SetActive(false);
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log("not ready");
        }

    }
    /// <summary>
    /// A finished ad adds 100 to coins and saves them, as unlock() does, so the reward stays when
    /// the player leaves the scene.
    /// </summary>
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                rewardcoinanimation.SetActive(true);

  
                coins = coins + 100;
                PlayerPrefs.SetInt("coins", coins);
                Debug.Log("Ad Finished. Rewarding player...");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }







    public void unlock()
    {
        UISOUND.Play();
        // The price rises by 100 per position: at index 3 with 250 coins the check fails, and the
        // message shows 300 minus 250, so 50 more coins.
        if (coins >= index * 100)
        {
            open.Add(index);
            NextB.SetActive(true);
            coins = coins - index * 100;
            PlayerPrefs.SetInt("coins", coins);
            coinss.text = PlayerPrefs.GetInt("coins").ToString();
            // A stored value of 2 marks this index as bought, and UnclockCarCheck reads it on
            // later visits.
            PlayerPrefs.SetInt("gadi" + index, 2);
        }
        else
        {
                Debug.Log("you need " + ((index  * 100) - coins));
                msgcoins.text = ("you need   <size=60> " + ((index  * 100) - coins)) + "</size> more coins";
                msgcoins.enabled = true;
                NextB.SetActive(false);
            // Hides the shortage message after one second through msgforcoin.
            Invoke("msgforcoin", 1f);
        }

    }
    public void UnclockCarCheck()
    {
        // Checks only indices 0 to 5; it only ever turns NextB on, so the caller must hide it
        // first, as Next and Previous do.
        for (int i = 0; i < 6; i++)
        {
            if (PlayerPrefs.GetInt("gadi"+i)==2 && index==i)
            {
                NextB.SetActive(true);
                Debug.Log("already unlocked having index" + i);
            }

        }
        
    }
    public void Next()
    {
        UISOUND.Play();
        characterList[index].SetActive(false);
        // Wraps around: with four copies, index 3 moves to 0.
        if (index == characterList.Count - 1)
        {
            index = 0;

        }
        else
        {
            index++;
        }
        characterList[index].SetActive(true);
        if (open.Contains(index))
        {
            Debug.Log("button enable");
            NextB.SetActive(true);
        }

        else
        {
            NextB.SetActive(false);
            UnclockCarCheck();
            Debug.Log("button disenable");
        }
    }

    public void Previous()
    {
        UISOUND.Play();
        characterList[index].SetActive(false);
        // Wraps backwards: with four copies, index 0 moves to 3.
        if (index == 0)
        {
            index = characterList.Count - 1;

        }
        else
        {
            index--;
        }

        characterList[index].SetActive(true);


        if (open.Contains(index))
        {
            Debug.Log("button enable");
            NextB.SetActive(true);
        }

        else
        {
            NextB.SetActive(false);
            UnclockCarCheck();
            Debug.Log("button disenable");
        }
    }
    private void Update()
    {
        coinss.text = coins.ToString();
        if (Advertisement.IsReady("rewardedVideo"))
        {
            rewardbutton.SetActive(true);
        }
        else
        {
            rewardbutton.SetActive(false);
        }
        // Keeps Unlock as the opposite of NextB, so only one of the two buttons shows at a time.
        if (NextB.activeSelf)
        {
            Unlock.SetActive(false);

        }
        else
        {
            Unlock.SetActive(true);
        }
    }

    public void SoundCheck()
    {
        // Pauses all audio for setting 2 and resumes it for 3; any other value leaves the pause
        // state as it is.
        if (PlayerPrefs.GetInt("sound") == 2)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("sound") == 3)
        {
            AudioListener.pause = false;
        }
    }
    public void back()
    {
        UISOUND.Play();
        SceneManager.LoadScene("LevelSelection");
    }
    public void NextRace()
    {
        UISOUND.Play();
        PlayerPrefs.SetInt("heli", index);
        LoadingAndNext();

    }
    public void msgforcoin()
    {
        msgcoins.enabled = false;
    }
    public void LoadingAndNext()
    {
        LoadingPanel.SetActive(true);
        // The scene name is the level number as text, so level 5 loads the scene named "5".
        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("level").ToString());
    }
}
