/*
 * A slot that accepts a mouse drop of the part whose name equals its own, hiding that part through
 * Loc05MG01 and playing its Show animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Loc05MG01Slot : MonoBehaviour, IDropHandler
{
    private Animator anim;
    private string nameOfSlot;

    void Start()
    {
        anim = GetComponent<Animator>();
        nameOfSlot = this.gameObject.name;
    }
    #region IDropHandler implementation
    public void OnDrop(PointerEventData eventData)
    {
        // Reads the static part set in the part's OnBeginDrag; the part clears it only in
        // OnEndDrag.
        string nameOfDragedPart = Loc05MG01Part.part.name;
        Debug.Log("OnDrop: " + nameOfDragedPart);
        if (nameOfSlot == nameOfDragedPart)
        {
            Loc05MG01.Instance.DestroyPart(nameOfDragedPart);
            anim.SetTrigger("Show");
        }
    }
    #endregion
}
