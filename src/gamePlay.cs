/*
 * Handles the player's trigger contacts during a level. A finish trigger unlocks the next level
 * and, after a one-second delay, shows the completion panel and awards cash. A fail trigger
 * freezes the body and shows the fail panel, and checkpoint triggers raise the save count. UI is
 * driven through the scene's playUI instance, and progress and cash are kept in PlayerPrefs, where
 * the main menu reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class gamePlay : MonoBehaviour
{   
    private void OnTriggerEnter(Collider other)
    {
        // The playUI instance is looked up on every trigger contact, including contacts whose tag
        // matches nothing below.
        playUI playUiSc = (playUI)FindObjectOfType(typeof(playUI));
        
        if (other.gameObject.CompareTag("levelComplete"))
        {
            GameObject.FindWithTag("levelCamera").GetComponent<Camera>().enabled = true;
            // AudioListener.volume is global, so this silences every audio source until something
            // sets it back.
            AudioListener.volume = 0.0f;
            levelManager();
            playUiSc.controllPanel.SetActive(false);
            // The coroutine is started by name, so this string must match the method name exactly.
            StartCoroutine("levelComplet");
        }

        if (other.gameObject.CompareTag("levelFail"))
        {
            playUiSc.levelFailPanel.SetActive(true);
            playUiSc.controllPanel.SetActive(false);
            playUiSc.rewardedPanel.SetActive(false);
            // Freezing every position and rotation axis stops the body where it touched the fail
            // trigger.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.HideBanner();
            AudioListener.volume = 0f;
            // The respawn button is offered only while the respawn count is above zero.
            if(playUI.respawnCouter>0)
            playUiSc.levelFailRespawnButon.SetActive(true);
        }

        if (other.gameObject.CompareTag("CheckPoint"))
        {
            playUI.saveNumber++;
            // Disabling the collider and renderer keeps the same checkpoint from counting twice;
            // the four checkpoint tags are handled alike.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

        if (other.gameObject.CompareTag("CheckPoint_1"))
        {
            playUI.saveNumber++;
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

        if (other.gameObject.CompareTag("CheckPoint_2"))
        {
            playUI.saveNumber++;
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

        if (other.gameObject.CompareTag("CheckPoint_3"))
        {
            playUI.saveNumber++;
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;

        }

        print(playUI.saveNumber);
    }


    public void levelManager()
    {
        // The next level unlocks only when the level just finished is the highest unlocked one and
        // fewer than 20 are open. Example: levelNum 3 with level 2 gives 2 + 1 == 3, so levelNum
        // becomes 4; replaying level 0 leaves it at 3.
        int levelNum = PlayerPrefs.GetInt("levelNum",1);
        print(levelNum);
        if (levelNum < 20)
        {
            if (PlayerPrefs.GetInt("level") + 1 == levelNum)
            {
                levelNum = levelNum + 1;
                PlayerPrefs.SetInt("levelNum", levelNum);
            }
        }
    }

    IEnumerator levelComplet()
    {
        yield return new WaitForSeconds(1f);
        playUI playUiSc = (playUI)FindObjectOfType(typeof(playUI));
        playUiSc.levelCompletePanel.SetActive(true);
        float cash = PlayerPrefs.GetFloat("playerCash");
        // The int overload of Random.Range excludes its upper bound, so 1500 to 1999 is added to
        // the stored cash.
        cash = UnityEngine.Random.Range(1500, 2000) + cash;
        PlayerPrefs.SetFloat("playerCash", cash);
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.HideBanner();
    }

}
