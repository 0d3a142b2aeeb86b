/*
 * Persistent singleton that reports achievements through Unity's Social API and logs the outcome.
 * UnlockAchievement sends a progress report whose callback is OnProgressReported. login
 * authenticates the local user and, on success, logs the account details along with the loaded
 * achievement descriptions and achievements.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;


public class VarenjeSocialManager : MonoBehaviour
{
    public static VarenjeSocialManager Instance;

    /// <summary>
    /// The first instance is kept and carried across scene loads; any later one destroys its
    /// GameObject and returns before DontDestroyOnLoad is reached.
    /// </summary>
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

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Reporting 100 percent progress completes the achievement. OnProgressReported only logs the result.
    /// </summary>
    public void UnlockAchievement(string achievementID)
    {
        Social.ReportProgress(achievementID, 100.0, OnProgressReported);
    }

    void login()
    {
        Social.localUser.Authenticate(success =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");
                string userInfo = "Username: " + Social.localUser.userName +
                    "\nUser ID: " + Social.localUser.id +
                    "\nIsUnderage: " + Social.localUser.underage;
                Debug.Log(userInfo);
                // Both loads start one after the other inside the authentication callback, so they
                // run only after a successful sign-in, and neither waits for the other.
                Social.LoadAchievementDescriptions(descriptions =>
                {
                    // An empty array is logged as a failure, because this callback receives only
                    // the array and no separate error flag.
                    if (descriptions.Length > 0)
                    {
                        Debug.Log("Got " + descriptions.Length + " achievement descriptions");
                        string output = "Achievement Descriptions:\n";
                        foreach (IAchievementDescription ad in descriptions)
                        {
                            output += "\t" + ad.id + " " + ad.title + " " + ad.unachievedDescription + "\n";
                        }
                        Debug.Log(output);
                    }
                    else
                    {
                        Debug.Log("Failed to load achievement descriptions");
                    }
                });

                // Only the number of achievements is logged, not their details.
                Social.LoadAchievements(achievements =>
                {
                    if (achievements.Length > 0)
                    {
                        Debug.Log("Got " + achievements.Length + " achievements");
                    }
                    else
                    {
                        Debug.Log("Error: no achievements found");
                    }
                });
            }
            else
            {
                Debug.Log("Authentication failed");
            }
        });
    }

    void OnProgressReported(bool result)
    {
        // A false result is logged and not retried.
        if (result)
        {
            Debug.Log("Successfully reported progress");
        }
        else
        {
            Debug.Log("Failed to report progress");
        }
    }
}
