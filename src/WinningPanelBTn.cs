/*
 * Shows winningPanelBtn once level 3-3 has at least one star, checking every frame.
 */
using UnityEngine;

public class WinningPanelBTn : MonoBehaviour
{

    public GameObject winningPanelBtn;
    public MainMenuStars mainMenuStars;
    public int level3_3_Ref;

    void Awake()
    {
        // Replaces any inspector value, so MainMenuStars must be on this same GameObject, or
        // Update fails on a null reference.
        mainMenuStars = GetComponent<MainMenuStars>();
    }

    void Start()
    {

        // Hidden at start; Update re-shows it on the first frame if the count is already 1 or
        // more.
        winningPanelBtn.SetActive(false);

    }

    //Collect Number Of Stars For This Level Then Activate This Button
    void Update()
    {

        level3_3_Ref = mainMenuStars.level_3_3_Stars;

        //Level 3-3
        if (level3_3_Ref >= 1)
        {
            winningPanelBtn.SetActive(true);
        }
        else
        {
            winningPanelBtn.SetActive(false);
        }

    }


}
