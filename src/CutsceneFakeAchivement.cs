/*
 * Singleton that fires a trigger on its own Animator: "Show" when LocalizationManager reports the
 * short language code "ru", otherwise "ShowEng". Any extra instance destroys its GameObject.
 */
using UnityEngine;

public class CutsceneFakeAchivement : MonoBehaviour
{
    public static CutsceneFakeAchivement Instance;
    private Animator anim;

    void Awake()
    {
        if(Instance == null)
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

    public void ShowAchievement()
    {
        if (LocalizationManager.Instance.GetLanguageShort() == "ru")
        {
            anim.SetTrigger("Show");
            return;
        }
        anim.SetTrigger("ShowEng");
    }
}
