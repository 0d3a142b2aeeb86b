/*
 * Acts as one memory card: a click is accepted only while the card is not chosen. The click plays
 * a sound, sets the animator's Hide flag and reports the card to Loc06MG03. Hide clears both flags
 * after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG03Card : MonoBehaviour
{
    bool chosen;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate { ChooseCard(); });
    }

    public void ChooseCard()
    {
        // chosen stays true until Hide resets it, so a matched card stays locked out.
        if (!chosen)
        {
            chosen = true;

            SoundManager.Instance.PlayAudioFile("loc06_mg03_click");

            GetComponent<Animator>().SetBool("Hide", true);

            Loc06MG03.Instance.ChooseCard(gameObject);
        }
        
    }

    public void Hide()
    {
        StartCoroutine(WaitHideCards());
    }

    IEnumerator WaitHideCards()
    {
        // The 0.3-second delay keeps the mismatched card in its Hide state briefly before it
        // becomes clickable again.
        yield return new WaitForSeconds(0.3f);

        chosen = false;
        GetComponent<Animator>().SetBool("Hide", false);
    }
}
