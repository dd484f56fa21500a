/*
 * Plays fade animations on the attached Animator via its FadeIn and FadeOut triggers, either once
 * at Start from the inspector flags or later when callers invoke FadeIn or FadeOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInOutImage : MonoBehaviour {

    public bool fadeInAtStart;
    public bool fadeOutAtStart;

    private Animator anim;

    // Use this for initialization
    void Awake () 
	{
        anim = GetComponent<Animator>();
    }

	void Start ()
	{
		// When both flags are set, only FadeIn fires.
		if (fadeInAtStart)
        {
            anim.SetTrigger("FadeIn");
        }
        else if (fadeOutAtStart)
        {
            anim.SetTrigger("FadeOut");
        }
	}
	
	void Update ()
	{
	}

	public void FadeIn()
	{
		anim.SetTrigger ("FadeIn");
	}

    public void FadeOut()
    {
        anim.SetTrigger("FadeOut");
    }

}
