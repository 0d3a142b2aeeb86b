/*
 * Runs a ring-rotation puzzle in which sixteen icons each carry a slot number from 1 to 16 and a
 * color, and four rings each cover seven of those slots. A press parents the ring's icons to the
 * ring so its Rotate animation carries them along. After 0.2 s every icon goes back under
 * circlesGO, the ring's seven icons are renumbered by a fixed permutation, and siblings are
 * re-sorted by their new names. Check then lays the colors out in slot order and wins when that
 * string equals code. Icon names must stay equal to their numbers, because Find and int.Parse look
 * icons up by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loc04MG01 : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake; Loc04MG01Button reaches the puzzle through it.
    /// </summary>
    public static Loc04MG01 Instance;

    private Animator anim;

    /// <summary>
    /// Input gate shared by Press and WaitThenRenumber.
    /// </summary>
    private bool interactable = true;
    /// <summary>
    /// Winning color layout in slot order, compared with the joined icon colors; with one-letter
    /// colors, slots 1–7 must be Y, 8–10 R, 11–13 G and 14–16 B.
    /// </summary>
    public string code = "YYYYYYYRRRGGGBBB";
    /// <summary>
    /// Rebuilt by every Check and holds the last compared layout, with nothing added for a slot no
    /// icon claims.
    /// </summary>
    public string checkCode="";

    /// <summary>
    /// Index 0–3 must be Circle1–Circle4, because the ParentNumbersInCircleN methods use fixed
    /// indices while Press matches rings by object name.
    /// </summary>
    public List<GameObject> circles = new List<GameObject>();
    /// <summary>
    /// List order doesn't matter to Check, because each icon is placed by its number, not by its
    /// position here.
    /// </summary>
    public List<Loc04MG01Icon> icons = new List<Loc04MG01Icon>();


    public Button closeButton;
    public Button hintButton;
    /// <summary>
    /// Common parent of the icons between turns; the ChangeForCircleN methods look icons up among
    /// its direct children by name.
    /// </summary>
    public GameObject circlesGO;

    /// <summary>
    /// Keeps one live instance: a second copy destroys its own GameObject instead of replacing
    /// Instance.
    /// </summary>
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
        SoundManager.Instance.PlayAudioFile("loc04_mg01_click_on");
        SoundManager.Instance.ChangeBackgroundMusic("loc04_mg01_ambient");

        anim = GetComponent<Animator>();
        closeButton.onClick.AddListener(() => { DestroyMG(); });
        hintButton.onClick.AddListener(() => { ShowHint(); });
    }

    /// <summary>
    /// Handles a ring press from Loc04MG01Button. The ring's icons are parented first so the Rotate
    /// animation moves them, and renumbering is deferred to WaitThenRenumber. An unknown name
    /// parents and rotates nothing, but it still locks input for 0.2 s and still runs Check.
    /// </summary>
    public void Press(string circle)
    {
        // Presses are ignored until WaitThenRenumber re-enables input, so a second ring cannot rotate
        // while the first is still mid-animation.
        if (interactable)
        {
            interactable = false;
            ParentNumbers(circle);
            // Matches rings by GameObject name, so the name must equal the string that
            // ParentNumbers expects.
            for (int i = 0; i < circles.Count; i++)
            {
                if (circles[i].gameObject.name == circle)
                {
                    circles[i].GetComponent<Loc04MG01Circle>().Rotate();
                }
            }
            StartCoroutine(WaitThenRenumber(circle));
        }
    }

    /// <summary>
    /// Finishes a turn after a fixed 0.2 s, whatever the length of the ring animation.
    /// </summary>
    IEnumerator WaitThenRenumber(string circle)
    {
        yield return new WaitForSeconds(0.2f);
        interactable = true;
        // Icons must be back under circlesGO before ChangeNumbers, because its Find calls only see
        // circlesGO's direct children.
        Instance.UnparentAll();
        Instance.ChangeNumbers(circle);
        // This second pass re-sorts siblings by the new names set in ChangeNumbers.
        UnparentAll();
        // Check runs only here, so a solved layout is detected only at the end of a turn.
        Check();
    }

    /// <summary>
    /// Builds checkCode by placing each icon's color at index number−1 of 16 slots and joining
    /// them. Numbers outside 1–16 are ignored, a slot no icon claims stays empty, and if two icons
    /// share a number the later one in icons wins. Example: icons 1–7 colored Y, 8–10 R, 11–13 G
    /// and 14–16 B give YYYYYYYRRRGGGBBB and trigger Win.
    /// </summary>
    private void Check()
    {
        checkCode = "";
        List<string> slotColors = new List<string>();
        for (int i = 0; i < 16; i++)
        {
            slotColors.Add("");
        }

        for (int i = 0; i < icons.Count; i++)
        {
            if (icons[i].number == 1)
            {
                slotColors[0] = icons[i].color;
            }
            if (icons[i].number == 2)
            {
                slotColors[1] = icons[i].color;
            }
            if (icons[i].number == 3)
            {
                slotColors[2] = icons[i].color;
            }
            if (icons[i].number == 4)
            {
                slotColors[3] = icons[i].color;
            }
            if (icons[i].number == 5)
            {
                slotColors[4] = icons[i].color;
            }
            if (icons[i].number == 6)
            {
                slotColors[5] = icons[i].color;
            }
            if (icons[i].number == 7)
            {
                slotColors[6] = icons[i].color;
            }
            if (icons[i].number == 8)
            {
                slotColors[7] = icons[i].color;
            }
            if (icons[i].number == 9)
            {
                slotColors[8] = icons[i].color;
            }
            if (icons[i].number == 10)
            {
                slotColors[9] = icons[i].color;
            }
            if (icons[i].number == 11)
            {
                slotColors[10] = icons[i].color;
            }
            if (icons[i].number == 12)
            {
                slotColors[11] = icons[i].color;
            }
            if (icons[i].number == 13)
            {
                slotColors[12] = icons[i].color;
            }
            if (icons[i].number == 14)
            {
                slotColors[13] = icons[i].color;
            }
            if (icons[i].number == 15)
            {
                slotColors[14] = icons[i].color;
            }
            if (icons[i].number == 16)
            {
                slotColors[15] = icons[i].color;
            }
        }

        for (int i = 0; i < slotColors.Count; i++)
        {
            checkCode += slotColors[i];
        }

        if (code == checkCode)
        {
            Win();
        }
    }

    /// <summary>
    /// Maps a ring name to its slot set; names other than Circle1–Circle4 do nothing.
    /// </summary>
    public void ParentNumbers(string circle)
    {
        if (circle == "Circle1")
        {
            ParentNumbersInCircle1();
        }
        else if (circle == "Circle2")
        {
            ParentNumbersInCircle2();
        }
        else if (circle == "Circle3")
        {
            ParentNumbersInCircle3();
        }
        else if (circle == "Circle4")
        {
            ParentNumbersInCircle4();
        }
    }

    /// <summary>
    /// Each slot set here must equal the keys of the matching ChangeForCircleN permutation. Ring 1
    /// covers slots 1–7, and slot 7 is shared by all four rings.
    /// </summary>
    private void ParentNumbersInCircle1()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            if (icons[i].number == 1 || icons[i].number == 2 || icons[i].number == 3 || icons[i].number == 4 || icons[i].number == 5 || icons[i].number == 6 || icons[i].number == 7)
            {
                icons[i].transform.SetParent(circles[0].transform);
                icons[i].transform.SetSiblingIndex(0);
            }
        }
    }
    /// <summary>
    /// Slots 8–10 belong to ring 2 only, so only this ring can bring the R colors into place.
    /// </summary>
    private void ParentNumbersInCircle2()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            if (icons[i].number == 3 || icons[i].number == 4 || icons[i].number == 5 || icons[i].number == 7 || icons[i].number == 8 || icons[i].number == 9 || icons[i].number == 10)
            {
                icons[i].transform.SetParent(circles[1].transform);
                icons[i].transform.SetSiblingIndex(0);
            }
        }
    }
    /// <summary>
    /// Slots 11–13 belong to ring 3 only.
    /// </summary>
    private void ParentNumbersInCircle3()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            if (icons[i].number == 1 || icons[i].number == 5 || icons[i].number == 6 || icons[i].number == 7 || icons[i].number == 11 || icons[i].number == 12 || icons[i].number == 13)
            {
                icons[i].transform.SetParent(circles[2].transform);
                icons[i].transform.SetSiblingIndex(0);
            }
        }
    }

    /// <summary>
    /// Slots 14–16 belong to ring 4 only.
    /// </summary>
    private void ParentNumbersInCircle4()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            if (icons[i].number == 1 || icons[i].number == 2 || icons[i].number == 3 || icons[i].number == 7 || icons[i].number == 14 || icons[i].number == 15 || icons[i].number == 16)
            {
                icons[i].transform.SetParent(circles[3].transform);
                icons[i].transform.SetSiblingIndex(0);
            }
        }
    }

    /// <summary>
    /// Dispatches to the renumbering for the pressed ring; the icons must already be under
    /// circlesGO.
    /// </summary>
    public void ChangeNumbers(string circle)
    {
        Debug.Log(circle);
        if (circle == "Circle1")
        {
            Debug.Log(circle);

            ChangeForCircle1();
        }
        else if (circle == "Circle2")
        {
            Debug.Log(circle);
            ChangeForCircle2();
        }
        else if (circle == "Circle3")
        {
            Debug.Log(circle);

            ChangeForCircle3();
        }
        else if (circle == "Circle4")
        {
            Debug.Log(circle);

            ChangeForCircle4();
        }
    }

    /// <summary>
    /// Every Find runs before any rename, so the lookups see only old names; renaming one icon
    /// before finding the next could match an icon that has just taken that name. Ring 1 maps
    /// 1→2→3→4→5→6→1 and keeps 7, so for example the color at slot 6 moves to slot 1.
    /// </summary>
    private void ChangeForCircle1()
    {
        GameObject one = circlesGO.transform.Find("1").gameObject;
        GameObject two = circlesGO.transform.Find("2").gameObject;
        GameObject three = circlesGO.transform.Find("3").gameObject;
        GameObject four = circlesGO.transform.Find("4").gameObject;
        GameObject five = circlesGO.transform.Find("5").gameObject;
        GameObject six = circlesGO.transform.Find("6").gameObject;
        GameObject seven = circlesGO.transform.Find("7").gameObject;

        one.GetComponent<Loc04MG01Icon>().ChangeIconName(2);
        two.GetComponent<Loc04MG01Icon>().ChangeIconName(3);
        three.GetComponent<Loc04MG01Icon>().ChangeIconName(4);
        four.GetComponent<Loc04MG01Icon>().ChangeIconName(5);
        five.GetComponent<Loc04MG01Icon>().ChangeIconName(6);
        six.GetComponent<Loc04MG01Icon>().ChangeIconName(1);
        seven.GetComponent<Loc04MG01Icon>().ChangeIconName(7);
    }
    /// <summary>
    /// Ring 2 cycles 3→10→9→8→5→7→3 and keeps 4 fixed.
    /// </summary>
    private void ChangeForCircle2()
    {
        GameObject three = circlesGO.transform.Find("3").gameObject;
        GameObject four = circlesGO.transform.Find("4").gameObject;
        GameObject five = circlesGO.transform.Find("5").gameObject;

        GameObject seven = circlesGO.transform.Find("7").gameObject;
        GameObject eight = circlesGO.transform.Find("8").gameObject;
        GameObject nine = circlesGO.transform.Find("9").gameObject;
        GameObject ten = circlesGO.transform.Find("10").gameObject;

        three.GetComponent<Loc04MG01Icon>().ChangeIconName(10);
        four.GetComponent<Loc04MG01Icon>().ChangeIconName(4);
        five.GetComponent<Loc04MG01Icon>().ChangeIconName(7);
        seven.GetComponent<Loc04MG01Icon>().ChangeIconName(3);
        eight.GetComponent<Loc04MG01Icon>().ChangeIconName(5);
        nine.GetComponent<Loc04MG01Icon>().ChangeIconName(8);
        ten.GetComponent<Loc04MG01Icon>().ChangeIconName(9);
    }

    /// <summary>
    /// Ring 3 cycles 1→7→5→13→12→11→1 and keeps 6 fixed.
    /// </summary>
    private void ChangeForCircle3()
    {
        GameObject twelve = circlesGO.transform.Find("12").gameObject;
        GameObject thirteen = circlesGO.transform.Find("13").gameObject;
        GameObject one = circlesGO.transform.Find("1").gameObject;
        GameObject five = circlesGO.transform.Find("5").gameObject;
        GameObject six = circlesGO.transform.Find("6").gameObject;
        GameObject seven = circlesGO.transform.Find("7").gameObject;
        GameObject eleven = circlesGO.transform.Find("11").gameObject;


        twelve.GetComponent<Loc04MG01Icon>().ChangeIconName(11);
        thirteen.GetComponent<Loc04MG01Icon>().ChangeIconName(12);
        one.GetComponent<Loc04MG01Icon>().ChangeIconName(7);
        five.GetComponent<Loc04MG01Icon>().ChangeIconName(13);
        six.GetComponent<Loc04MG01Icon>().ChangeIconName(6);
        seven.GetComponent<Loc04MG01Icon>().ChangeIconName(5);
        eleven.GetComponent<Loc04MG01Icon>().ChangeIconName(1);

    }
    /// <summary>
    /// Ring 4 cycles 1→14→15→16→3→7→1 and keeps 2 fixed.
    /// </summary>
    private void ChangeForCircle4()
    {
        GameObject two = circlesGO.transform.Find("2").gameObject;
        GameObject one = circlesGO.transform.Find("1").gameObject;
        GameObject three = circlesGO.transform.Find("3").gameObject;
        GameObject seven = circlesGO.transform.Find("7").gameObject;

        GameObject fourteen = circlesGO.transform.Find("14").gameObject;
        GameObject fiveteen = circlesGO.transform.Find("15").gameObject;
        GameObject sixteen = circlesGO.transform.Find("16").gameObject;

        two.GetComponent<Loc04MG01Icon>().ChangeIconName(2);
        one.GetComponent<Loc04MG01Icon>().ChangeIconName(14);
        three.GetComponent<Loc04MG01Icon>().ChangeIconName(7);
        seven.GetComponent<Loc04MG01Icon>().ChangeIconName(1);
        fourteen.GetComponent<Loc04MG01Icon>().ChangeIconName(15);
        fiveteen.GetComponent<Loc04MG01Icon>().ChangeIconName(16);
        sixteen.GetComponent<Loc04MG01Icon>().ChangeIconName(3);

    }

    /// <summary>
    /// Returns every icon to circlesGO, then orders siblings by parsing each name. A name that
    /// isn't an integer makes int.Parse throw. All icons are reparented before any index is set, so
    /// every index is applied within the same parent.
    /// </summary>
    public void UnparentAll()
    {
        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].transform.SetParent(circlesGO.transform);
        }

        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].transform.SetSiblingIndex(int.Parse(icons[i].name));
        }
    }

    /// <summary>
    /// Counts a solve rather than a skip, opens the lighthouse, hides its pointer, passes 1 to
    /// SetMGDoneStatus, and closes the puzzle 0.5 s later through Wait.
    /// </summary>
    public void Win()
    {
        SkipMG.Instance.HideSkip(true);
        GameManager.Instance.UpdateMGDoneCount();
        SoundManager.Instance.PlayAudioFile("loc04_mg01_win");

        SkipMG.Instance.HideSkip(true);
        Loc04Lighthouse.Instance.Open();
        Loc04Lighthouse.Instance.ShowMGPointer(false);
        Loc04MGManager.Instance.SetMGDoneStatus(1);

        StartCoroutine(Wait());
    }

    /// <summary>
    /// Has the same outcome as Win, but is counted through UpdateMGSkipCount.
    /// </summary>
    public void Skip()
    {
        SkipMG.Instance.HideSkip(true);
        SoundManager.Instance.PlayAudioFile("loc04_mg01_win");
        GameManager.Instance.UpdateMGSkipCount();

        Loc04Lighthouse.Instance.Open();
        Loc04Lighthouse.Instance.ShowMGPointer(false);
        Loc04MGManager.Instance.SetMGDoneStatus(1);

        StartCoroutine(Wait());
    }

    /// <summary>
    /// Keeps the puzzle on screen for 0.5 s before DestroyMG.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        DestroyMG();
    }

    public void ShowHint()
    {
        anim.SetTrigger("ShowHint");
    }

    /// <summary>
    /// Removal goes through Loc04MGManager, which both the close button and Wait use.
    /// </summary>
    public void DestroyMG()
    {
        Loc04MGManager.Instance.DestroyActiveMG();
    }
}
