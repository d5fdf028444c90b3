/*
 * Shows quest completion notices one at a time on a fading widget. AddQuestComplete queues a def
 * and starts the processing loop only when no notice is showing. The loop runs FadeInCR once per
 * queued def; FadeInCR dequeues, sets the text and sound, raises the alpha, then waits for
 * FadeOutCR. The showingCompletion flag goes true in FadeInCR and false at the end of FadeOutCR,
 * and OnEnable uses it to finish a fade that was interrupted by disabling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CmpQuestCompletion : MonoBehaviour {
    float counter = 0f;

    UIWidget widgeAchievement;
    UILabel labelDesc;
    Queue<CrusadeDef> toDisplay = new Queue<CrusadeDef>();

    CrusadeDef curDefShowing;

    bool showingCompletion = false;

    /// <summary>
    /// The counter rises by deltaTime × 1.5 until it reaches 3, so a notice stays up for about 3 /
    /// 1.5 = 2 seconds. Fading out from 1 then takes about 0.67 seconds.
    /// </summary>
    float displayTime = 3f;
    float fadeSpeed = 1.5f;

    // Use this for initialization
    void Awake() {
        widgeAchievement = GetComponent<UIWidget>();
        labelDesc = transform.Find("labelDesc").GetComponent<UILabel>();
        widgeAchievement.alpha = 0;
    }

    void OnEnable() {
        if(showingCompletion == true) {
            Game.StartCR(FadeOutCR());
        }
    }

    internal void SetContents(CrusadeDef def) {
        counter = 0f;
        labelDesc.text = def.name;
        Game.SoundM.Play2DSound(E.SoundList.UIAchievementComplete);
    }
    /// <summary>
    /// Defs queued while a notice is showing are picked up by this same loop, because
    /// AddQuestComplete does not start a second loop.
    /// </summary>
    internal IEnumerator ProcessQuestCompletionsCR() {
      while(toDisplay.Count != 0) {
        yield return Game.StartCR(FadeInCR());
      }
    }
    public void AddQuestComplete(CrusadeDef def) {
        toDisplay.Enqueue(def);
        if(!showingCompletion)
            Game.StartCR(ProcessQuestCompletionsCR());
    }
    internal IEnumerator FadeInCR() {
        showingCompletion = true;
        curDefShowing = toDisplay.Dequeue();
        SetContents(curDefShowing);
        while(counter < displayTime) {
            counter += Game.Clock.deltaTime * fadeSpeed;
            widgeAchievement.alpha = counter;
            yield return null;
        }
        yield return Game.StartCR(FadeOutCR());
    }
    internal IEnumerator FadeOutCR() {
        // The fade-in leaves the counter at 3 or above, so it is reset to 1 here to start the fade
        // out from full alpha right away.
        counter = 1f;
   
        while(widgeAchievement.alpha != 0f) {
            counter -= Game.Clock.deltaTime * fadeSpeed;
            // The clamp makes alpha land exactly on 0, which is the only value that ends the loop.
            if(counter <= 0) {
                counter = 0;
            }
            widgeAchievement.alpha = counter;
            yield return null;
        }
        widgeAchievement.alpha = 0;
        showingCompletion = false;
        curDefShowing = null;
    }
}
