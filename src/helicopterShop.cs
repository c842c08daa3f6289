/*
 * Runs a helicopter shop screen where coins and purchases are stored in PlayerPrefs, one
 * helicopter is selected, and a rewarded ad can grant coins. Start moves the tick marker onto the
 * saved selection and hides the buy button of every item whose key holds 2. The ForBuy methods
 * spend coins and write that marker, and the ForInvisible methods accept a selection only after
 * the matching item has been bought. A finished ad shows coinswithanimation, and Update then
 * counts timer down and pays 30 coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class helicopterShop : MonoBehaviour
{
    /// <summary>
    /// Counts down only while coinswithanimation is active and is reset to 3 after each payout, so
    /// its first starting value comes from the inspector.
    /// </summary>
    public float timer;
    public GameObject faderL;
    public GameObject rewardBtn;
    /// <summary>
    /// buy1 to buy5 are purchase buttons, and invisible1 to invisible6 are selection slots whose
    /// positions the tick is moved to.
    /// </summary>
    public GameObject fader, buy1, buy2, buy3, buy4, buy5, insufficentfund,invisible1,invisible2,invisible3,invisible4,invisible5,invisible6,tick;
    public Text coinstexxt;
    public GameObject coinswithanimation;
    
    // Start is called before the first frame update
    void Start()
    {
        fader.SetActive(true);



        // The "heli" values do not follow slot order: slots 1 to 6 map to 0, 5, 1, 4, 2 and 3. The
        // ForInvisible methods use the same mapping. GetInt returns 0 for a missing key, so a
        // fresh install ticks invisible1.
        if (PlayerPrefs.GetInt("heli") == 0)
        {
            tick.transform.position = invisible1.transform.position;
        }
        if (PlayerPrefs.GetInt("heli") == 5)
        {
            tick.transform.position = invisible2.transform.position;
        }
        if (PlayerPrefs.GetInt("heli") == 1)
        {
            tick.transform.position = invisible3.transform.position;
        }
        if (PlayerPrefs.GetInt("heli") == 4)
        {
            tick.transform.position = invisible4.transform.position;
        }
        if (PlayerPrefs.GetInt("heli") == 2)
        {
            tick.transform.position = invisible5.transform.position;
        }

        if (PlayerPrefs.GetInt("heli") == 3)
        {
            tick.transform.position = invisible6.transform.position;
        }


        //for turning off the buy btns after purchase
        if (PlayerPrefs.GetInt("buy1") == 2)
        {
            buy1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy2") == 2)
        {
            buy2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy3") == 2)
        {
            buy3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy4") == 2)
        {
            buy4.SetActive(false);

        }
        if (PlayerPrefs.GetInt("buy5") == 2)
        {
            buy5.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // The timer only runs while the reward animation is visible.
        if (coinswithanimation.activeSelf)
        {
            timer -= Time.deltaTime;
        }

        // For example, with timer at 3 and 60 frames per second, the payout comes after about 180
        // frames. Hiding the animation then stops further countdown until the next finished ad.
        if (timer<0)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 30);
            timer = 3;
            coinswithanimation.SetActive(false);
        }
    }
    // buy btn click
    public void ForBuy1()
    {
         // Prices are 100, 300, 700, 1000 and 5000 for buy1 to buy5. The check uses >=, so 100
         // coins buys the first item and leaves 0.
         if (PlayerPrefs.GetInt("coins") >= 100)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
            // 2 is the owned marker that Start and ForInvisible2 check.
            PlayerPrefs.SetInt("buy1", 2);
            coinstexxt.text = PlayerPrefs.GetInt("coins").ToString();
            buy1.SetActive(false);
        }
        else
        {
          // The message stays up until cross hides it.
          insufficentfund.SetActive(true);

          

        }
    }
    public void ForBuy2()
    {

        if (PlayerPrefs.GetInt("coins") >= 300)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 300);
            coinstexxt.text = PlayerPrefs.GetInt("coins").ToString();
            PlayerPrefs.SetInt("buy2", 2);
            buy2.SetActive(false);
        }
        else
        {
            insufficentfund.SetActive(true);



        }
    }
    public void ForBuy3()
    {
        if (PlayerPrefs.GetInt("coins") >= 700)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 700);
            PlayerPrefs.SetInt("buy3", 2);
            coinstexxt.text = PlayerPrefs.GetInt("coins").ToString();
            buy3.SetActive(false);
        }
        else
        {


            insufficentfund.SetActive(true);
        }
    }
    public void ForBuy4()
    {

        if (PlayerPrefs.GetInt("coins") >= 1000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 1000);
            PlayerPrefs.SetInt("buy4", 2);
            coinstexxt.text = PlayerPrefs.GetInt("coins").ToString();
            buy4.SetActive(false);
        }
        else
        {
            insufficentfund.SetActive(true);
        }
    }
    public void ForBuy5()
    {

        if (PlayerPrefs.GetInt("coins") >= 5000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 5000);
            PlayerPrefs.SetInt("buy5", 2);
            buy5.SetActive(false);
            coinstexxt.text = PlayerPrefs.GetInt("coins").ToString();
        }
        else
        {


            insufficentfund.SetActive(true);
        }
    }
    
    
    /////invisible btns for selecting a helicopter
    public void ForInvisible1()
    {
        
            
        // The first slot needs no purchase, so selecting it is unconditional.
        tick.transform.position = invisible1.transform.position;
            PlayerPrefs.SetInt("heli", 0);

        
        
    }

    public void ForInvisible2()
    {
      
        // Selection needs both the saved ownership and a hidden button. ForBuy hides the button
        // right after saving the marker, so within a session the two agree.
        if (PlayerPrefs.GetInt("buy1") == 2 && buy1.activeSelf==false)
        {
           
            tick.transform.position = invisible2.transform.position;
            PlayerPrefs.SetInt("heli", 5);
        }
        
    }

    public void ForInvisible3()
    {
   
        if (PlayerPrefs.GetInt("buy2") == 2 && buy2.activeSelf == false)
        {
            
            tick.transform.position = invisible3.transform.position; 
            PlayerPrefs.SetInt("heli", 1);
        }
        
    }

    public void ForInvisible4()
    {
      
        if (PlayerPrefs.GetInt("buy3") == 2 && buy3.activeSelf == false)
        {
            
            tick.transform.position = invisible4.transform.position;
            PlayerPrefs.SetInt("heli", 4);
        }
        
    }

    public void ForInvisible5()
    {
        
        if (PlayerPrefs.GetInt("buy4") == 2 && buy4.activeSelf == false)
        {
          
            tick.transform.position = invisible5.transform.position;
            PlayerPrefs.SetInt("heli", 2);
        }
        
    }

    public void ForInvisible6()
    {
        if (PlayerPrefs.GetInt("buy5") == 2 && buy5.activeSelf == false)
        {
            tick.transform.position = invisible6.transform.position;
            PlayerPrefs.SetInt("heli", 3);
        }
            
        
    }
    public void cross() //cross on error message
    {
        insufficentfund.SetActive(false);
    }
    //play btn

    public void levelplay()
    {
        faderL.SetActive(true);
        // An unset level reads as 0 and becomes 1, so the first play loads scene "1".
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
        }
        // The scene is looked up by the level number as a string, so scenes must be named by
        // number.
        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("level").ToString());
    }

    public void adshowing()
    {
        // AdCallbackHandler receives the ad's outcome once it closes.
        ShowOptions showOptions = new ShowOptions() { resultCallback = AdCallbackHandler };
                if(Advertisement.IsReady("rewardedVideo"))
        {
            // Hiding the animation pauses the countdown while the ad plays. The timer keeps its
            // remaining value and resumes only if the ad finishes.
            coinswithanimation.SetActive(false);
            Advertisement.Show("rewardedVideo",showOptions);

        }
    }
    void AdCallbackHandler(ShowResult result)
        {
         // Only a finished ad leads to coins; Skipped and Failed change nothing.
         switch(result)
         {
              case ShowResult.Finished:
                    coinswithanimation.SetActive(true);
                   
                   


                      break;
          case ShowResult.Skipped:
                    break;
              case ShowResult.Failed:
                    break;


        }
            }

}
