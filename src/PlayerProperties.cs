/*
 * Each frame copies the kart's current speed and the lap from GameState, shows the lap in the UI
 * text, and makes the kart wiggle while its speed is strictly between 8 and 9 mph.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerProperties : MonoBehaviour
{
    [Space(10f)]
    public float mph;

    [Space(10f)]
    public int currentLap;
    public Text playerLapsTextUI;

    KartController kartController;

    GameState gameState;


    void Awake()
    {
        kartController = GetComponent<KartController>();

        gameState = FindObjectOfType<GameState>();
    }

    void Start()
    {

    }

    void Update()
    {
        mph = kartController.currentMPH;

        currentLap = gameState.playerCurrentLap;

        playerLapsTextUI.text = currentLap.ToString("F0");

        if (mph > 8 && mph < 9)
        {

            kartController.Wiggle(2);
        }
    }

}
