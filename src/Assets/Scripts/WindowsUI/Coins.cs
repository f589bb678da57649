/*
 * Shows the user's coin count. It reads the count on enable, then polls it every checkTime seconds
 * of real time. A change is animated through a TextChangeAnimation added to the text on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{

    public Text text;
    public float checkTime = 0.5f;

    private float nowTime;
    private int nowMoney;
    private TextChangeAnimation textAnim;
    // Use this for initialization
    void Start()
    {
        nowTime = Time.realtimeSinceStartup;
    }

    void OnEnable()
    {
        nowMoney = Main.Sington().GetUserData().money;
        text.text = string.Empty + nowMoney;
    }


    void FreashCoins()
    {
        int money = Main.Sington().GetUserData().money;

        if (money == nowMoney)
        {
            return;
        }

        nowMoney = money;

        if (!textAnim)
        {
            textAnim = text.gameObject.AddComponent<TextChangeAnimation>();
        }

        textAnim.ChangeNum(nowMoney);
    }

    public void OnShop()
    {
      GameWindowInterface.OpenWindow(GameWindow.Shop);
    }

    // Update is called once per frame
    void Update()
    {

        // realtimeSinceStartup ignores timeScale, so polling continues while the game is paused.
        // With checkTime 0.5 and a last check at 10.0 s, the next one runs after 10.5 s.
        if (nowTime + checkTime < Time.realtimeSinceStartup)
        {
            nowTime = Time.realtimeSinceStartup;
            FreashCoins();
        }

    }
}
