using UnityEngine;

/// <summary>
/// Empty component; it carries no behaviour of its own.
/// </summary>
public class Loc05MG04ExamplePanel : MonoBehaviour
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
