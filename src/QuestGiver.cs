/*
 * Turns a Button into a giver for the quest named after its GameObject. A click asks the Journal
 * to take that quest. On success it removes the listeners and this component, and also destroys
 * the whole object when destroyAfterTake is set.
 */
using UIntro;
using UnityEngine;
using UnityEngine.UI;

public class QuestGiver : MonoBehaviour
{
    Button button;
    public string area;
    public bool destroyAfterTake;
    void Start()
    {
        AddBoxCollider2D();
        button = gameObject.GetComponent<Button>();
        // A saved "<name>Quest" key means this quest was already taken. The giver disables itself
        // and adds no listener.
        if(ProfileManager.Instance.HasKey(gameObject.name + "Quest"))
        {
            button.onClick.RemoveAllListeners();
            Destroy(GetComponent<QuestGiver>());
            return;
        }
        button.onClick.AddListener(() => {AddQuestToJournal();});
    }

    void AddBoxCollider2D()
    {
        gameObject.AddComponent<BoxCollider2D>();
        // The collider takes the Image rect's sizeDelta as its size.
        gameObject.GetComponent<BoxCollider2D>().size = gameObject.GetComponent<Image>().rectTransform.sizeDelta;
    }

    public void AddQuestToJournal()
    {
        // On a false result the listener stays, so a later click can try again once the
        // prerequisites are met.
        if(Journal.Instance.TakeQuest(gameObject.name))
        {
            button.onClick.RemoveAllListeners();
            Destroy(GetComponent<QuestGiver>());
            if(destroyAfterTake)
            {
                Destroy(gameObject);
            }
        }
    }
}
