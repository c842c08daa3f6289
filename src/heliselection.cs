/*
 * Runs a helicopter shop screen. Owned helicopters, the chosen helicopter, the coin balance and
 * the current level are all kept in PlayerPrefs, so the screen reads its state back on every
 * Start. The purchase methods charge coins and record ownership. select and forplane1 choose the
 * active helicopter, Update keeps the tick marker over it, and levelplay leaves the screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class heliselection : MonoBehaviour {
    public GameObject insufficentfund;
    public GameObject[] btninvisible;
    public GameObject tick;
    public GameObject[] buy;
    public GameObject faderL;
    int a;

    void Start() {
        // Writes the coin default of 500 back so that the key exists before the purchase methods
        // read it without a default.
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins", 500));




        // A stored value of 3 means already bought. Only buttons 1 to 5 are checked, so buy[0]
        // always stays visible.
        if (PlayerPrefs.GetInt("buy1") == 3) {
            buy[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy2") == 3) {
            buy[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy3") == 3) {
            buy[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy4") == 3) {
            buy[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("buy5") == 3) {
            buy[5].SetActive(false);
        }
    }
    public void adshowing()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackHandler;
        // The rewarded video is shown only when it is ready. Otherwise the call does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }


        else
        {

        }

    }
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                break;

        }

    }
        void Update() {
        // The chosen helicopter index picks the button to mark. If "heli" was never set it
        // defaults to 0.
        tick.transform.position = btninvisible[PlayerPrefs.GetInt("heli")].transform.position;
    }

    public void heli1() {
        // The check is strictly greater than. With exactly 100 coins the purchase is refused and
        // the insufficient-funds panel opens instead.
        if (PlayerPrefs.GetInt("coins") > 100) {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 100);
            // A gadi value of 2 marks the helicopter as owned, and select checks for it.
            PlayerPrefs.SetInt("gadi1", 2);
            // The clicked button's name must parse as an integer. The same name indexes buy and
            // builds the "buy" key that Start reads later.
            buy[int.Parse(EventSystem.current.currentSelectedGameObject.name)].SetActive(false);
            PlayerPrefs.SetInt("buy" + EventSystem.current.currentSelectedGameObject.name, 3);
        }
        else {
            insufficentfund.SetActive(true);
        }
    }
    public void heli2() {
        if (PlayerPrefs.GetInt("coins") > 200) {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 200);
            PlayerPrefs.SetInt("gadi2", 2);
            PlayerPrefs.SetInt("buy" + EventSystem.current.currentSelectedGameObject.name, 3);
            buy[int.Parse(EventSystem.current.currentSelectedGameObject.name)].SetActive(false);
        }
        else {
            insufficentfund.SetActive(true);
        }
    }
    public void heli3() {
        if (PlayerPrefs.GetInt("coins") > 300) {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 300);
            PlayerPrefs.SetInt("gadi3", 2);
            PlayerPrefs.SetInt("buy" + EventSystem.current.currentSelectedGameObject.name, 3);
            buy[int.Parse(EventSystem.current.currentSelectedGameObject.name)].SetActive(false);
        }
        else {

            insufficentfund.SetActive(true);
        }
    }
    public void heli4() {
        if (PlayerPrefs.GetInt("coins") > 400) {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 400);
            PlayerPrefs.SetInt("gadi4", 2);
            buy[int.Parse(EventSystem.current.currentSelectedGameObject.name)].SetActive(false);
            PlayerPrefs.SetInt("buy" + EventSystem.current.currentSelectedGameObject.name, 3);


        }
        else {
            insufficentfund.SetActive(true);
        }
    }
    public void heli5() {
        if (PlayerPrefs.GetInt("coins") > 500) {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 500);
            PlayerPrefs.SetInt("gadi5", 2);
            buy[int.Parse(EventSystem.current.currentSelectedGameObject.name)].SetActive(false);
            PlayerPrefs.SetInt("buy" + EventSystem.current.currentSelectedGameObject.name, 3);
        }
        else {

            insufficentfund.SetActive(true);
        }
    }

    public void select() {
        // The clicked button's name links it to its gadi ownership key. Selection only happens
        // when the value is 2, and the index is stored in "heli".
        if (PlayerPrefs.GetInt("gadi" + EventSystem.current.currentSelectedGameObject.name) == 2) {
            PlayerPrefs.SetInt("heli", int.Parse(EventSystem.current.currentSelectedGameObject.name));
        }
        else {
            PlayerPrefs.SetInt("gadi" + EventSystem.current.currentSelectedGameObject.name, 0);
        }
    }
    public void forplane1() {
        // Selects helicopter 0 without any ownership check.
        PlayerPrefs.SetInt("heli", 0);

    }
    public void cross() {
        insufficentfund.SetActive(false);
    }

    public void levelplay() {
        faderL.SetActive(true);
        // Scene names are level numbers as strings. If "level" was never set, the scene named "0"
        // loads.
        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("level").ToString());
    }


}
