/*
 * Drives the gameplay scene. On Awake it reads the saved level and car choice from PlayerPrefs,
 * activates that level's root object, picks one of two skyboxes, spawns a clone of the chosen car
 * at the object tagged "CheckPoint" and points the RCC camera at it. UI button handlers then
 * pause, resume, restart, go home or advance, each restoring Time.timeScale and
 * AudioListener.volume, and some call AdsManager.Instance. Respawn and levelFailRespawn share the
 * static saveNumber and respawnCouter, which choose the checkpoint to return to and limit how many
 * respawns remain before the rewarded panel appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playUI : MonoBehaviour {

    /// <summary>
    /// Level root objects indexed by the saved "level" value; Awake activates only the entry at
    /// that index, for values 0 to 19.
    /// </summary>
    public GameObject[] levels;

    /// <summary>
    /// Car objects indexed by the saved "carSelect" value; every spawn and respawn clones the
    /// selected entry with Instantiate rather than moving it.
    /// </summary>
    public GameObject[] Cars;

    public GameObject levelPause;

    public GameObject loadingPanel;

    /// <summary>
    /// Holds the most recently spawned player car; each spawn overwrites it, and the previous car
    /// is found again by its "Player" tag when it must be destroyed.
    /// </summary>
    public GameObject temp;

    public GameObject rewardedPanel;

    public GameObject levelFailPanel;

    public GameObject levelCompletePanel;

    public GameObject controllPanel;

    public Material skyBox1;

    public Material skyBox2;

    public Text counterText;

    /// <summary>
    /// Index of the checkpoint Respawn returns to: 0 uses the "CheckPoint" tag and 1 to 3 use
    /// "CheckPoint_1" to "CheckPoint_3". Being static, it is reachable without a reference to this
    /// component and keeps its value across scene loads, so Awake resets it to -1 on each load.
    /// </summary>
    public static int saveNumber=-1;

    /// <summary>
    /// Respawns left before Respawn shows rewardedPanel instead; static like saveNumber, so Awake
    /// resets it to 2 whenever the scene loads.
    /// </summary>
    public static int respawnCouter=2;

    public GameObject levelFailRespawnButon;

    void Awake()
    {
        saveNumber = -1;
        respawnCouter = 2;
        // Targets the camera at the Cars entry itself first; each case below retargets it at the
        // spawned clone, so this target only stays when the saved level is outside 0 to 19.
        GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = Cars[PlayerPrefs.GetInt("carSelect")].transform;
        Cars[0].SetActive(true);

        // PlayerPrefs.GetInt returns 0 when "level" was never saved, so a first run plays level 0.
        // Every case does the same four steps and differs only in the index and skybox: skyBox1
        // for 0, 3, 5, 7, 8, 10, 12, 13, 15, 16 and 18, skyBox2 for the rest. Example: level 4
        // activates levels[4], sets skyBox2 and spawns at CheckPoint. Any other value matches no
        // case, so no level is activated and no car is spawned.
        switch (PlayerPrefs.GetInt("level"))
        {
            case 0:
                RenderSettings.skybox = skyBox1;
                levels[0].SetActive(true);
                // Clones the selected car at the position and rotation of the object tagged
                // "CheckPoint", then tags the clone "Player" so Respawn can find and destroy it
                // later, and retargets the camera at it.
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 1:
                RenderSettings.skybox = skyBox2;
                levels[1].SetActive(true);
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                    break;
            case 2:
                levels[2].SetActive(true);
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                RenderSettings.skybox = skyBox2;
                break;
            case 3:
                levels[3].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 4:
                levels[4].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 5:
                levels[5].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 6:
                levels[6].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 7:
                levels[7].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 8:
                levels[8].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 9:
                levels[9].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 10:
                levels[10].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 11:
                levels[11].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 12:
                levels[12].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 13:
                levels[13].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 14:
                levels[14].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 15:
                levels[15].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 16:
                levels[16].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 17:
                levels[17].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 18:
                levels[18].SetActive(true);
                RenderSettings.skybox = skyBox1;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
            case 19:
                levels[19].SetActive(true);
                RenderSettings.skybox = skyBox2;
                temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                temp.tag = "Player";
                GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                break;
        }

      

    }
    
    

    public void onLevelPauseClick()
    {
        levelPause.SetActive(true);
        AudioListener.volume = 0;
        // Scales game time to a thousandth rather than zero, so time-scaled movement and physics
        // nearly stop; every other handler here sets it back to 1.
        Time.timeScale = 0.001F;

        // These ad calls are paired with onLevelResumeClick, which calls ShowBannerAtTop and
        // Nativealargedestroy on the way back.
        AdsManager.Instance.nativeaddLarge();
      
        AdsManager.Instance.HideBanner();

        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
    }

    public void onLevelResumeClick()
    {
        levelPause.SetActive(false);
        AudioListener.volume = 1;
        Time.timeScale = 1;

        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.Nativealargedestroy();
    
    }

    public void onRestartClick()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // SceneManager.LoadScene completes on the next frame, so the two AdsManager calls below
        // still run in this frame; reloading gamePlay runs Awake again, which resets saveNumber
        // and respawnCouter.
        SceneManager.LoadScene("gamePlay");

       
        AdsManager.Instance.Nativealargedestroy();
        AdsManager.Instance.ShowBannerAtTop();
    }

    /// <summary>
    /// Unlike restart and resume, this handler makes no AdsManager calls before switching to the
    /// loading scene.
    /// </summary>
    public void onHomeClick()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
         SceneManager.LoadScene("loading");
    }

    public void onNextLevelClick()
    {
        loadingPanel.SetActive(true);
        Time.timeScale = 1;
        // mainMenu.isNext is static, so the value set here is still there when the mainMenu scene
        // loads and its scripts run.
        mainMenu.isNext = true;
        AudioListener.volume = 1;
       SceneManager.LoadScene("mainMenu");
    }

    /// <summary>
    /// Hides whichever object is passed in, so a UI button event can close any panel without its
    /// own handler.
    /// </summary>
    public void setFalse(GameObject other)
    {
        other.SetActive(false);
    }

    public void Respawn()
    {
        // Example with the starting respawnCouter of 2: the first call respawns and leaves 1, the
        // second leaves 0, and the third shows rewardedPanel without respawning; counterText reads
        // 1, then 0, then 0.
        if (respawnCouter > 0)
        {
            // saveNumber picks the checkpoint tag; at -1, its value after Awake, or above 3 no
            // branch runs and no car is replaced, yet the counter below still drops by one.
            if (saveNumber == 0)
            {
                
                 // Destroy takes effect at the end of the frame, so the old car and the new clone
                 // briefly coexist; the old car is found by tag before the clone is tagged
                 // "Player", so this lookup cannot return the clone.
                 Destroy(GameObject.FindWithTag("Player"));
      
                    temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint").transform.position, GameObject.FindWithTag("CheckPoint").transform.rotation);
                    temp.tag = "Player";
                    GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
   
            }
            else if (saveNumber == 1)
            {
               
                    Destroy(GameObject.FindWithTag("Player"));

                    temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint_1").transform.position, GameObject.FindWithTag("CheckPoint_1").transform.rotation);
                    temp.tag = "Player";
                    GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
              
            }
            else if (saveNumber == 2)
            {
               
                    Destroy(GameObject.FindWithTag("Player"));
                    
                    temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint_2").transform.position, GameObject.FindWithTag("CheckPoint_2").transform.rotation);
                    temp.tag = "Player";
                    GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
                
            }
            else if (saveNumber == 3)
            {
       
                    Destroy(GameObject.FindWithTag("Player"));
                    
                    temp = Instantiate(Cars[PlayerPrefs.GetInt("carSelect")], GameObject.FindWithTag("CheckPoint_3").transform.position, GameObject.FindWithTag("CheckPoint_3").transform.rotation);
                    temp.tag = "Player";
                    GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar = temp.transform;
               
            }
            respawnCouter--;
        }
        else
        {
            rewardedPanel.SetActive(true);
        }
        
        // Runs on both paths, so the displayed count matches respawnCouter even when the rewarded
        // panel is shown.
        counterText.text = respawnCouter.ToString();
    }

    public void levelFailRespawn()
    {
        Cars[PlayerPrefs.GetInt("carSelect")].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        levelFailPanel.SetActive(false);
        levelFailRespawnButon.SetActive(false);
        // Time, sound and controls are restored and the fail panel closed before calling Respawn;
        // when respawnCouter is already 0, Respawn shows rewardedPanel instead of spawning a car.
        Time.timeScale = 1;
        controllPanel.SetActive(true);
        AudioListener.volume = 1;
        AdsManager.Instance.Nativealargedestroy();


        Respawn();

    }
}
