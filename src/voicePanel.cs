/*
 * Volume settings panel. Its two sliders start from audioManager's music volume (true) and effect
 * volume (false), and each slider change writes its value back with the same flag. Close destroys
 * the panel at once, with no shrink tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class voicePanel : MonoBehaviour {
    private Transform close_btn1;
    private Transform root;

   

    private Transform slider_mainVoice;
    private Transform effect_voice;
   

    void Awake() {

        root = this.transform.Find("root");
        // No ease is set, so DOTween's default ease applies.
        root.DOScale(new Vector3(1, 1, 1), 0.4f);
        close_btn1 = this.transform.Find("root/close");

        slider_mainVoice = this.transform.Find("root/mainVoice");
        effect_voice = this.transform.Find("root/effectVoice");


        slider_mainVoice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(true);
        effect_voice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(false);

        EventInterface.AddOnEvent(close_btn1.gameObject, this.gameObject, "onClick", "onClick");

        // Both sliders share one handler, which tells them apart by the sending object.
        EventInterface.AddOnEvent(slider_mainVoice.gameObject, this.gameObject, "onSliderChang", "onSliderChang");
        EventInterface.AddOnEvent(effect_voice.gameObject, this.gameObject, "onSliderChang", "onSliderChang");




    }


    public void onClick(GameObject go) {
        Transform tr = go.transform;

        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");


        if (tr == close_btn1) {
            Destroy(gameObject);
        }
    }

    public void onSliderChang(GameObject go) {
        Transform tr = go.transform;

        // true selects the main volume, false the effect volume, matching the reads in Awake.
        if (tr == slider_mainVoice) {
            float value = slider_mainVoice.gameObject.GetComponent<Slider>().value;
            audioManager.GetInstance().SetVolume(value, true);
        } else if (tr == effect_voice) {
            float value = effect_voice.gameObject.GetComponent<Slider>().value;
            audioManager.GetInstance().SetVolume(value, false);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
