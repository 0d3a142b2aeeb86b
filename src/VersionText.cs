using UnityEngine;
using UnityEngine.UI;

public class VersionText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows Application.version, the version set in Player Settings. Needs a Text component on
        // this object.
        GetComponent<Text>().text = Application.version;
    }
}
