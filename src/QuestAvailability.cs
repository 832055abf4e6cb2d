/*
 * Shows an available-quest count in the attached UILabel, reachable through the static instance
 * between Awake and OnDestroy.
 */
using UnityEngine;

public class QuestAvailability : MonoBehaviour {

    int iAvailableQuest;
    UILabel _label;

    public static QuestAvailability instance;

    void Awake()
    {
        instance = this;
        _label = GetComponent<UILabel>();
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void DisplayAvailableQuest(int iTotalQuest)
    {
        _label.text = iTotalQuest.ToString();
    }
}
