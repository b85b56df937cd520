/*
 * One table tile on the selection panel. initialize places it in a two-column grid and shows
 * either its required level or its coin range. A click on an unlocked tile picks a bet from the
 * player's coins, or uses the last bet set on it, then opens the money selection popup with that
 * bet and logs the table choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TableSelectionScript : MonoBehaviour, IPointerClickHandler
{
    public Data.TableInfo info;
    public Image bg;

    /// <summary>
    /// Null until SetLastBet is called; once set, playNow offers this bet instead of computing one.
    /// </summary>
    private long? lastBet;

    // Use this for initialization
    void Start()
    {

    }

    public void initialize(Data.TableInfo info, Sprite bgSprite)
    {
        this.info = info;
        // Even indexes go left (x -260) and odd ones right (x 260), and each pair is a row 440
        // lower starting at y -230, so index 3 lands at (260, -670).
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2((info.index % 2 == 0 ? -260f : 260f), -230 + (info.index / 2) * -440);
        Vector2 anchor = new Vector2(0.5f, 1);
        this.gameObject.GetComponent<RectTransform>().anchorMin = anchor;
        this.gameObject.GetComponent<RectTransform>().anchorMax = anchor;
        bg.sprite = bgSprite;
        bg.type = Image.Type.Sliced;

        updateValues();
    }

    public void updateValues()
    {
        this.enabled = true;

        // Below the table's level, the locked child shows the required level; otherwise, the
        // unlocked child shows the coin range.
        if (Data.SaveLoad.userData.getLevel() < info.level)
        {
            this.gameObject.transform.FindChild("unlocked_table").gameObject.SetActive(false);
            this.gameObject.transform.FindChild("locked_table").gameObject.SetActive(true);

            Text levelTxt = this.gameObject.transform.FindChild("locked_table").FindChild("level_text").GetComponent<Text>();
            levelTxt.text = "LEVEL " + info.level;
        }
        else
        {
            this.gameObject.transform.FindChild("unlocked_table").gameObject.SetActive(true);
            this.gameObject.transform.FindChild("locked_table").gameObject.SetActive(false);

            Text minTxt = this.gameObject.transform.FindChild("unlocked_table").FindChild("table_min_text").GetComponent<Text>();
            Text maxTxt = this.gameObject.transform.FindChild("unlocked_table").FindChild("table_max_text").GetComponent<Text>();

            minTxt.text = info.minCoin.ToString();
            maxTxt.text = info.maxCoin.ToString();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void playTable(long bet)
    {
        PopupScript.getInstance().initializeTableMoneySelection(this, bet);
        PopupScript.getInstance().show();

        GoogleAnalytics.getInstance().LogEvent(EventCategory.TABLE_EVENT, EventActionType.SELECT_TABLE, "", info.level);
    }

    public void playNow()
    {
        if (Data.SaveLoad.userData.coin >= info.minCoin)
        {
            // A remembered bet larger than the current coins opens nothing; the ?? fallback is
            // never taken because lastBet is non-null here.
            if (lastBet != null)
            {
                if (lastBet <= Data.SaveLoad.userData.coin)
                {
                    playTable(lastBet ?? info.minCoin);
                }
            }
            else
            {
                // Players with more than the maximum get a fraction of it: with max 1000, 5000
                // coins give 1000, 3000 give 500 and 1500 give 250.
                if (Data.SaveLoad.userData.coin > info.maxCoin)
                {
                    if (Data.SaveLoad.userData.coin > info.maxCoin * 4)
                    {
                        playTable(info.maxCoin);
                    }
                    else if (Data.SaveLoad.userData.coin > info.maxCoin * 2)
                    {
                        playTable(info.maxCoin / 2);
                    }
                    else
                    {
                        playTable(info.maxCoin / 4);
                    }
                }
                else
                {
                    // Otherwise the midpoint is used if coins exceed it, else the minimum: min 100
                    // and max 1000 give a midpoint of 550, so 700 coins bet 550 and 400 coins bet
                    // 100.
                    if (info.minCoin + (info.maxCoin - info.minCoin) / 2 < Data.SaveLoad.userData.coin)
                    {
                        playTable(info.minCoin + (info.maxCoin - info.minCoin) / 2);
                    }
                    else
                    {
                        playTable(info.minCoin);
                    }
                }
            }
        }
        else
        {
            PopupScript.getInstance().initializeNotification("ERROR", "You do not have enough coins to play at this table.", false);
            PopupScript.getInstance().show();
            return;
        }
        
    }

    public void SetLastBet(long bet)
    {
        lastBet = bet;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Locked tables ignore clicks and play no sound.
        if (info.level > Data.SaveLoad.userData.getLevel())
        {
            return;
        }

        SoundControlScript.getInstance().playSound(SoundsName.CLICK);
        playNow();
    }
}
