/*
 * Acts as one grid cell: it takes its index from its own object name and forwards clicks to the
 * grid's ShowFlower. Show records the state in shown and drives the animator's Show flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc06MG04Button : MonoBehaviour
{
    public bool shown;
    public int index;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();

        // The object name must parse as an integer; otherwise int.Parse throws in Start and the
        // click listener is never added.
        index = int.Parse(this.gameObject.name);

        GetComponent<Button>().onClick.AddListener(delegate { Loc06MG04Grid.Instance.ShowFlower(index); });
    }

    public void Show(bool value)
    {
        shown = value;

        anim.SetBool("Show", value);
    }
}
