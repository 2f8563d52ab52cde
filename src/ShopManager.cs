/*
 * Runs the skin shop over the playGroup slots. Each slot has Buy, Select, Selected and Spendcoin
 * children, whose active states show whether the skin is unowned, owned or in use. Ownership is
 * saved in PlayerPrefs as BuyItem plus the index, and the chosen skin is saved as PlaySelected,
 * which GGameManager reads to paint the sausage. Coins come from GlobalValue, and a purchase
 * without enough coins can fall back to a rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public static ShopManager instance;
    private Transform play;
    public Transform[] playGroup;
    public Text coinText;
    private Text spendcoin;
    private Transform buy, select, selected;
    public Service service;
    public GameObject videoReward;
    private int playSelected;

    private void Awake()
    {
        instance = this;
        // Only the first 12 slots are checked, so playGroup must hold at least that many entries.
        for (int i = 0; i < 12; i++)
        {
            int BuyItem = PlayerPrefs.GetInt("BuyItem" + i, 0);
            if (BuyItem == 1)
            {
                UnSelectItem(i);
            }
        }

        playSelected = PlayerPrefs.GetInt("PlaySelected", 0);
        if (playSelected == 0)
        {
            SelectItem(playSelected);
        }
        else
        {
            SelectItem(playSelected);
            // Slot 0 is shown as owned without a BuyItem key. When another skin is in use, slot 0
            // gets Select instead of Selected.
            UnSelectItem(0);
        }
    }

    private void Start()
    {
        if (GlobalValue.VideoAppear == 1)
        {
            videoReward.SetActive(true);
        }
        else
        {
            videoReward.SetActive(false);
        }
    }

    public void SelectItem(int item)
    {
        Transform playGroup = this.playGroup[item];
        playGroup.Find("Buy").gameObject.SetActive(false);
        playGroup.Find("Select").gameObject.SetActive(false);
        playGroup.Find("Selected").gameObject.SetActive(true);
        playGroup.Find("Spendcoin").gameObject.SetActive(false);
    }

    public void UnSelectItem(int item)
    {
        Transform playGroup = this.playGroup[item];
        playGroup.Find("Buy").gameObject.SetActive(false);
        playGroup.Find("Select").gameObject.SetActive(true);
        playGroup.Find("Selected").gameObject.SetActive(false);
        playGroup.Find("Spendcoin").gameObject.SetActive(false);
    }

    public void ShopItemBuy(int item)
    {
        play = playGroup[item];
        spendcoin = play.Find("Spendcoin").GetComponent<Text>();
        // The price is read from the slot's Spendcoin label, which must parse as an integer.
        if (GlobalValue.Coin >= int.Parse(spendcoin.text))
        {
            buy = play.Find("Buy");
            select = play.Find("Select");
            selected = play.Find("Selected");
            buy.gameObject.SetActive(false);
            select.gameObject.SetActive(true);
            spendcoin.gameObject.SetActive(false);
            selected.gameObject.SetActive(false);
            GlobalValue.Coin -= int.Parse(spendcoin.text);
            PlayerPrefs.SetInt("BuyItem" + item, 1);

        }
        else
        {
            if (GlobalValue.VideoAppear == 1)
            {
                // The slot index is stored in Service.order_num3 before the video is requested.
                Service.order_num3 = item;
                service.CallVideo(1);

            }
            else
            {
                service.CallShowToast("金币不足");
            }

        }
    }

    public void ShopItemVideo(int item)
    {
        play = playGroup[item];
        spendcoin = play.Find("Spendcoin").GetComponent<Text>();
        buy = play.Find("Buy");
        select = play.Find("Select");
        selected = play.Find("Selected");
        buy.gameObject.SetActive(false);
        select.gameObject.SetActive(true);
        spendcoin.gameObject.SetActive(false);
        selected.gameObject.SetActive(false);
        PlayerPrefs.SetInt("BuyItem" + item, 1);
    }

    public void ShopItemSelect(int item)
    {
        // The previous choice is read before the new one is saved, so its slot goes back to
        // Select.
        UnSelectItem(PlayerPrefs.GetInt("PlaySelected", 0));
        SelectItem(item);
        PlayerPrefs.SetInt("PlaySelected", item);
    }

    void Update()
    {
        coinText.text = GlobalValue.Coin.ToString();
    }

    public void VideoReward()
    {
        service.CallVideo(0);
    }
}
