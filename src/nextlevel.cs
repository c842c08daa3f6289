/*
 * Button handlers that start async loads of fixed scenes. One of them also shows a fader, and
 * Start turns on a second fader if it is assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nextlevel : MonoBehaviour {
    public GameObject fader;
    public GameObject fader1;
    // Use this for initialization
    void Start() {
        if (fader1) {
            fader1.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update() {


    }
    public void plays() {

        // The load starts first and the fader is shown after it, in the same frame.
        SceneManager.LoadSceneAsync("111");
        fader.SetActive(true);
    }
    public void playsb() {
        SceneManager.LoadSceneAsync("222");
    }

}
