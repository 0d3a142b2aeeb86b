/*
 * Removes itself when the profile's tutorial flag is set; otherwise HideComics fires the
 * Animator's Hide trigger, and DestroyTutorialComics removes it.
 */
using UnityEngine;

public class TutorialComics : MonoBehaviour {

    private Animator anim;

    private void Awake () {
        if (ProfileManager.Instance.loc01States.tutorial) {
            Destroy (gameObject);
        }
        anim = GetComponent<Animator> ();
    }

    public void HideComics () {
        anim.SetTrigger ("Hide");
    }

    public void DestroyTutorialComics () {
        Destroy (gameObject);
    }
}
