/*
 * Destroys its own GameObject when the Button on the same object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MetaObject : MonoBehaviour {

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(ClickOnObject);
    }

    void ClickOnObject()
    {
        Destroy(this.gameObject);
    }
}
