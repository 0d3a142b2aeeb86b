using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skip timer of the open mini-game. While a mini-game is open fillTime grows; when it reaches
/// the game's waitTime the skip button shows, and pressing it runs that game's Skip(), which hides
/// the button for good through HideSkip.
/// </summary>
public class SkipMG : MonoBehaviour
{
    public static SkipMG Instance;

    public Button skipButton;

    /// <summary>
    /// Seconds the open mini-game has been waiting; the fillMG cheat sets it to 59.
    /// </summary>
    public float fillTime;

    /// <summary>
    /// Wait of the mini-games that have no waitTime of their own.
    /// </summary>
    public float waitTime = 60f;

    private MonoBehaviour doneMG;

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
        skipButton.onClick.AddListener(Skip);
        skipButton.gameObject.SetActive(false);
    }

    void Update()
    {
        MonoBehaviour activeMG = GetActiveMG();

        // With no mini-game open, or the open one done, the timer stays at zero and the button hidden.
        if (activeMG == null || activeMG == doneMG)
        {
            fillTime = 0;
            skipButton.gameObject.SetActive(false);
            return;
        }

        if (fillTime < GetWaitTime(activeMG))
        {
            fillTime += Time.deltaTime;

            if (fillTime >= GetWaitTime(activeMG))
            {
                Debug.Log("SKIP MG: skip is available");
                skipButton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the button. With true (a won or skipped game, and L1MG2Manager until its mirror
    /// opens) the timer stays stopped until another mini-game opens; with false (the Loc01 mirror,
    /// and the wins of Loc02MG01 and Loc07MG01/02, which close before that) it starts again from
    /// zero and the skip shows after a whole wait.
    /// </summary>
    public void HideSkip(bool value)
    {
        doneMG = value ? GetActiveMG() : null;
        fillTime = 0;
        skipButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs the open mini-game's Skip(). L1MG5Manager is left out: its Skip() is private.
    /// </summary>
    public void Skip()
    {
        MonoBehaviour activeMG = GetActiveMG();
        Debug.Log("SKIP MG: " + activeMG);

        switch (activeMG)
        {
            case L1MG1Manager mg: mg.Skip(); break;
            case L1MG2Manager mg: mg.Skip(); break;
            case L1MG3Manager mg: mg.Skip(); break;
            case L1MG4Manager mg: mg.Skip(); break;
            case Loc02MG01 mg: mg.Skip(); break;
            case Loc02MG02 mg: mg.Skip(); break;
            case Loc02MG03 mg: mg.Skip(); break;
            case Loc02MG04 mg: mg.Skip(); break;
            case Loc02MG05 mg: mg.Skip(); break;
            case Loc03MG01 mg: mg.Skip(); break;
            case Loc03MG02 mg: mg.Skip(); break;
            case Loc03MG03 mg: mg.Skip(); break;
            case Loc03MG04 mg: mg.Skip(); break;
            case Loc03MG05 mg: mg.Skip(); break;
            case Loc04MG01 mg: mg.Skip(); break;
            case Loc04MG02 mg: mg.Skip(); break;
            case Loc04MG03 mg: mg.Skip(); break;
            case Loc04MG04 mg: mg.Skip(); break;
            case Loc04MG06 mg: mg.Skip(); break;
            case Loc05MG01 mg: mg.Skip(); break;
            case Loc05MG02 mg: mg.Skip(); break;
            case Loc05MG03 mg: mg.Skip(); break;
            case Loc05MG04 mg: mg.Skip(); break;
            case Loc05MG05 mg: mg.Skip(); break;
            case Loc06MG01 mg: mg.Skip(); break;
            case Loc06MG02 mg: mg.Skip(); break;
            case Loc06MG03 mg: mg.Skip(); break;
            case Loc06MG04 mg: mg.Skip(); break;
            case Loc06MG05 mg: mg.Skip(); break;
            case Loc07MG01 mg: mg.Skip(); break;
            case Loc07MG02 mg: mg.Skip(); break;
            case Loc07MG03 mg: mg.Skip(); break;
            case Loc07MG04 mg: mg.Skip(); break;
        }
    }

    /// <summary>
    /// The open mini-game is the one whose script is in the scene; only one is open at a time.
    /// Returns null when none is.
    /// </summary>
    private MonoBehaviour GetActiveMG()
    {
        MonoBehaviour[] games =
        {
            FindObjectOfType<L1MG1Manager>(), FindObjectOfType<L1MG2Manager>(), FindObjectOfType<L1MG3Manager>(), FindObjectOfType<L1MG4Manager>(),
            FindObjectOfType<Loc02MG01>(), FindObjectOfType<Loc02MG02>(), FindObjectOfType<Loc02MG03>(), FindObjectOfType<Loc02MG04>(), FindObjectOfType<Loc02MG05>(),
            FindObjectOfType<Loc03MG01>(), FindObjectOfType<Loc03MG02>(), FindObjectOfType<Loc03MG03>(), FindObjectOfType<Loc03MG04>(), FindObjectOfType<Loc03MG05>(),
            FindObjectOfType<Loc04MG01>(), FindObjectOfType<Loc04MG02>(), FindObjectOfType<Loc04MG03>(), FindObjectOfType<Loc04MG04>(), FindObjectOfType<Loc04MG06>(),
            FindObjectOfType<Loc05MG01>(), FindObjectOfType<Loc05MG02>(), FindObjectOfType<Loc05MG03>(), FindObjectOfType<Loc05MG04>(), FindObjectOfType<Loc05MG05>(),
            FindObjectOfType<Loc06MG01>(), FindObjectOfType<Loc06MG02>(), FindObjectOfType<Loc06MG03>(), FindObjectOfType<Loc06MG04>(), FindObjectOfType<Loc06MG05>(),
            FindObjectOfType<Loc07MG01>(), FindObjectOfType<Loc07MG02>(), FindObjectOfType<Loc07MG03>(), FindObjectOfType<Loc07MG04>()
        };

        for (int i = 0; i < games.Length; i++)
        {
            if (games[i] != null)
            {
                return games[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The Loc01 games 1 to 4 carry their own waitTime.
    /// </summary>
    private float GetWaitTime(MonoBehaviour activeMG)
    {
        switch (activeMG)
        {
            case L1MG1Manager mg: return mg.waitTime;
            case L1MG2Manager mg: return mg.waitTime;
            case L1MG3Manager mg: return mg.waitTime;
            case L1MG4Manager mg: return mg.waitTime;
            default: return waitTime;
        }
    }
}
