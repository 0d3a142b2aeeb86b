/*
 * Runs the hint button: after 30 seconds without a hint a circle appears on it, and a press either
 * starts the tutorial hint or opens the minigame hint panel. CreateHint picks the player's next
 * target, asking the journal first and the inventory second, then brings that target into view and
 * drops a pointer and a smoke effect on it. Work that depends on the scene is routed by scene name
 * to the matching Loc01 to Loc07 camera and hidden-panel singletons. Pointers stay listed in
 * createdHints until DestroyCreatedHints removes them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintManager : MonoBehaviour
{
    public static HintManager Instance;

    public Button hintButton;
    public GameObject hintArrow;
    public GameObject hintTutorialYButton;
    /// <summary>
    /// Only pointer objects are added here, not their smoke effects; DestroyCreatedHints empties
    /// the list.
    /// </summary>
    public List<GameObject> createdHints = new List<GameObject>();

    public AreaManager AreaA, AreaB, AreaC, AreaD;
    
    public string currentArea;

    public GameObject circle;

    /// <summary>
    /// Seconds since the last hint or reset; the value grows only while the hint button is
    /// interactable.
    /// </summary>
    public float helpTime;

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

    // Use this for initialization
    void Start()
    {
        // The button becomes usable only once the Loc01 tutorial is finished, so ProfileManager
        // must already hold its states when this Start runs.
        if (ProfileManager.Instance.loc01States.tutorial == true) // если туториал пройден
        {
            ActivateHintButton(true); // то кнопка подсказки активна
        }
        else
        {
            ActivateHintButton(false); // иначе не активна
        }

        hintButton.onClick.AddListener(() =>
        {
            PressHint();
        });
    }

    //Скрываем кружок на кнопке хинта
    void Update()
    {
        // While the button is usable, the circle stays hidden for 30 seconds after the last reset:
        // at helpTime 29.9 it is hidden, and at 30.0 it shows. A disabled button always hides the
        // circle and freezes the timer.
        if (hintButton.interactable == true)
        {
            helpTime += Time.deltaTime;
            if (helpTime < 30)
            {
                ShowCircle(false);
            }
            else
            {
                ShowCircle(true);
            }
        }
        else
        {
            ShowCircle(false);
        }
    }

    public void ActivateHintButton(bool status)
    {
        hintButton.interactable = status;
    }

    public void PressHint()
    {
        SoundManager.Instance.PlayAudioFile("help_sound");
        // The timer restarts on every press. Both branches below then disable the button, which
        // also hides the circle.
        UpdateHelpTime();

        if (ProfileManager.Instance.loc01States.tutorial == false)
        {
            CreateTutorialHint();
        }
        else
            CreateHintMG();
    }

    public void CreateHintArrow(bool value)
    {
        hintArrow.SetActive(value);
    }

    public void CreateHintTutorialYButton(bool value)
    {
        hintTutorialYButton.SetActive(value);
    }

    /// <summary>
    /// Used while the Loc01 tutorial is unfinished: it disables the button and hands the hint over
    /// to Loc01Tutorial.TargetNail.
    /// </summary>
    void CreateTutorialHint()
    {
        SoundManager.Instance.PlayAudioFile("hint_explode");
        ActivateHintButton(false);
        Loc01Tutorial.Instance.TargetNail();
    }

    void CreateHintMG()
    {
        ActivateHintButton(false);
        HUD.Instance.ShowHintMg(true);
    }

    public void ShowCircle (bool value) {
        circle.SetActive(value);
    }

    public void UpdateHelpTime ()
    {
        helpTime = 0;
    }

    /// <summary>
    /// Both lookups run before either result is checked. A quest object wins over a collectable,
    /// and when neither is found only the failure sound plays.
    /// </summary>
    public void CreateHint()
    {
        try
        {
            helpTime = 0;
            // Clearing drops only the references. Pointers created earlier stay in the scene
            // unless DestroyCreatedHints has already removed them.
            createdHints.Clear();
            GameObject questObject = LocContentManager.Instance.GetQuestObject(Journal.Instance.GetHintTarget());
            GameObject collectable = LocContentManager.Instance.GetCollectable(Inventory.Instance.GetHintTarget());

            if (questObject != null)
            {
                Debug.Log("target: " + questObject.name);
                Debug.Log("area: " + questObject.GetComponent<QuestGiver>().area);
                CreatePointer(questObject, "Quest");
            }
            else
            {
                if (collectable != null)
                {
                    Debug.Log("target: " + collectable.name);
                    Debug.Log("area: " + collectable.GetComponent<CollectableItem>().area);
                    CreatePointer(collectable, "");
                }
                else
                {
                    SoundManager.Instance.PlayAudioFile("hint_fail");
                }
            }
        }
        catch (System.NullReferenceException e)
        {
            // A NullReferenceException from the lookups or from pointer creation, such as a
            // collectable whose transform has no parent, ends the hint here with only an error
            // log.
            Debug.LogError("Null " + e.Message);
        }
    }

    /// <summary>
    /// Hides any open hidden-object panel first, then brings the target into view. Quest objects,
    /// and collectables outside a Sublocation, get a camera move and a pointer under the Canvas. A
    /// collectable inside a Sublocation opens that sublocation panel and gets a pointer under the
    /// same parent, so the pointer follows that panel.
    /// </summary>
    void CreatePointer(GameObject targetGO, string type)
    {
        SoundManager.Instance.PlayAudioFile("hint_explode");
        Transform tempParent = targetGO.transform.parent;

        Debug.Log("1");

        HideHiddenPanel();

        if (type == "Quest")
        {
            GoToArea(targetGO.GetComponent<QuestGiver>().area);
            tempParent = GameObject.FindGameObjectWithTag("Canvas").transform;
            CreatePointerObject(targetGO.transform.position, tempParent);
        }
        else
        {
            Debug.Log("1");
            if (tempParent.GetComponent<Sublocation>() == null)
            {
                Debug.Log("1");
                GoToArea(targetGO.GetComponent<CollectableItem>().area);
                tempParent = GameObject.FindGameObjectWithTag("Canvas").transform;
                CreatePointerObject(targetGO.transform.position, tempParent);
            }
            else
            {
                ShowSublock(targetGO.GetComponent<CollectableItem>().area);
                CreatePointerObject(targetGO.transform.position, tempParent);
            }
        }
    }

    void HideHiddenPanel()
    {
        // A scene name other than Loc01 to Loc07 matches no branch, so nothing is hidden; GoToArea
        // and ShowSublock below follow the same rule.
        if (ProfileManager.Instance.GetScene() == "Loc01")
        {
            Loc01HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc02")
        {
            Loc02HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc03")
        {
            Loc03HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc04")
        {
            Loc04HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc05")
        {
            Loc05HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc06")
        {
            Loc06HiddenPanelsManager.Instance.HideTargetPanel();
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc07")
        {
            Loc07HiddenPanelsManager.Instance.HideTargetPanel();
        }
    }

    void GoToArea(string area)
    {
        if (ProfileManager.Instance.GetScene() == "Loc01")
        {
            Loc01SmoothCamera2D.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc02")
        {
            Loc02SmoothCamera2D.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc03")
        {
            Loc03Camera.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc04")
        {
            Loc04Camera.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc05")
        {
            Loc05Camera.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc06")
        {
            Loc06Camera.Instance.GoToArea(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc07")
        {
            Loc07Camera.Instance.GoToArea(area);
        }
    }

    void ShowSublock(string area)
    {
        Debug.Log("Show sublock: " + area);
        if (ProfileManager.Instance.GetScene() == "Loc01")
        {
            Loc01HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc02")
        {
            Loc02HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc03")
        {
            Loc03HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc04")
        {
            Loc04HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc05")
        {
            Loc05HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc06")
        {
            Loc06HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
        else
        if (ProfileManager.Instance.GetScene() == "Loc07")
        {
            Loc07HiddenPanelsManager.Instance.ShowSublocByName(area);
        }
    }

    /// <summary>
    /// Both objects are first attached under the Canvas, then placed at the target's world position
    /// and moved to the given parent. SetParent keeps the world position by default, so they stay
    /// on the target.
    /// </summary>
    void CreatePointerObject(Vector3 pos, Transform parent)
    {
        GameObject pointer = Instantiate(Resources.Load("Prefabs/HintPointer")) as GameObject; //вылазит увелич
        pointer.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);

        GameObject explosionFX = Instantiate(Resources.Load("FX/SmokeExplode")) as GameObject; //ФХ взрыв смокой
        explosionFX.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, true);

        // Only the pointer is recorded; the smoke effect is not tracked here.
        createdHints.Add(pointer);

        pointer.transform.position = pos;
        pointer.transform.SetParent(parent);

        explosionFX.transform.position = pos;
        explosionFX.transform.SetParent(parent);
    }

    public void DestroyCreatedHints()
    {
        // Destroy removes objects at the end of the frame, so the list can be cleared right after
        // the loop.
        for (int i = 0; i < createdHints.Count; i++)
        {
            Destroy(createdHints[i]);
        }

        createdHints.Clear();
    }
}
