/*
 * Fires the FadeIn trigger on this object's Animator and keeps only the first instance;
 * CreateFadeIn relies on Start having fetched the Animator.
 */
using UnityEngine;

public class HUDFXManager : MonoBehaviour
{

    Animator anim;

    public static HUDFXManager Instance;

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void CreateFadeIn()
    {
        anim.SetTrigger("FadeIn");
    }
}
