/*
 * Counts down adTime seconds each frame, then asks AdsController for a video ad and restarts the
 * countdown.
 */
using UnityEngine;

public class Ader : MonoBehaviour {
    void Start() {
        timer = adTime;
    }

    void Update() {
        if (timer <= 0) {
            if (anotherMode) {
                // counter starts at 0, so in anotherMode attempts 0, 4, 8 and so on use the
                // rewarded-zone call and the rest use the skippable one.
                if (counter % 4 == 0) {
                    AdsController.Instance().TryToShowVideoBanner();
                } else {
                    AdsController.Instance().TryToShowVideoBannerSkipable();
                }
                counter++;
            } else {
                AdsController.Instance().TryToShowVideoBannerSkipable();
            }

            timer = adTime;
        } else {
            timer -= Time.deltaTime;
        }
    }

    private float timer;
    public bool anotherMode = false;
    private int counter = 0;
    public float adTime = 30;
}
