using UnityEngine;
using UnityEngine.UI;

public class ProfileBuilderKeyboardButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Each key sends its own GameObject name as the typed text, so name every key object after
        // its character.
        GetComponent<Button>().onClick.AddListener(() => {

            ProfileBuilder.Instance.CreateText(this.name);

        });
    }
}
