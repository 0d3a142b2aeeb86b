/*
 * Persistent singleton that counts berries. It seeds the count from ProfileManager in Start, and
 * TakeBerrie adds one locally and to the profile, then refreshes the GameManager display.
 */
using UnityEngine;

public class BerrieManager : MonoBehaviour
{
    public static BerrieManager Instance = null;

    public int berrieCount;
 

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        berrieCount = ProfileManager.Instance.GetBerries();
    }

    public void TakeBerrie()
    {
        berrieCount += 1;
        ProfileManager.Instance.AddBerrie();
        GameManager.Instance.UpdateBerriesCount();

        // Equality means the achievement is requested only on the call that reaches 50. A count
        // loaded at 50 or above never matches on later increments.
        if(berrieCount == 50)
        {
            AchievementManager.Instance.UnlockAchievement("ACHIEVEMENT_5_7");
        }
    }
}
