/*
 * Sets up hover scaling for a UI element. Awake adds a BoxCollider2D and an Animator, loads the
 * "Animator/ButtonEffects" controller, and sizes the collider to the element's rect. The mouse
 * enter and exit callbacks then toggle "Scaling".
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour
{
    private BoxCollider2D boxCollider;
    private Animator anim;

    void Awake()
    {

        gameObject.AddComponent<BoxCollider2D>();
        gameObject.AddComponent<Animator>();

        //Animator
        anim = GetComponent<Animator>();
        anim.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animator/ButtonEffects");

        //BoxCollider
        boxCollider = GetComponent<BoxCollider2D>();
        // The size is read once in Awake, so the collider does not follow later changes to the
        // rect.
        boxCollider.size = new Vector2(GetComponent<RectTransform>().rect.width, GetComponent<RectTransform>().rect.height);
    }

    /// <summary>
    /// OnMouseEnter and OnMouseExit only fire because of the collider added in Awake.
    /// </summary>
    private void OnMouseEnter()
    {
        anim.SetBool("Scaling", true);
    }

    private void OnMouseExit()
    {
        anim.SetBool("Scaling", false);
    }
}
