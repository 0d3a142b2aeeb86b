/*
 * Animates a locomotive. MoveLocomative activates every object in locomotives and fires the move
 * trigger. MakeFrameCollectable adds a CollectableItem to the frame and wires the frame's click to
 * set the loop bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loc02Locomative : MonoBehaviour
{
	public GameObject frame;
    public GameObject[] locomotives;

    void ActivateLocomotive()
    {
        for(int i = 0; i<locomotives.Length; i++)
        {
            locomotives[i].SetActive(true);
        }
    }

    public void MoveLocomative()
    {
        ActivateLocomotive();
        GetComponent<Animator>().SetTrigger("move");
    }

    public void LoopLocomative()
    {
        GetComponent<Animator>().SetBool("loop", true);
    }

    public void MakeFrameCollectable()
    {
        frame.AddComponent<CollectableItem>();
        frame.GetComponent<Button>().onClick.AddListener(LoopLocomative);
    }
}
