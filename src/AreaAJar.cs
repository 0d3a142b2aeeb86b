/*
 * Singleton that, once the profile records mg01Done, turns this object's Image white and adds an
 * AreaChanger at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaAJar : MonoBehaviour
{
    public static AreaAJar Instance;

    void Awake()
    {
        // The first instance is kept; any later duplicate destroys its whole GameObject.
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
        if (ProfileManager.Instance.loc01States.mg01Done)
        {
            ChangeColor();
            AddAreaChanger();
        }
    }

    public void ChangeColor()
    {
        GetComponent<Image>().color = Color.white;
    }

    public void AddAreaChanger()
    {
        gameObject.AddComponent<AreaChanger>();
    }
}
