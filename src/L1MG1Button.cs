using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One wire tile on the switchboard. Its rotation in the scene is taken as the solved angle, then
/// scrambled.
/// </summary>
public class L1MG1Button : MonoBehaviour
{
    public L1MG1Manager gm01Manager;

    private Button button;
    private bool aligned = false;
    private float rightRotation;

    public string buttonType;

    public Sprite imageRed;
    public Sprite imageGreen;

    public Image image;

    void Start()
    {
        image = GetComponent<Image>();
        button = GetComponent<Button>();

        // The scene rotation is captured before the scramble below, so this angle is the target.
        rightRotation = gameObject.transform.rotation.eulerAngles.z;

        if (buttonType == "buttonType1")
        {
            imageGreen = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire1_green");
            imageRed = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire1_red");
            image.overrideSprite = imageRed;
            transform.Rotate(0, 0, -90);
        }
        else
        {
            imageGreen = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire2_green");
            imageRed = Resources.Load<Sprite>("MiniGames/Objects/Loc01/MG01/wire2_red");
            image.overrideSprite = imageRed;

            // Random.Range(1, 3) yields 1 or 2, giving an offset of -90 or -180 degrees.
            transform.Rotate(0, 0, -90 * Random.Range(1, 3));
        }
        button.onClick.AddListener(() => RotateObject());
    }

    /// <summary>
    /// Polling each physics step lets a tile that is already aligned connect later, once its
    /// predecessor becomes active.
    /// </summary>
    void FixedUpdate()
    {
        CheckPosition();
    }
    void CheckPosition()
    {
        if (rightRotation == gameObject.transform.rotation.eulerAngles.z)
        {
            // A tile turns green only when the tile numbered one below it is connected. The object
            // name is its number.
            if (gm01Manager.CheckState(int.Parse(gameObject.name)))
            {
                gm01Manager.SetState(int.Parse(gameObject.name), true);
                image.overrideSprite = imageGreen;
                gm01Manager.IncrementCount();
                gameObject.GetComponent<Button>().interactable = false;
                // Disabling this component stops further polling at once (the removal waits for the
                // frame's end, and FixedUpdate may run again before it), so the count is incremented
                // at most once per tile.
                enabled = false;
                Destroy(gameObject.GetComponent<L1MG1Button>());
            }
        }
    }

    /// <summary>
    /// Snaps near-90 and near-0 (or just under 360) angles exactly, so that float drift does not
    /// break the equality test against rightRotation.
    /// </summary>
    void FixPosition()
    {
        if (gameObject.transform.rotation.eulerAngles.z > 80)
        {
            if (gameObject.transform.rotation.eulerAngles.z < 100)
            {
                transform.eulerAngles = new Vector3(0, 0, 90);
            }
        }

        if (gameObject.transform.rotation.eulerAngles.z > -10)
        {
            if (gameObject.transform.rotation.eulerAngles.z < 10 || gameObject.transform.rotation.eulerAngles.z > 350)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
    }

    public void RotateObject()
    {

        SoundManager.Instance.PlayAudioFile("loc01_mg01_click");
        // Type 1 tiles toggle back and forth between two angles. The aligned flag records which way
        // to turn next.
        if (buttonType == "buttonType1")
        {
            if (!aligned)
            {
                transform.Rotate(0, 0, 90);
            }
            else
            {
                transform.Rotate(0, 0, -90);
            }
        }

        if (buttonType == "buttonType2")
        {
            transform.Rotate(0, 0, 90);
        }

        FixPosition();

        if (rightRotation == gameObject.transform.rotation.eulerAngles.z)
        {
            if (gm01Manager.CheckState(int.Parse(gameObject.name)))
            {

                SoundManager.Instance.PlayAudioFile("loc01_mg01_connect");
            }

            aligned = true;

        }
        else if (aligned)
        {
            aligned = false;
        }


    }

}
