/*
 * Main menu berry button. A click spawns a star particle at the berry, hides the berry, and
 * reports the take to MainMenuBerries.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBerrie : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate{ TakeBerrie();});
    }

    public void TakeBerrie()
    {
        CreateStarFx();
        // The berry must be inactive before CheckBerries runs, because ShowBerries only picks
        // inactive berries, so this one can appear again.
        gameObject.SetActive(false);
        MainMenuBerries.Instance.CheckBerries();
    }

    private void CreateStarFx()
    {
        GameObject FX = Instantiate(Resources.Load("FX/AfterTakeParticle (Main Menu)")) as GameObject;
        // The effect is created with no parent, so setting localPosition from the berry's world
        // position places it at the berry.
        FX.transform.localPosition = transform.position;
    }
}
