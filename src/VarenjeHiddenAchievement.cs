using UnityEngine;

public class VarenjeHiddenAchievement : MonoBehaviour
{
    public string rightCode = "DDDDD";

    string code = "";

    bool active = false;

    // Start is called before the first frame update
    void Start()
    {
        // Either check on its own is enough to turn listening on.
        if(GameManager.Instance.fakeCutsceneName == "Final")
        {
            active = true;
        }

        if(ProfileManager.Instance.GetScene() == "Final")
        {
            active = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                WriteCheatCode("D");
            }

            if (Input.GetKeyDown(KeyCode.I))
            {
                WriteCheatCode("I");
            }

            if (Input.GetKeyDown(KeyCode.V))
            {
                WriteCheatCode("V");
            }
        }
    }

    void WriteCheatCode(string value)
    {
        if(code.Length == 5)
        {
            code = "";
        }

        code += value;

        Debug.Log("Code: " + code);

        if(rightCode == code)
        {
            Debug.Log("WIN");

            AchievementManager.Instance.UnlockAchievement("VARENJE");
        }
    }    
}
