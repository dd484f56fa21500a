/*
 * Shows the menu's star ratings and what is locked, rebuilding both every frame from the nine
 * public star counts. Update first colours three star images per level, then enables or greys out
 * the second and third level buttons of each chapter, sets the chapter 2 and 3 flags, and finally
 * shows or hides each chapter's lock object from those flags. Star counts are read as they are, so
 * whatever writes them (the inspector or another script) changes the display on the next frame.
 * Only chapter 1 is opened by Start; chapters 2 and 3 depend entirely on star counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuStars : MonoBehaviour
{
	//Buttons
	public Button level1_ChapterBtn;
    public Button level2_ChapterBtn;
    public Button level3_ChapterBtn;


	//Chapters Openings
    [Space(5)]
    public bool chapter1Opened;
    /// <summary>
    /// Recomputed every frame by Level1ButtonsActions from level_1_3_Stars, so a value set in the
    /// inspector is overwritten on the first Update, and it closes again if that count drops below
    /// 2.
    /// </summary>
    public bool chapter2Opened;
    /// <summary>
    /// Recomputed every frame by Level2ButtonsActions from level_2_3_Stars, with the same overwrite
    /// and re-closing behaviour as chapter2Opened.
    /// </summary>
    public bool chapter3Opened;


	/// <summary>
	/// Lock overlays, active while the matching chapter flag is false and inactive once it is true.
	/// </summary>
	[Space(5)]
    public GameObject lockLevel1;
	public GameObject lockLevel2;
    public GameObject lockLevel3;


	[Space(5)]

	//Buttons
	public Button level1_1Btn;
	/// <summary>
	/// Of these, only the second and third buttons of each chapter are toggled in this class; each
	/// one's interactable state and image colour follow the star count of the level before it.
	/// </summary>
	public Button level1_2Btn;
    public Button level1_3Btn;
    public Button level2_1Btn;
    public Button level2_2Btn;
    public Button level2_3Btn;
    public Button level3_1Btn;
    public Button level3_2Btn;
    public Button level3_3Btn;

	/// <summary>
	/// Applied to a toggled level button's image: deactivateBtnColor when it is locked,
	/// activateBtnColor when it is unlocked.
	/// </summary>
	[Space(5)]
	public Color deactivateBtnColor;
    public Color activateBtnColor;


	/// <summary>
	/// Star counts per level. Only 0 to 3 change the images, and 2 or more unlocks the next level
	/// (or, for the third level of chapters 1 and 2, the next chapter).
	/// </summary>
	[Space(5)]

	// Level_1_1 Stars Refrences
    public int level_1_1_Stars;
    public int level_1_2_Stars;
    public int level_1_3_Stars;

	/// <summary>
	/// The last digit in each image name is the star's position. Stars light up from position 1
	/// upward, so a count of n colours the first n images.
	/// </summary>
	[Space(2)] 

	//Image refrences to stars 
    public Image level1_1_1StarIMG; 
    public Image level1_1_2StarIMG;
    public Image level1_1_3StarIMG;

	[Space(2)]
	
    public Image level1_2_1StarIMG;
    public Image level1_2_2StarIMG;
    public Image level1_2_3StarIMG;

	[Space(2)]

	public Image level1_3_1StarIMG;
    public Image level1_3_2StarIMG;
    public Image level1_3_3StarIMG;

	[Space(5)]

	// Level_2_1 Stars Refrences
    public int level_2_1_Stars;
    public int level_2_2_Stars;
    public int level_2_3_Stars;

	[Space(2)]

	//Image refrences to stars  
    public Image level2_1_1StarIMG;
    public Image level2_1_2StarIMG;
    public Image level2_1_3StarIMG;

	[Space(2)]

	public Image level2_2_1StarIMG;
    public Image level2_2_2StarIMG;
    public Image level2_2_3StarIMG;

	[Space(2)]

    public Image level2_3_1StarIMG;
    public Image level2_3_2StarIMG;
    public Image level2_3_3StarIMG;

	[Space(5)]

	// Level_3_1 Stars Refrences
	public int level_3_1_Stars;
    public int level_3_2_Stars;
    public int level_3_3_Stars;

	[Space(2)]

	//Image refrences to stars  
    public Image level3_1_1StarIMG;
    public Image level3_1_2StarIMG;
    public Image level3_1_3StarIMG;

	[Space(2)]

    public Image level3_2_1StarIMG;
    public Image level3_2_2StarIMG;
    public Image level3_2_3StarIMG;

	[Space(2)]

    public Image level3_3_1StarIMG;
    public Image level3_3_2StarIMG;
    public Image level3_3_3StarIMG;

	/// <summary>
	/// noStarColor marks an unearned star and StarColor an earned one; both are only written to
	/// images, never compared.
	/// </summary>
	[Space(5)]
	public Color noStarColor;
    public Color StarColor;


    /// <summary>
    /// Chapter 1 is opened here and nothing else in this class clears it, so its lock is hidden
    /// from the first Update onward.
    /// </summary>
    private void Start()
    {

	        chapter1Opened = true;
	
    }

    /// <summary>
    /// Order matters at the end: the button methods set chapter2Opened and chapter3Opened before
    /// levelChaptersButtonsAction reads them, so the locks match the current frame's star counts
    /// instead of lagging one frame behind.
    /// </summary>
    void Update()
    {

		Level1_StarsActivation();

        Level2_StarsActivation();

        Level3_StarsActivation();

        Level1ButtonsActions();

        Level2ButtonsActions();

        Level3ButtonsActions();

		levelChaptersButtonsAction();

	}

    //Level 1 Stars Number
    void Level1_StarsActivation()
    {

        //Level 1_1
        //Star 0
        if (level_1_1_Stars == 0)
        {
            // Each count from 0 to 3 matches exactly one of the four ifs for this level. Any other
            // value, such as 4 or -1, matches none, so the three images keep whatever colours they
            // already had.
            level1_1_1StarIMG.color = noStarColor;
            level1_1_2StarIMG.color = noStarColor;
            level1_1_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_1_1_Stars == 1)
        {
            level1_1_1StarIMG.color = StarColor;
            level1_1_2StarIMG.color = noStarColor;
            level1_1_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_1_1_Stars == 2)
        {
            // Example: level_1_1_Stars = 2 colours star images 1 and 2 with StarColor and image 3
            // with noStarColor.
            level1_1_1StarIMG.color = StarColor;
            level1_1_2StarIMG.color = StarColor;
            level1_1_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_1_1_Stars == 3)
        {
            level1_1_1StarIMG.color = StarColor;
            level1_1_2StarIMG.color = StarColor;
            level1_1_3StarIMG.color = StarColor;
        }

        //Level 1_2
        //Star 0
        if (level_1_2_Stars == 0)
        {
            level1_2_1StarIMG.color = noStarColor;
            level1_2_2StarIMG.color = noStarColor;
            level1_2_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_1_2_Stars == 1)
        {
            level1_2_1StarIMG.color = StarColor;
            level1_2_2StarIMG.color = noStarColor;
            level1_2_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_1_2_Stars == 2)
        {
            level1_2_1StarIMG.color = StarColor;
            level1_2_2StarIMG.color = StarColor;
            level1_2_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_1_2_Stars == 3)
        {
            level1_2_1StarIMG.color = StarColor;
            level1_2_2StarIMG.color = StarColor;
            level1_2_3StarIMG.color = StarColor;
        }



        //Level 1_3
        //Star 0
        if (level_1_3_Stars == 0)
        {
            level1_3_1StarIMG.color = noStarColor;
            level1_3_2StarIMG.color = noStarColor;
            level1_3_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_1_3_Stars == 1)
        {
            level1_3_1StarIMG.color = StarColor;
            level1_3_2StarIMG.color = noStarColor;
            level1_3_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_1_3_Stars == 2)
        {
            level1_3_1StarIMG.color = StarColor;
            level1_3_2StarIMG.color = StarColor;
            level1_3_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_1_3_Stars == 3)
        {
            level1_3_1StarIMG.color = StarColor;
            level1_3_2StarIMG.color = StarColor;
            level1_3_3StarIMG.color = StarColor;
        }

    }

    //Level 2 Stars Number
    void Level2_StarsActivation()
    {


        //Level 2-1
        //Star 0
        if (level_2_1_Stars == 0)
        {
            // Same four-way mapping as chapter 1: a count of n colours the first n of the three
            // images, and counts outside 0 to 3 leave them unchanged.
            level2_1_1StarIMG.color = noStarColor;
            level2_1_2StarIMG.color = noStarColor;
            level2_1_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_2_1_Stars == 1)
        {
            level2_1_1StarIMG.color = StarColor;
            level2_1_2StarIMG.color = noStarColor;
            level2_1_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_2_1_Stars == 2)
        {
            level2_1_1StarIMG.color = StarColor;
            level2_1_2StarIMG.color = StarColor;
            level2_1_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_2_1_Stars == 3)
        {
            level2_1_1StarIMG.color = StarColor;
            level2_1_2StarIMG.color = StarColor;
            level2_1_3StarIMG.color = StarColor;
        }


        //Level 2_2
        //Star 0
        if (level_2_2_Stars == 0)
        {
            level2_2_1StarIMG.color = noStarColor;
            level2_2_2StarIMG.color = noStarColor;
            level2_2_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_2_2_Stars == 1)
        {
            level2_2_1StarIMG.color = StarColor;
            level2_2_2StarIMG.color = noStarColor;
            level2_2_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_2_2_Stars == 2)
        {
            level2_2_1StarIMG.color = StarColor;
            level2_2_2StarIMG.color = StarColor;
            level2_2_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_2_2_Stars == 3)
        {
            level2_2_1StarIMG.color = StarColor;
            level2_2_2StarIMG.color = StarColor;
            level2_2_3StarIMG.color = StarColor;
        }

        //Level 2-3
        //Star 0
        if (level_2_3_Stars == 0)
        {
            level2_3_1StarIMG.color = noStarColor;
            level2_3_2StarIMG.color = noStarColor;
            level2_3_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_2_3_Stars == 1)
        {
            level2_3_1StarIMG.color = StarColor;
            level2_3_2StarIMG.color = noStarColor;
            level2_3_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_2_3_Stars == 2)
        {
            level2_3_1StarIMG.color = StarColor;
            level2_3_2StarIMG.color = StarColor;
            level2_3_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_2_3_Stars == 3)
        {
            level2_3_1StarIMG.color = StarColor;
            level2_3_2StarIMG.color = StarColor;
            level2_3_3StarIMG.color = StarColor;
        }


    }

    //Level 3 Stars Number
    void Level3_StarsActivation()
    {

        //Level 3-1
        //Star 0
        if (level_3_1_Stars == 0)
        {
            // Same mapping again for chapter 3, with the same result when a count is outside 0 to
            // 3.
            level3_1_1StarIMG.color = noStarColor;
            level3_1_2StarIMG.color = noStarColor;
            level3_1_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_3_1_Stars == 1)
        {
            level3_1_1StarIMG.color = StarColor;
            level3_1_2StarIMG.color = noStarColor;
            level3_1_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_3_1_Stars == 2)
        {
            level3_1_1StarIMG.color = StarColor;
            level3_1_2StarIMG.color = StarColor;
            level3_1_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_3_1_Stars == 3)
        {
            level3_1_1StarIMG.color = StarColor;
            level3_1_2StarIMG.color = StarColor;
            level3_1_3StarIMG.color = StarColor;
        }


        //Level 3-2
        //Star 0
        if (level_3_2_Stars == 0)
        {
            level3_2_1StarIMG.color = noStarColor;
            level3_2_2StarIMG.color = noStarColor;
            level3_2_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_3_2_Stars == 1)
        {
            level3_2_1StarIMG.color = StarColor;
            level3_2_2StarIMG.color = noStarColor;
            level3_2_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_3_2_Stars == 2)
        {
            level3_2_1StarIMG.color = StarColor;
            level3_2_2StarIMG.color = StarColor;
            level3_2_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_3_2_Stars == 3)
        {
            level3_2_1StarIMG.color = StarColor;
            level3_2_2StarIMG.color = StarColor;
            level3_2_3StarIMG.color = StarColor;
        }

        //Level 3-3
        //Star 0
        if (level_3_3_Stars == 0)
        {
            level3_3_1StarIMG.color = noStarColor;
            level3_3_2StarIMG.color = noStarColor;
            level3_3_3StarIMG.color = noStarColor;
        }
        //Star 1
        if (level_3_3_Stars == 1)
        {
            level3_3_1StarIMG.color = StarColor;
            level3_3_2StarIMG.color = noStarColor;
            level3_3_3StarIMG.color = noStarColor;
        }
        //Star 2
        if (level_3_3_Stars == 2)
        {
            level3_3_1StarIMG.color = StarColor;
            level3_3_2StarIMG.color = StarColor;
            level3_3_3StarIMG.color = noStarColor;
        }
        //Star 3
        if (level_3_3_Stars == 3)
        {
            level3_3_1StarIMG.color = StarColor;
            level3_3_2StarIMG.color = StarColor;
            level3_3_3StarIMG.color = StarColor;
        }


    }

    //Level 1 Buttons
    void Level1ButtonsActions()
    {

        //Level 1-2 Button Activation/Deactivation
        if (level_1_1_Stars >= 2)
        {
            // Example: level_1_1_Stars = 2 or 3 makes this button clickable with activateBtnColor,
            // while 1 leaves it locked. The threshold is inclusive.
            level1_2Btn.interactable = true;
            level1_2Btn.image.color = activateBtnColor;
        }
        else
        {
            // Any count below 2, including 0 and negative values, disables the button and greys
            // it, every frame.
            level1_2Btn.interactable = false;
            level1_2Btn.image.color = deactivateBtnColor;
        }


        //Level 1-3 Button Activation/Deactivation
        if (level_1_2_Stars >= 2)
        {
            // Unlocking level 1-3 depends only on level 1-2's stars, not on level 1-1's.
            level1_3Btn.interactable = true;
            level1_3Btn.image.color = activateBtnColor;
        }
        else
        {

            level1_3Btn.interactable = false;
            level1_3Btn.image.color = deactivateBtnColor;
        }

        //Chapter 2 opens at two or more stars on level 1-3
        chapter2Opened = level_1_3_Stars >= 2;






    }

    //Level 2 Buttons
    void Level2ButtonsActions()
    {

        //Level 2-2 Button Activation/Deactivation
        if (level_2_1_Stars >= 2)
        {
            // Chapter 2 follows the same rule of 2 or more stars on the previous level. The check
            // does not look at chapter2Opened.
            level2_2Btn.interactable = true;
            level2_2Btn.image.color = activateBtnColor;
        }
        else
        {
            level2_2Btn.interactable = false;
            level2_2Btn.image.color = deactivateBtnColor;
        }


        //Level 2-3 Button Activation/Deactivation
        if (level_2_2_Stars >= 2)
        {
            // Level 2-3 unlocks at level_2_2_Stars >= 2. The result of the level 2-3 check below
            // then sets chapter3Opened.
            level2_3Btn.interactable = true;
            level2_3Btn.image.color = activateBtnColor;
        }
        else
        {

            level2_3Btn.interactable = false;
            level2_3Btn.image.color = deactivateBtnColor;
        }

        //Chapter 3 opens at two or more stars on level 2-3
        chapter3Opened = level_2_3_Stars >= 2;




    }

    //Level 3 Buttons
    void Level3ButtonsActions()
    {

        //Level 3-2 Button Activation/Deactivation
        if (level_3_1_Stars >= 2)
        {
            // Chapter 3 buttons follow the same threshold of 2 and do not read chapter3Opened.
            level3_2Btn.interactable = true;
            level3_2Btn.image.color = activateBtnColor;
        }
        else
        {
            level3_2Btn.interactable = false;
            level3_2Btn.image.color = deactivateBtnColor;
        }


        //Level 3-3 Button Activation/Deactivation
        if (level_3_2_Stars >= 2)
        {
            level3_3Btn.interactable = true;
            level3_3Btn.image.color = activateBtnColor;
        }
        else
        {

            // Unlike the chapter 1 and 2 methods, this one sets no chapter flag, because no
            // chapter follows chapter 3 here.
            level3_3Btn.interactable = false;
            level3_3Btn.image.color = deactivateBtnColor;
        }




    }

	//Level Chapters Buttons
	void levelChaptersButtonsAction(){

		//Level1
		if(chapter1Opened == false){

			// A closed chapter shows its lock object. SetActive runs every frame even if the state
			// has not changed.
			lockLevel1.SetActive(true);
		}
		else
		{
		    lockLevel1.SetActive(false);
		}


		//Level2
		if(chapter2Opened == false){

			// Shown until level_1_3_Stars reaches 2, because chapter2Opened is recomputed just
			// before this call.
			lockLevel2.SetActive(true);
		}
		else
		{
		    lockLevel2.SetActive(false);
		}

		//Level3
		if(chapter3Opened == false){

			// Shown until level_2_3_Stars reaches 2, for the same reason.
			lockLevel3.SetActive(true);
		}
		else
		{
		    lockLevel3.SetActive(false);
		}





	}


}
