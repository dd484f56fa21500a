/*
 * Keeps a language dropdown in step with the I2 Localization current language: Start selects the
 * entry matching LocalizationManager.CurrentLanguage, and LenguagesDropChangeValue maps the chosen
 * index back to a language, then calls ApplyLanguage on the SetLanguage component of each
 * lenguagesGOs object named after it. Dropdown order is English, Spanish, German, French, Italian,
 * Portuguese, which differs from the enum order.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class I2TransTest:MonoBehaviour {
    public enum Lenguages {
        English,Spanish,French,German,Italian,Portuguese,None
    }
    public string mainLevelName="MainTilte";
    public string lenguagesAtMoment;
    public Lenguages lenguagesState=Lenguages.None;
    public GameObject[] lenguagesGOs;

    public Dropdown lenguagesDropDownUI;
    public int lenguagesDropIndex;
    public Text lenguagesDropDownTextUI;

    public int initialvalue;

    public string initLenguage;
    // Start is called before the first frame update
    void Start() {

        initLenguage=LocalizationManager.CurrentLanguage.ToString();
        // Any language not listed leaves the dropdown at its current value.
        if(initLenguage=="English") {
            lenguagesDropDownUI.value=0;
        } else if(initLenguage=="Spanish") {
            lenguagesDropDownUI.value=1;
        } else if(initLenguage=="German") {
            lenguagesDropDownUI.value=2;
        } else if(initLenguage=="French") {
            lenguagesDropDownUI.value=3;
        } else if(initLenguage=="Italian") {
            lenguagesDropDownUI.value=4;
        } else if(initLenguage=="Portuguese") {
            lenguagesDropDownUI.value=5;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    public void LenguagesDropChangeValue() {
        lenguagesDropIndex=lenguagesDropDownUI.value;
         // Index 2 maps to German and 3 to French, matching Start rather than the enum; any other
         // index leaves lenguagesState as it was, so with the default None only an object named
         // None would match.
         switch(lenguagesDropIndex) {
            case 0:
                lenguagesState=Lenguages.English;
                break;
            case 1:
                lenguagesState=Lenguages.Spanish;
                break;
            case 2:
                lenguagesState=Lenguages.German;
                break;
            case 3:
                lenguagesState=Lenguages.French;
                break;
            case 4:
                lenguagesState=Lenguages.Italian;
                break;
            case 5:
                lenguagesState=Lenguages.Portuguese;
                break;
        }

        lenguagesAtMoment=lenguagesState.ToString();
        for(int i = 0;i<lenguagesGOs.Length;i++) {
            // Matching uses the exact GameObject name, so each object must be named like its enum
            // member, such as Spanish.
            if(lenguagesAtMoment==lenguagesGOs[i].name) {
                lenguagesGOs[i].GetComponent<SetLanguage>().ApplyLanguage();
            }
        }
    }


}
