using UnityEngine;

/// <summary>
/// Each method opens one inspector-set link with the platform's URL handler; wire them to UI button
/// click events.
/// </summary>
public class SocialLinks : MonoBehaviour
{

    //Refers to All Links Of The Site
    public string rateLink;
    public string moreGamesLink;
    public string FacebookLink;
    public string TwitterLink;
    public string privacyPolicy;


    void Start()
    {



    }


    // Update is called once per frame
    void Update()
    {

    }



    //Rate Method To Rate This App In Play Market.
    public void Rate()
    {

        // An empty or malformed link is passed through as is; nothing here checks it first.
        Application.OpenURL(rateLink);


    }


    //MoreGames Method To View More Of My Games.
    public void MoreGames()
    {

        Application.OpenURL(moreGamesLink);


    }

    //Facebook Method To open Your Facebook Page.
    public void Facebook()
    {

        Application.OpenURL(FacebookLink);
    }

    //Twitter Method To open Your Twitter Page.
    public void Twitter()
    {
        Application.OpenURL(TwitterLink);

    }

    //Privacy Policy Method
    public void PrivacyPolicy()
    {

        Application.OpenURL(privacyPolicy);

    }



}
