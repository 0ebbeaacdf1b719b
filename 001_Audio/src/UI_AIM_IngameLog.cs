/*
 * Shows the in-game log in a window with Errors, Logs and All tabs. It is fed by the static
 * AIM_IngameLog.NewLog event and by a replay of the entries the AIM_IngameLog object already
 * holds. Every entry goes into cachedLogs, but a new entry is appended only to the visible tab's
 * text; clicking a tab rebuilds that tab's text from the cache. A three-finger tap toggles the
 * window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_AIM_IngameLog : MonoBehaviour {
    AIM_IngameLog inGameLog;
    Color originalColor;
    bool opened;

    UI_LogTypes currentLogType = UI_LogTypes.Error;

    [Header("Botones Log")]

    public GameObject errorTab;
    public GameObject logTab;
    public GameObject allTab;

    public Image error_selectedTab;
    public Image tab_selectedTab;
    public Image all_selectedTab;


    [Header("Botón de apertura/cierre")]
    public RectTransform openCloseButton;


    public Text logText;
    public Text errorText;
    public Text allText;

    public GameObject window;

    public Image errorAlert;
    public Text errorAlertText;

    /// <summary>
    /// Holds every entry received, in order, with its type; the tab click handlers rebuild their
    /// text from this list.
    /// </summary>
    List<InfoLog> cachedLogs = new List<InfoLog>();

    void Start()
    {
        inGameLog = FindObjectOfType<AIM_IngameLog>();

        CreateTextsFromLog();
        // Captured before UpdateUI, so the unselected tabs take the button colour.
        originalColor = openCloseButton.GetComponent<Image>().color;
        UpdateUI();
    }

    void OnEnable()
    {
        AIM_IngameLog.NewLog += OnNewLog;

        // On the first enable this runs before Start has found the AIM_IngameLog, so inGameLog is
        // still null and nothing is replayed. Later enables replay its entries.
        CreateTextsFromLog();
    }

    void OnDisable()
    {
        AIM_IngameLog.NewLog -= OnNewLog;
    }

    private void CreateTextsFromLog()
    {
        logText.text = "";
        errorText.text = "";
        allText.text = "";
        cachedLogs.Clear();

        if (inGameLog != null)
        {
            // GetNumErrors counts error_output, which HandleLog fills alongside output, so it
            // bounds output. Outside the editor it returns 0 and nothing is replayed. Replayed
            // entries are typed Log, so they show under Logs and All but not under Errors.
            for (int i = 0; i < inGameLog.GetNumErrors(); i++)
            {
                UpdateLog(inGameLog.output[i], LogType.Log);
            }
        }
    }

    private void OnNewLog(string logString, LogType type)
    {
        UpdateLog(logString, type);
    }

    void Update()
    {
        // Toggles only when exactly three touches all begin in the same frame.
        if (Input.touches.Length == 3 && Input.touches.Length == 3)
        {
            if (Input.touches[0].phase == TouchPhase.Began && Input.touches[1].phase == TouchPhase.Began && Input.touches[2].phase == TouchPhase.Began)
            {
                ToggleWindow();
            }
        }
    }

    private void UpdateUI()
    {
        switch (currentLogType)
        {
            case UI_LogTypes.Log:
                error_selectedTab.color = originalColor;
                tab_selectedTab.color = Color.cyan;
                all_selectedTab.color = originalColor;
                break;

            case UI_LogTypes.Error:

                error_selectedTab.color = Color.blue;
                tab_selectedTab.color = originalColor;
                all_selectedTab.color = originalColor;


                break;
            case UI_LogTypes.All:
                error_selectedTab.color = originalColor;
                tab_selectedTab.color = originalColor;
                all_selectedTab.color = Color.cyan;

                break;

            default:
                break;
        }
    }



    private void UpdateLog(string logString, LogType type)
    {
        InfoLog log = new InfoLog();
        log.text = "\n" + logString;
        log.type = type;

        cachedLogs.Add(log);
        
        // Only the visible tab's text grows. Entries for other tabs, and Warning or Exception
        // entries outside the All tab, stay in the cache until a tab click rebuilds that tab's
        // text.
        if (currentLogType == UI_LogTypes.All)
        {
            allText.text += log.text;
        }
        else if (type == LogType.Log && currentLogType == UI_LogTypes.Log)
        {
            logText.text += log.text;
        }
        else if (type == LogType.Error && currentLogType == UI_LogTypes.Error)
        {
            errorText.text += log.text;
            errorAlert.gameObject.SetActive(true);
            // Each entry begins with a newline, so for single-line messages the newline count
            // equals the number of error entries: "\nA\nB" splits into three parts, giving 2.
            errorAlertText.text = (errorText.text.Split('\n').Length - 1).ToString();
        }
    }

    public void ToggleWindow()
    {
        window.SetActive(!window.activeSelf);

        // Closing the window also hides the error alert. Opening it leaves the alert off until a
        // new error reaches the visible Errors tab.
        if (!window.activeSelf)
        {
            errorAlert.gameObject.SetActive(false);
        }
    }

    public void ErrorsTabClick()
    {
        currentLogType = UI_LogTypes.Error;

        string copyerror = "";

        foreach (InfoLog log in cachedLogs)
        {
            if (log.type == LogType.Error)
            {
                copyerror += log.text;
            }
        }

        errorText.text = copyerror;
        UpdateUI();
    }

    public void LogsTabClick()
    {
        currentLogType = UI_LogTypes.Log;

        string copyLog = "";

        foreach (InfoLog log in cachedLogs)
        {
            if (log.type == LogType.Log)
            {
                copyLog += log.text;
            }
        }

        logText.text = copyLog;
        UpdateUI();
    }



    public void AllTabClick()
    {
        currentLogType = UI_LogTypes.All;

        allText.text = "";

        foreach (InfoLog log in cachedLogs)
        {
            allText.text += log.text;
        }

        UpdateUI();
    }


    struct InfoLog
    {
        public string text;
        public LogType type;
    }

    public enum UI_LogTypes
    {
        Log,
        Error,
        All
    }
}
