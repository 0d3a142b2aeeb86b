/*
 * Clicking this button spawns the AfterTakeParticle effect at the object's position and destroys
 * the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaB_ClosetScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => { DestroyDoor(); });
    }

    public void DestroyDoor()
	{
        GameObject particles = Instantiate(Resources.Load("FX/AfterTakeParticle")) as GameObject;
        // The effect is created without a parent, so its local position is the same as a world
        // position.
        particles.transform.localPosition = transform.position;
        Destroy(gameObject);
    }
}
