/*
 * Removes the hint particles at Start once the tutorial flag is set; DestroyParticles can also be
 * called later and acts only once.
 */
using UnityEngine;

public class L1AreaBPointerToA : MonoBehaviour
{
    public GameObject particles;
    bool particlesDestroyed = false;

    void Start()
    {
        if (ProfileManager.Instance.loc01States.tutorial == true)
        {
            DestroyParticles();
        }
    }

    public void DestroyParticles()
    {
        if (particlesDestroyed == false)
        {
            particlesDestroyed = true;
            Destroy(particles);
        }
    }
}
