/*
 * Menu-scene controller that swaps between the shop and main panels and skins the menu sausage
 * with the sprite saved under PlaySelected. Awake resets Time.timeScale to 1 because timeScale is
 * global, survives scene loads, and is set to 0.15 while aiming in SausageDirect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GGameManager : MonoBehaviour
{
    public GameObject shopPanel, otherPanel, hand, player;
    public Sprite[] spriteGroup;
    public Service service;

    void Awake()
    {
        ChangeColor();
        Time.timeScale = 1;
    }

    public void ShopBtnClick()
    {
        shopPanel.SetActive(true);
        otherPanel.SetActive(false);
        hand.SetActive(false);
        player.SetActive(false);
    }

    public void Back()
    {
        otherPanel.SetActive(true);
        shopPanel.SetActive(false);
        hand.SetActive(true);
        player.SetActive(true);
        ChangeColor();
    }

    public void ChangeColor()
    {
        // Index 0 is the default when nothing is saved. Every child of player needs a
        // SpriteRenderer, and the index must fall within spriteGroup.
        int index = PlayerPrefs.GetInt("PlaySelected");
        foreach (Transform child in player.transform)
        {
            child.GetComponent<SpriteRenderer>().sprite = spriteGroup[index];
        }
    }

    public void BackMain()
    {
        service.CallUIType();
        SceneManager.LoadScene(Service.scene01);
        Destroy(GameObject.Find("Sound Manger"));
    }

}
