/*
 * The menu screen, and the start of the game: when the engine wakes it, it sets up the screen and
 * loads progress, it shows credits, premium credits and fuel in its labels, and it saves progress
 * when the game quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManagerMenu : MonoBehaviour
{
    //Attributes
    public static UIManagerMenu instance;
    public Text CreditsText;
    public Text PremiumCreditsText;
    public Text FuelText;

    //Methods
    #region UnityMethods
    void Awake()
    {
        instance = this;
        BellariaUtils.SetScreenSettings();
        BellariaUtils.SetFrameCap();
        BellariaUtils.InitGame();
    }

    void Start()
    {
        UpdateStats();
    }

    void OnApplicationQuit()
    {
        BellariaUtils.SavePlayerData();
    }
    #endregion

    /// <summary>
    /// Shows the current credits, premium credits and fuel.
    /// </summary>
    public void UpdateStats()
    {
        CreditsText.text = PlayerProgression.Credits.ToString();
        PremiumCreditsText.text = PlayerProgression.PremiumCredits.ToString();
        FuelText.text = BellariaUtils.GetFuelText();
    }
}
