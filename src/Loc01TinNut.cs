/*
 * One nut on the tin, paired with a slot whose name is its save key. At load, a saved key removes
 * both the nut and the slot. DestroyNut saves the key, removes the slot, plays a particle and the
 * Rotate animation, and destroys the nut two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loc01TinNut : MonoBehaviour
{
    public GameObject slot;

    void Start()
    {
        if (ProfileManager.Instance.HasKey(slot.name))
        {
            Destroy(gameObject);
            Destroy(slot);
        }
    }

    public void DestroyNut()
    {
        SoundManager.Instance.PlayAudioFile("loc01_wrench_to_tincan");
        ProfileManager.Instance.SaveString(slot.name, "Destroyed");
        Destroy(slot);
        GameObject newParticle = Instantiate(Resources.Load("FX/Loc01MachineKeyWorking")) as GameObject;
        newParticle.transform.SetParent(transform, true);
        newParticle.transform.localPosition = new Vector3(0, 0, 0);

        // The dragged item is hidden during the two-second animation, and its colour is restored
        // only if an item is still being dragged when the wait ends.
        if (DragHandler.itemBeingDragged != null)
            DragHandler.itemBeingDragged.GetComponent<Image>().color = Color.clear;

        GetComponent<Animator>().SetTrigger("Rotate");
        StartCoroutine(WaitThenDestroy());
    }

    IEnumerator WaitThenDestroy()
    {
        yield return new WaitForSeconds(2);
        if (DragHandler.itemBeingDragged != null)
            DragHandler.itemBeingDragged.GetComponent<Image>().color = Color.white;

        Destroy(gameObject);
    }
}
