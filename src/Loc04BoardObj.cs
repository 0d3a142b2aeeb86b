/*
 * Plays the board's Remove animation each time its own UI Button is clicked; Start wires the
 * listener and caches the Animator.
 */
using UnityEngine;

public class Loc04BoardObj : MonoBehaviour
{
    #region Variables
    Animator anim;
    #endregion

    #region Methods
    void Start()
    {
        anim = GetComponent<Animator>();
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
            Remove();
        });
    }

    void Remove()
    {
        anim.SetTrigger("Remove");
    }
    #endregion
}
