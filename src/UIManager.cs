/*
 * Owns the scene's UI: a static instance, the progress bars found in Awake, the start-message
 * canvas, and the menu, garage, win and lose panels. The static win and loss events open their
 * panels one second later through Invoke. Level labels are filled in Start, when
 * GameManager.instance is already set by its Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public GameObject startReplicaCanvas;
    public Text startReplicaText;
    public GameObject messagePrefab;
    public UIProgressBars progressBars;

    [Header("UI Panels")]
    public GameObject wonPanel;
    public Text levelCompleteText;
    public Text moneyEarnedText;
    public Text currentLevelText;
    public Text nextLevelText;
    public GameObject losePanel;
    public GameObject menuPanel;
    public GameObject garagePanel;
    public GameObject cityPanel;

    private void OnEnable()
    {
        GameManager.PlayerLostEvent += ShowLosePanel;
        GameManager.PlayerWonEvent += ShowWonPanel;
    }

    /// <summary>
    /// The events are static and outlive this object, so the handlers are removed when it is
    /// disabled.
    /// </summary>
    private void OnDisable()
    {
        GameManager.PlayerLostEvent -= ShowLosePanel;
        GameManager.PlayerWonEvent -= ShowWonPanel;
    }

    private void Awake()
    {
        instance = this;
        progressBars = FindObjectOfType<UIProgressBars>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        currentLevelText.text = GameManager.instance.currentLevel.ToString();
        nextLevelText.text = GameManager.instance.nextLevel.ToString();
    }

    private void HideStartReplica()
    {
        startReplicaCanvas.SetActive(false);
    }

    private void ShowWonPanel()
    {
        Invoke("ShowWonPanelAfterTime", 1f);
    }

    private void ShowWonPanelAfterTime()
    {
        wonPanel.SetActive(true);
        // For example, level 3 with 250 earned shows "LEVEL 3 COMPLETED!" and "$250".
        levelCompleteText.text = "LEVEL " + GameManager.instance.currentLevel + " COMPLETED!";
        moneyEarnedText.text = "$" + GameManager.instance.money;
    }

    private void ShowLosePanel()
    {
        Invoke("ShowLosePanelAfterTime", 1f);
    }

    private void ShowLosePanelAfterTime()
    {
        losePanel.SetActive(true);
    }

    public void StartReplicaActivate(string replica)
    {
        startReplicaText.text = replica;
        startReplicaCanvas.SetActive(true);
        // Each call schedules its own hide 2 seconds later; earlier timers are not cancelled.
        Invoke("HideStartReplica", 2f);
    }

    public void HideMenu()
    {
        menuPanel.SetActive(false);
        cityPanel.SetActive(false);
    }

    public void OpenGarage()
    {
        garagePanel.SetActive(true);
    }

    public void CloseGarage()
    {
        garagePanel.SetActive(false);
    }

    public void HideLosePanel()
    {
        losePanel.SetActive(false);
    }
}
