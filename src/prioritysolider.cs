/*
 * Drains each assigned bar image on every frame while its root object is active, and flags a death
 * when a bar empties.
 */
using UnityEngine;
using UnityEngine.UI;
public class prioritysolider : MonoBehaviour {
    public Image[] forman;
    private int barCount;
    public float feul;
    public static bool mandied;
    // Use this for initialization
    void Start() {
        barCount = forman.Length;
    }

    // Update is called once per frame
    void Update() {
        for (int i = 0; i < barCount; i++) {

            if (forman[i] && forman[i].gameObject.transform.root.gameObject.activeSelf == true) {
                // Unity clamps fillAmount to 0..1, so a bar can reach exactly 0. With deltaTime
                // 0.02 and feul 0, a bar drains by 0.0002 per frame.
                forman[i].fillAmount = forman[i].fillAmount - (Time.deltaTime * 0.01f + feul);
                if (forman[i].fillAmount == 0) {
                    // Both the static flags are set, so other scripts can react to the emptied
                    // bar.
                    move.gameover = true;
                    mandied = true;

                }

            }

        }
    }
}
