/*
 * Shows a loading percentage over about five seconds, then loads the GamePlay scene; while the
 * quit dialog is open the counter stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameLoading : MonoBehaviour
{
    public TextMeshPro TxtVRam;
    public GameObject Dialog_Quit;
    bool isBack = false;

    void Start()
    {
        StartCoroutine(LoadingGame());
    }

    void Update()
    {
        // isBack mirrors whether the quit dialog is showing; Escape opens it.
        if (!Dialog_Quit.activeInHierarchy)
        {
            isBack = false;
            if (Input.GetKey(KeyCode.Escape))
            {
                Dialog_Quit.SetActive(true);
            }
        }
        else isBack = true;
    }

    void Init_Formulas()
    {
        Formulas.Instance.SetNewBaseHP(GameStatic.Level);
        Formulas.Instance.SetNewCostPlayer(GameStatic.PlayerLevel);

        if (GameStatic.Level > 2)
            Formulas.Instance.SetNewBaseGold();
    }

    IEnumerator LoadingGame()
    {
        float t = 0;
        while (t <= 5)
        {
            if (!isBack)
                t += 0.05f;
            // t runs from 0 to 5, so t = 2.5 shows 50%.
            TxtVRam.text = ((int)(t * 100 / 5)) + "%";
            yield return new WaitForSeconds(0.05f);
        }
        Application.LoadLevel("GamePlay");
    }
}
