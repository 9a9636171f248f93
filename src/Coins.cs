/*
 * Shows the player's money in a text field. OnEnable writes the amount at once, and Update polls
 * every checkTime seconds of real time, so it is unaffected by Time.timeScale. A change is
 * animated through a TextChangeAnimation that is added on the first change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public Text text;

    private float nowTime;
    public float checkTime = 0.5f;

    private int nowMoney = 0;

    private TextChangeAnimation textAnim;
    void Start()
    {
        nowTime = Time.realtimeSinceStartup;
    }

    void OnEnable()
    {
        nowMoney = Main.Sington().GetUserData().money;
        text.text = "" + nowMoney;
    }

    void FreashCoins()
    {
        int mMoney = Main.Sington().GetUserData().money;
        if (mMoney == nowMoney)
        {
            return;
        }
        nowMoney = mMoney;

        if(!textAnim)
        {
            textAnim = text.gameObject.AddComponent<TextChangeAnimation>();
        }
        textAnim.ChangeNum(nowMoney, null, false, 0.5f);
    }

    public void OnShop()
    {
        GameWindowInterface.OpenWindow(GameWindow.Shop);
    }

    void Update()
    {
        if (nowTime + checkTime < Time.realtimeSinceStartup)
        {
            nowTime = Time.realtimeSinceStartup;
            FreashCoins();
        }
    }
}
