/*
 * Exercises the menu-side components: level select, sound switch, language dropdown, social links,
 * scene loading, interstitial ads, kart and impact sounds, and screen effects. Each test resets
 * Engine, builds the component in a fresh scene and fills its public fields by hand. It then steps
 * frames or runs time and checks component state or the strings gathered in Engine.Log. Fields are
 * always wired before the first Engine.Frame, since the assertions after that frame expect them to
 * have been read.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Only pure yellow and mid grey are used as star and button colours, so comparing with gold is
    /// enough to tell a lit star or an enabled button from a dim one.
    /// </summary>
    static readonly Color gold = new Color(1, 1, 0), grey = new Color(0.5f, 0.5f, 0.5f);

    [Fact]
    public void LevelSelectColoursStarsAndUnlocks()
    {
        Engine.Reset();
        var menu = Scene.Add<MainMenuStars>("Menu");
        // Reflection gives every public Image, GameObject and Button field of the menu a fresh
        // object named after the field, so the many per-level fields need not be listed; fields of
        // other types are left untouched.
        foreach (var field in typeof(MainMenuStars).GetFields())
        {
            if (field.FieldType == typeof(Image)) field.SetValue(menu, Scene.Add<Image>(field.Name));
            if (field.FieldType == typeof(GameObject)) field.SetValue(menu, new GameObject(field.Name));
            // The assertions read each button's image colour, so every button object also carries
            // an Image.
            if (field.FieldType != typeof(Button)) continue;
            var button = Scene.Add<Button>(field.Name);
            button.gameObject.AddComponent<Image>();
            field.SetValue(menu, button);
        }
        // The reward object hangs off a WinningPanelBTn on the menu's own object; the star totals
        // below switch it on and off.
        var reward = menu.gameObject.AddComponent<WinningPanelBTn>();
        reward.winningPanelBtn = new GameObject("Reward");
        menu.StarColor = menu.activateBtnColor = gold;
        menu.noStarColor = menu.deactivateBtnColor = grey;
        // These counts stay fixed while level 2-1 is swept; level 3-3 at one star is what keeps
        // the reward shown until it drops to zero further down.
        menu.level_1_1_Stars = 2;
        menu.level_1_2_Stars = 1;
        menu.level_2_2_Stars = 3;
        menu.level_2_3_Stars = 2;
        menu.level_3_3_Stars = 1;
        // Sweeping level 2-1 from 0 to 3 stars: the three star images light in order, so at n = 2
        // the first two are gold and the third grey. The level 2-2 button is only interactable
        // from 2 stars up.
        for (int n = 0; n <= 3; n++)
        {
            menu.level_2_1_Stars = n;
            Engine.Frame();
            Assert.Equal(new[] { n >= 1, n >= 2, n >= 3 }, new[] { menu.level2_1_1StarIMG, menu.level2_1_2StarIMG, menu.level2_1_3StarIMG }.Select(i => i.color == gold));
            Assert.Equal(n >= 2, menu.level2_2Btn.interactable);
        }
        // Level 1-1 has 2 stars, so 1-2 is unlocked and gold; 1-2 has only 1, so 1-3 stays locked
        // and grey.
        Assert.True(menu.level1_2Btn.interactable);
        Assert.Equal(gold, menu.level1_2Btn.image.color);
        Assert.False(menu.level1_3Btn.interactable);
        Assert.Equal(grey, menu.level1_3Btn.image.color);
        // With these counts only lockLevel2 is expected to be shown.
        Assert.Equal(new[] { false, true, false }, new[] { menu.lockLevel1, menu.lockLevel2, menu.lockLevel3 }.Select(l => l.activeSelf));
        Assert.True(reward.winningPanelBtn.activeSelf);
        // Dropping level 3-3 to zero hides the reward again, so the menu re-evaluates it on later
        // frames rather than once.
        menu.level_3_3_Stars = 0;
        Engine.Frame();
        Assert.False(reward.winningPanelBtn.activeSelf);
        // Two stars on 1-2 unlock 1-3, and clearing 2-3 brings lockLevel3 back, both seen after
        // one frame.
        menu.level_1_2_Stars = 2;
        menu.level_2_3_Stars = 0;
        Engine.Frame();
        Assert.True(menu.level1_3Btn.interactable && menu.lockLevel2.activeSelf && menu.lockLevel3.activeSelf);
    }

    [Fact]
    public void SoundSwitchIsRemembered()
    {
        Engine.Reset();
        // Neither source belongs to the manager, yet the switch is expected to disable and
        // re-enable both.
        var sources = new[] { Scene.Add<AudioSource>("Music"), Scene.Add<AudioSource>("Effects") };
        // Builds a manager with its button image and two distinct sprites, so a second one can be
        // made after the first is destroyed to check that the choice outlives it.
        System.Func<MusicAndSoundManager> manager = () =>
        {
            var m = Scene.Add<MusicAndSoundManager>("Sound");
            m.audioBtnImage = m.gameObject.AddComponent<Image>();
            m.audioBtnOnSprite = new Sprite();
            m.audioBtnOffSprite = new Sprite();
            return m;
        };
        MusicAndSoundManager first = manager();
        Engine.Frame();
        // One call turns audio off: both sources disabled and the off sprite shown.
        first.AudioON_OFF();
        Engine.Frame();
        Assert.All(sources, s => Assert.False(s.enabled));
        Assert.Same(first.audioBtnOffSprite, first.audioBtnImage.sprite);
        Object.Destroy(first.gameObject);
        // The new manager is expected to start with audioOn false, taking the earlier choice
        // rather than defaulting to on.
        MusicAndSoundManager second = manager();
        Engine.Frame();
        Assert.False(second.audioOn);
        second.AudioON_OFF();
        Engine.Frame();
        Assert.All(sources, s => Assert.True(s.enabled));
        Assert.Same(second.audioBtnOnSprite, second.audioBtnImage.sprite);
        // Once audio is back on, the stored SoundOnOff value is 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
    }

    [Fact]
    public void DropdownChoosesTheLanguage()
    {
        Engine.Reset();
        // The current language is set before the chooser's first frame so that frame can preselect
        // it in the dropdown.
        LocalizationManager.CurrentLanguage = "French";
        var chooser = Scene.Add<I2TransTest>("Languages");
        chooser.lenguagesDropDownUI = chooser.gameObject.AddComponent<Dropdown>();
        chooser.lenguagesGOs = new[] { "English", "German", "French" }.Select(name =>
        {
            var language = Scene.Add<SetLanguage>(name);
            language.language = name;
            return language.gameObject;
        }).ToArray();
        Engine.Frame();
        // French is third in lenguagesGOs (index 2) yet expected at dropdown value 3, and value 2
        // then selects German (index 1): dropdown values run one above the array index.
        Assert.Equal(3, chooser.lenguagesDropDownUI.value);
        chooser.lenguagesDropDownUI.value = 2;
        chooser.LenguagesDropChangeValue();
        Assert.Equal("German", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void SocialLinksOpen()
    {
        Engine.Reset();
        var links = Scene.Add<SocialLinks>("Links");
        links.rateLink = "rate";
        links.moreGamesLink = "more";
        links.FacebookLink = "facebook";
        links.TwitterLink = "twitter";
        links.privacyPolicy = "privacy";
        links.Rate();
        links.MoreGames();
        links.Facebook();
        links.Twitter();
        links.PrivacyPolicy();
        // Each method is expected to open its own link exactly once, in call order, logged as
        // "OpenURL <link>".
        Assert.Equal(new[] { "OpenURL rate", "OpenURL more", "OpenURL facebook", "OpenURL twitter", "OpenURL privacy" }, Engine.Log);
    }

    [Fact]
    public void LevelsLoadWithABar()
    {
        Engine.Reset();
        var loader = Scene.Add<ClickToLoadAsync>("Loader");
        loader.loadingCanvas = new GameObject("Canvas");
        loader.loadingBar = Scene.Add<Slider>("Bar");
        loader.progressText = Scene.Add<Text>("Percent");
        Engine.Frame();
        // The loading canvas is hidden after the first frame and only shown once ClickAsync starts
        // a load.
        Assert.False(loader.loadingCanvas.activeSelf);
        loader.ClickAsync("Level 2");
        Assert.True(loader.loadingCanvas.activeSelf);
        var bar = new System.Collections.Generic.List<float> { loader.loadingBar.value };
        // The bar is sampled before and after each of four frames: it rises by 0.25 per frame and
        // stops at 0.75, and the text shows the same value as a whole percent, 0.75 giving "75%".
        for (int i = 0; i < 4; i++) { Engine.Frame(); bar.Add(loader.loadingBar.value); }
        Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f, 0.75f }, bar);
        Assert.Equal("75%", loader.progressText.text);
        Assert.Contains("Loaded scene Level 2", Engine.Log);

        // LoadAddOnCLick loads its named scene additively at once, without waiting for a frame.
        Scene.Prefab("Additive").AddComponent<LoadAdditive>().LoadAddOnCLick("Menu");
        Assert.Contains("Loaded scene Menu additively", Engine.Log);
        // A LoadAdditive with sceneToLoad set loads that scene by itself and also adds the loading
        // scene; over 0.2 s each of those loads must happen exactly once.
        Scene.Add<LoadAdditive>("Additive").sceneToLoad = "Level 4";
        Engine.Run(0.2f);
        Assert.Single(Engine.Log, "Loaded scene Level 4");
        Assert.Single(Engine.Log, "Loaded scene loadingScene additively");

        // LoadingScreenL is expected to wait: nothing named "Loading" is logged in the first 0.1
        // s, and Level 3 loads once only after the "Loading" scene has been started.
        Scene.Add<LoadingScreenL>("Loading screen").asyncScene = "Level 3";
        Engine.Run(0.1f);
        Assert.DoesNotContain("Loading", Engine.Log);
        Application.LoadLevelAsync("Loading");
        Engine.Run(0.2f);
        Assert.Contains("Loading", Engine.Log);
        Assert.Single(Engine.Log, "Loaded scene Level 3");
    }

    [Fact]
    public void InterstitialIsPreparedAndShownAtLoad()
    {
        Engine.Reset();
        var ads = Scene.Add<LoadIntersitial>("Ads");
        Engine.Frame();
        var manager = EasyGoogleMobileAds.GetInterstitialManager();
        // On its first frame LoadIntersitial turns test devices on, passes its own device ids,
        // prepares its ad unit and shows nothing.
        Assert.True(manager.testDevicesOn);
        Assert.Equal(ads.testDeviceIDs, manager.testDevices);
        Assert.Equal(ads.admobIntersitialID, manager.preparedAdUnitId);
        Assert.Empty(Engine.Log);
        // A second component with showIntersitialAtLoad set shows the ad once on its first frame,
        // with the same unit id as the first.
        Scene.Add<LoadIntersitial>("Ads at load").showIntersitialAtLoad = true;
        Engine.Frame();
        Assert.Equal(new[] { "Interstitial shown " + ads.admobIntersitialID }, Engine.Log);
    }

    [Fact]
    public void EngineAndImpactSoundsMoveTheMixer()
    {
        Engine.Reset();
        GameObject kart = Scene.Kart("Kart", "Player", Vector3.zero);
        var sounds = kart.AddComponent<PlayerCarSounds>();
        sounds.playerProperties = Scene.Properties(kart);
        sounds.engineAction = new AudioMixerSnapshot("Action");
        sounds.engineQuiet = new AudioMixerSnapshot("Quiet");
        sounds.engineSfx = new[] { new AudioClip("Engine") };
        sounds.playerCarSfxAudioS = kart.AddComponent<AudioSource>();
        var body = kart.GetComponent<Rigidbody>();
        // Zero drag keeps the kart moving at 10 along z for the whole 0.04 s, so the sound script
        // sees a moving kart.
        body.drag = 0;
        body.velocity = new Vector3(0, 0, 10);
        Engine.Run(0.04f);
        Assert.Same(sounds.engineAction, Engine.Snapshot);
        Assert.True(sounds.playerCarSfxAudioS.isPlaying);
        Assert.Same(sounds.engineSfx[0], sounds.playerCarSfxAudioS.clip);
        // The clip is expected to stay null after a frame, so the script does not put it back
        // every frame.
        sounds.playerCarSfxAudioS.clip = null;
        Engine.Frame();
        Assert.Null(sounds.playerCarSfxAudioS.clip);
        // A stopped kart is expected to switch the mixer to the quiet snapshot.
        body.velocity = Vector3.zero;
        Engine.Run(0.04f);
        Assert.Same(sounds.engineQuiet, Engine.Snapshot);
        // Disabling the kart sounds leaves the impact script as the only one moving the mixer
        // snapshot.
        sounds.enabled = false;

        var impact = Scene.Box("Bumper", new Vector3(0, 0, 30), Vector3.one).AddComponent<SomeSoundsTestings>();
        impact.flange = new AudioMixerSnapshot("Flange");
        impact.noFlange = new AudioMixerSnapshot("No flange");
        // Unit boxes at z 30 and 31 meet at 30.5, and the wall's Rigidbody lets that contact
        // register, so the first frame selects the flange snapshot.
        var wall = Scene.Box("Wall", new Vector3(0, 0, 31), Vector3.one);
        wall.AddComponent<Rigidbody>();
        Engine.Frame();
        Assert.Same(impact.flange, Engine.Snapshot);
        // The wall is pulled away for a frame and put back to make a fresh contact. Flange must
        // still hold 4.9 s later and give way to noFlange by 5.1 s. Counted from the first
        // contact, more than 7.9 s would have passed, so the timer restarts on each new contact.
        Engine.Run(3);
        wall.transform.position = new Vector3(0, 0, 40);
        Engine.Frame();
        wall.transform.position = new Vector3(0, 0, 31);
        Engine.Run(4.9f);
        Assert.Same(impact.flange, Engine.Snapshot);
        Engine.Run(0.2f);
        Assert.Same(impact.noFlange, Engine.Snapshot);
    }

    [Fact]
    public void ScreenEffectsFadeHideAndFire()
    {
        Engine.Reset();
        var both = Scene.Add<Animator>("Both");
        // Both start flags are set, and FadeIn wins: after the first frame FadeIn is true and
        // FadeOut false.
        both.gameObject.AddComponent<FadeInOutImage>().fadeInAtStart = both.gameObject.GetComponent<FadeInOutImage>().fadeOutAtStart = true;
        var fadeOut = Scene.Add<Animator>("Out").gameObject.AddComponent<FadeInOutImage>();
        fadeOut.fadeOutAtStart = true;
        var hidden = new GameObject("Hidden");
        // The listed object is expected to be inactive after the first frame.
        Scene.Add<HideObjsAtActivate>("Hider").gosToActive = new[] { hidden };
        var fireworks = Scene.Add<Fireroks>("Fireworks");
        fireworks.particlesFXs = new[] { new GameObject("Sparks") };
        // With currenCountDown at 1, the sparks stay off for the first second, are on by 1.1 s,
        // off again 2 s later and on after 3 more, so the fireworks keep cycling.
        fireworks.currenCountDown = 1;
        Engine.Frame();
        Assert.True(both.GetBool("FadeIn") && !both.GetBool("FadeOut"));
        Animator outAnimator = fadeOut.GetComponent<Animator>();
        Assert.True(outAnimator.GetBool("FadeOut") && !outAnimator.GetBool("FadeIn"));
        fadeOut.FadeIn();
        Assert.True(outAnimator.GetBool("FadeIn"));
        Assert.False(hidden.activeSelf);
        Assert.False(fireworks.particlesFXs[0].activeSelf);
        Engine.Run(1.1f);
        Assert.True(fireworks.particlesFXs[0].activeSelf);
        Engine.Run(2);
        Assert.False(fireworks.particlesFXs[0].activeSelf);
        Engine.Run(3);
        Assert.True(fireworks.particlesFXs[0].activeSelf);
    }
}
