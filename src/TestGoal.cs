/*
 * Holds goal-debugging options and a goal proto dictionary, behind a static instance accessor. The
 * four format constants are rich-text color openers for gray, white, red and green text, each of
 * which needs a closing color tag. Awake, Start, Update and the GUI methods contain no statements.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestGoal : MonoBehaviour
{
    public static TestGoal _instance;
    public Dictionary<int, GoalProto> goalProtos;

    [SerializeField] public bool showAllGoals;
    [SerializeField] public bool showInGameQueue;
    [SerializeField] public bool useTranslate;
    [SerializeField] public EGoalLevel goalLevel;
    [SerializeField] public bool resetLevel;
    [SerializeField] public int rightOffset;
    public Vector2 scrollPosition;
    public const string kDISABLED_FORMAT = "<color=#9C9C9C>";
    public const string kENABLED_FORMAT = "<color=#FFFFFF>";
    public const string kIGNORED_FORMAT = "<color=#FF0000>";
    public const string kCOMPLETED_FORMAT = "<color=#00FF00>";

    /// <summary>
    /// Returns _instance as stored; Awake contains no statements, so it stays null unless other
    /// code assigns _instance.
    /// </summary>
    public static TestGoal instance
    {
        get
        {
            return _instance;
        }
    }

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
    }

    public void ShowInGameUI()
    {
    }

    public void ShowAllGoals()
    {
    }

    /// <summary>
    /// Returns null for any goal data, so callers that append or measure the result must handle
    /// null.
    /// </summary>
    public string GoalDataToString(GoalData goalData)
    {
        return null;
    }
}
