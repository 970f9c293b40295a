/*
 * Runs the main menu: panels the buttons switch between, a level grid unlocked from saved
 * progress, a car carousel whose purchases are paid from saved cash, and a loading step that opens
 * the gameplay scene. All lasting state lives in PlayerPrefs: levelNum counts unlocked levels,
 * level holds the chosen level index, carSelect the shown car, playerCash the balance, and car_2
 * to car_4 mark ownership. Start writes first-run defaults before any of these reads, then unlocks
 * level buttons and shows the cash. Most panel switches also show or remove ads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using UnityEngine.Advertisements;
public class mainMenu : MonoBehaviour
{
    /// <summary>
    /// Indices used below: 0 start menu, 1 the panel opened by Play, 2 the panel carSelect opens, 3
    /// the loading panel, 4 the not-enough-cash panel.
    /// </summary>
    public GameObject[] levelPanel;
    /// <summary>
    /// The carousel methods find the shown car with GameObject.Find by the names car_1 to car_4,
    /// which pair with Car[0] to Car[3].
    /// </summary>
    public GameObject[] Car;
    public GameObject purchaseButton;
    public GameObject lockImage;
    public GameObject pricePanel;
    public GameObject rewardedPaenl;
    public GameObject QuitPanel;

    public Text price;
    /// <summary>
    /// When this is true at Start, the menu opens straight on panel 1 and the flag is cleared.
    /// </summary>
    public static bool isNext = false;
    public Button[] Levels;
    int levelNum;

    int waitTime;
    public Text waitTimeText;
    public Text videoMessage;
    public Text playerCash;

    private void Start()
    {
        AdsManager.Instance.nativeaddLarge();
        loadValues();
        levelNum = PlayerPrefs.GetInt("levelNum", 1);
        print(levelNum);
        openStartPanel();
        // Buttons 0 to levelNum - 1 become interactable; with levelNum 3, buttons 0, 1 and 2
        // unlock. The last pass, i == levelNum, fails the inner test, so Levels[levelNum] is never
        // accessed.
        for (int i = 0; i <= levelNum; i++)
        {
            if (levelNum > i)
            {
                Levels[i].interactable = true;
            }
          
        }
        calculatePlayerCash();
    }


    private void loadValues()
    {
        // A zero marker means first run, so the defaults are written once; any nonzero marker
        // skips this block on later starts.
        if (PlayerPrefs.GetInt("loadValues",0) == 0)
        {
            PlayerPrefs.SetInt("loadValues", 3420);
            PlayerPrefs.SetInt("levelNum",1);
            PlayerPrefs.SetFloat("playerCash", 500f);
            PlayerPrefs.SetInt("controllMode",0);
            PlayerPrefs.SetInt("trafic", 1);
        }
    }

    public void onPlayClick()
    {


        levelPanel[0].SetActive(false);
        levelPanel[1].SetActive(true);
        // Leaving the start panel swaps the large native ad for a top banner; onGarageBackClick
        // reverses both.
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTop();

    }

    public void onGarageBackClick()
    {
        levelPanel[1].SetActive(false);
        levelPanel[0].SetActive(true);
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.HideBanner();
    }

    public void setFalse(GameObject other)
    {
        other.SetActive(false);
    }

    public void onExitClick()
    {
        levelPanel[0].SetActive(false);
        QuitPanel.SetActive(true);
        
    }

    public void onClickYes()
    {
        Application.Quit();
    }

    public void onClickNo()
    {
        QuitPanel.SetActive(false);
        levelPanel[0].SetActive(true);
    }

    void calculatePlayerCash()
    {
        // Start calls loadValues first, so the 50000 fallback applies only when the key is absent.
        float cash = PlayerPrefs.GetFloat("playerCash",50000);
        playerCash.text = cash.ToString()+" $";
    }


    void openStartPanel()
    {
        if (isNext ==true)
        {
            isNext = false;
            levelPanel[1].SetActive(true);
            levelPanel[0].SetActive(false);
            AdsManager.Instance.Nativealargedestroy();
            AdsManager.Instance.ShowBannerAtTop();
           
        }
        else
            levelPanel[0].SetActive(true);
    }

    public void selectLevel(int id)
    {
        // Locked ids are ignored. The chosen id is stored as level, which gamePlay.levelManager
        // compares with levelNum to decide whether finishing unlocks another level.
        if (id < levelNum)
        {
            PlayerPrefs.SetInt("level", id);
            StartCoroutine("loadScene");
        }
    }

    public void levelBackClick()
    {
        levelPanel[2].SetActive(false);
        levelPanel[1].SetActive(true);
        AdsManager.Instance.Nativeamediumdestroy();
        AdsManager.Instance.ShowBannerAtTop();
    }

    IEnumerator loadScene()
    {
        AdsManager.Instance.Nativeamediumdestroy();
        levelPanel[3].SetActive(true);
        AdsManager.Instance.nativeaddLarge();
        // The loading panel and the large native ad stay up for three seconds before the scene
        // changes.
        yield return new WaitForSeconds(3f);
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTop();
        SceneManager.LoadScene("gamePlay");
    }

    public void carSelect()
    {
        levelPanel[1].SetActive(false);
        levelPanel[2].SetActive(true);
        AdsManager.Instance.nativeaddmedium();
        AdsManager.Instance.HideBanner();
    }

    public void onNextCarSelect()
    {
        print("Next");
        // GameObject.Find returns only active objects, so the branch taken depends on which car is
        // shown; Next wraps from car_4 back to car_1. A car counts as owned when its key holds the
        // string purchase, which hides the price and buy button.
        if (GameObject.Find("car_1"))
        {
            Car[0].SetActive(false);
            Car[1].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 1);
            if (PlayerPrefs.GetString("car_2") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "5000 $";
            }
        }
        else if (GameObject.Find("car_2"))
        {
            Car[1].SetActive(false);
            Car[2].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 2);
            if (PlayerPrefs.GetString("car_3") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "15000 $";
            }
        }
        else if (GameObject.Find("car_3"))
        {
            Car[2].SetActive(false);
            Car[3].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 3);
            if (PlayerPrefs.GetString("car_4") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "30000 $";
            }

        }
        else if (GameObject.Find("car_4"))
        {
            Car[3].SetActive(false);
            // Car[0] has no price, so its buy controls are hidden on both ways of reaching it.
            Car[0].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 0);
            purchaseButton.SetActive(false);
            pricePanel.SetActive(false);
        }


    }

    /// <summary>
    /// Works like onNextCarSelect but steps backwards, wrapping from car_1 to car_4.
    /// </summary>
    public void onPreviousCarSelect()
    {
        if (GameObject.Find("car_1"))
        {
            Car[0].SetActive(false);
            Car[3].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 3);
            if (PlayerPrefs.GetString("car_4") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "30000 $";
            }
        }
        else if (GameObject.Find("car_2"))
        {
            Car[1].SetActive(false);
            Car[0].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 0);
            purchaseButton.SetActive(false);
            pricePanel.SetActive(false);
        }
        else if (GameObject.Find("car_3"))
        {
            Car[2].SetActive(false);
            Car[1].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 1);
            if (PlayerPrefs.GetString("car_2") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "5000 $";
            }
        }
        else if (GameObject.Find("car_4"))
        {
            Car[3].SetActive(false);
            Car[2].SetActive(true);
            PlayerPrefs.SetInt("carSelect", 2);
            if (PlayerPrefs.GetString("car_3") == "purchase")
            {
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                purchaseButton.SetActive(true);
                pricePanel.SetActive(true);
                price.text = "15000 $";
            }
        }
    }

    public void onCarPurchaseClick()
    {
        // Only cars 2 to 4 can be bought; with car_1 shown nothing happens. Example: with 6000
        // cash, buying car_2 leaves 1000, while with 4000 the not-enough-cash panel opens instead.
        if (GameObject.Find("car_2"))
        {
            if (PlayerPrefs.GetFloat("playerCash") >= 5000f)
            {
                float cash = PlayerPrefs.GetFloat("playerCash") - 5000f;
                PlayerPrefs.SetFloat("playerCash", cash);
                PlayerPrefs.SetString("car_2", "purchase");
                // The on-screen balance is updated here because calculatePlayerCash runs only from
                // Start.
                playerCash.text = cash.ToString() +" $";
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                levelPanel[4].SetActive(true);
            }
        }
        else if (GameObject.Find("car_3"))
        {
            if (PlayerPrefs.GetFloat("playerCash") >= 15000f)
            {
                float cash = PlayerPrefs.GetFloat("playerCash") - 15000f;
                PlayerPrefs.SetFloat("playerCash", cash);
                PlayerPrefs.SetString("car_3", "purchase");
                playerCash.text = cash.ToString() + " $";
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                levelPanel[4].SetActive(true);
            }
        }
        else if (GameObject.Find("car_4"))
        {
            if (PlayerPrefs.GetFloat("playerCash") >= 30000f)
            {
                float cash = PlayerPrefs.GetFloat("playerCash") - 30000f;
                PlayerPrefs.SetFloat("playerCash", cash);
                PlayerPrefs.SetString("car_4", "purchase");
                playerCash.text = cash.ToString() + " $";
                pricePanel.SetActive(false);
                purchaseButton.SetActive(false);
            }
            else
            {
                levelPanel[4].SetActive(true);
            }
        }
    }


    /// <summary>
    /// Closes the not-enough-cash panel and shows the rewarded panel with a ten-second countdown
    /// run by startTime.
    /// </summary>
    public void adCash()
    {
        rewardedPaenl.SetActive(true);
        levelPanel[4].SetActive(false);
        waitTime = 10;
        StartCoroutine("startTime");
    }

    IEnumerator startTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            waitTime = waitTime - 1;
            waitTimeText.text = waitTime.ToString();
            // At zero the rewarded panel is hidden and the counter is reset to 10.
            if (waitTime == 0)
            {
                StopCoroutine("startTime");
                rewardedPaenl.SetActive(false);
                waitTime = 10;
            }
        }
    }

    public void more()
    {
        // Opens the developer's store listing.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Works");
    }

    public void rateus()
    {
       // Opens this game's store page so the player can rate it.
       Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.prado.stunts.mania");
    }
}
