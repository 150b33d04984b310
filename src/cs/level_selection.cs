/*
 * Builds the level-select screen from saved progress and starts loading the chosen level. set_btn
 * reads the mode and the map or story choice from PlayerPrefs, locks every button, then unlocks as
 * many leading buttons as the saved highest level for that choice. level_select stores the picked
 * level number, shows the loading object and, after a two-second coroutine delay, loads scene
 * index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class level_selection : MonoBehaviour {
    /// <summary>
    /// Buttons in level order; index i stands for level i + 1, since set_btn unlocks from index 0
    /// upward.
    /// </summary>
    public GameObject[] level_btn;
    public GameObject loading;
    private int hl; //Highest Level

    void Start () {
        StartCoroutine(ini_add()); //ini_add
    }
	
	void Update () {
		
	}

    private IEnumerator ini_add(){
        yield return new WaitForSeconds(0.5f);
    }

    public void set_btn(){
        // Every button is locked first, so a mode or choice outside the handled values leaves the
        // whole list locked.
        for (int i = 0; i < level_btn.Length; i++) {
            level_btn[i].GetComponent<Button>().interactable = false;
        }
        if(PlayerPrefs.GetInt("SelectMode") == 1){
            hl = 0;
            // Mode 1 picks the key by SelectMap 1 to 10; any other map value keeps hl at 0, so
            // nothing unlocks.
            if(PlayerPrefs.GetInt("SelectMap") == 1){
                hl = PlayerPrefs.GetInt("HighestLevelM1");
            }else if(PlayerPrefs.GetInt("SelectMap") == 2){
                hl = PlayerPrefs.GetInt("HighestLevelM2");
            }else if(PlayerPrefs.GetInt("SelectMap") == 3){
                hl = PlayerPrefs.GetInt("HighestLevelM3");
            }else if(PlayerPrefs.GetInt("SelectMap") == 4){
                hl = PlayerPrefs.GetInt("HighestLevelM4");
            }else if(PlayerPrefs.GetInt("SelectMap") == 5){
                hl = PlayerPrefs.GetInt("HighestLevelM5");
            }else if(PlayerPrefs.GetInt("SelectMap") == 6){
                hl = PlayerPrefs.GetInt("HighestLevelM6");
            }else if(PlayerPrefs.GetInt("SelectMap") == 7){
                hl = PlayerPrefs.GetInt("HighestLevelM7");
            }else if(PlayerPrefs.GetInt("SelectMap") == 8){
                hl = PlayerPrefs.GetInt("HighestLevelM8");
            }else if(PlayerPrefs.GetInt("SelectMap") == 9){
                hl = PlayerPrefs.GetInt("HighestLevelM9");
            }else if(PlayerPrefs.GetInt("SelectMap") == 10){
                hl = PlayerPrefs.GetInt("HighestLevelM10");
            }

            // hl is a count: a stored 3 unlocks indices 0 to 2, and it must not exceed
            // level_btn.Length.
            for (int i = 0; i < hl; i++) {
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }else if(PlayerPrefs.GetInt("SelectMode") == 2){
            // Mode 2 reads the chosen story's own key; hl is not reset here, but it is only read
            // inside the matching branch.
            if(PlayerPrefs.GetInt("SelectStory") == 1){
                hl = PlayerPrefs.GetInt("HighestLevelS1");
                for (int i = 0; i < hl; i++) {
                    level_btn[i].GetComponent<Button>().interactable = true;
                }
            }
            if(PlayerPrefs.GetInt("SelectStory") == 2){
                hl = PlayerPrefs.GetInt("HighestLevelS2");
                for (int i = 0; i < hl; i++) {
                    level_btn[i].GetComponent<Button>().interactable = true;
                }
            }
            if(PlayerPrefs.GetInt("SelectStory") == 3){
                hl = PlayerPrefs.GetInt("HighestLevelS3");
                for (int i = 0; i < hl; i++) {
                    level_btn[i].GetComponent<Button>().interactable = true;
                }
            }
        }
    }
    public void level_select(int level_no){
        if(level_no == 1){
            PlayerPrefs.SetInt("SelectLevel",level_no);
            loading.SetActive(true);
        }else{
            PlayerPrefs.SetInt("SelectLevel",level_no);
            loading.SetActive(true);
        }
        // SelectLevel is written before the delayed load, so it is already in PlayerPrefs when
        // scene 1 starts.
        StartCoroutine("loadNext");
    }
    private IEnumerator loadNext(){
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(1);
    }
}
