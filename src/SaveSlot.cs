using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This behaviour currently has no logic in either method.
/// </summary>
public class SaveSlot : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
