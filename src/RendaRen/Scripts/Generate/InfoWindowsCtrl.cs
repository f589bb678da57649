/*
 * Shows a modal dialog built from the "Dialog" resource prefab and sends the player's answer back
 * to a caller by method name through SendMessage. The static AddInfo and AddWatchADInfo each
 * destroy any dialog still open, create a new one under the scene object named "FWindow", and
 * store the target object and callback names on it. OnYes, OnNo, Close and the reward-ad
 * completion then send the stored name to that target and destroy the dialog. The static sington
 * field tracks the one dialog that is currently open.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl: ZallalinComponent {

	public Text info;
	public Text moneyInfo;

	public Transform body;
	public UITween bgImage;

	/// <summary>
	/// Object that receives every callback this dialog sends; AddInfo and AddWatchADInfo set it.
	/// </summary>
	public GameObject messTarget;

	/// <summary>
	/// Method name that OnYes sends to messTarget; AddWatchADInfo stores its buy callback here, so
	/// in that dialog OnYes sends the buy callback.
	/// </summary>
	public string messFunction;
    public string noFunction;

	public GameObject ok;
	public GameObject yes;
	public GameObject no;
	public GameObject closeButton;
	public GameObject watchOBJ;
	public GameObject buyOBJ;
	public bool istip;

    public Text itembuyText;
    public Image buttonimage;
    public Sprite noad;
    public Sprite havead;
    public Sprite haveoil;
    public string watchadFunction;
    public string backcall;
    public bool isSingleButton;
    public GameObject BG;
    public GameObject NOADBG;
    public Image noADImage;
    public Sprite noADSprite;

    public GameObject close;

    public static string notEnoughtMoney="Not enough coins!\nDo you want to get some free coins?";

    public static string notAdCheckInternet = "No Ad Available!\n PLEASE CHECK YOUR INTERNET CONNECTION";


    /// <summary>
    /// The dialog currently open; each new dialog destroys the one held here and replaces it.
    /// </summary>
    static InfoWindowsCtrl sington;

	public  void OnYes()
	{
		
		messTarget.SendMessage(messFunction);
		Destroy(gameObject);
	}
	public void OnNo()
	{
		
		// An empty noFunction means no callback is sent; the dialog is destroyed either way.
		if (noFunction != string.Empty && messTarget != null)
		{
			messTarget.SendMessage(noFunction);
		}
		Destroy(gameObject);
	}

	public void PlayButton()
	{
		info.GetComponent<UITween>().Show();
	}

	public void PlayButton2()
	{
		if (istip)
		{
			ok.GetComponent<UITween>().Show();
		}
		else
		{
			buyOBJ.GetComponent<UITween>().Show();
			watchOBJ.GetComponent<UITween>().Show();
			yes.GetComponent<UITween>().Show();
			no.GetComponent<UITween>().Show();
		}
	}

	void Update()
	{
	}



	public void OnWatchAd()
	{
		// With no watch-ad callback stored, nothing happens and the dialog stays open.
		if (watchadFunction != string.Empty)
		{

        if(ZallalinSDK.Instance().IsRewardAdReady())
        {
                ZallalinSDK.Instance().WatchRewardAd(this);
        }
        else
        {
            // No ad is ready, so AddInfo replaces this dialog with a tip; its text matches the
            // no-ad check in AddInfo, which selects the NOADBG layout. Unity defers Destroy, so
            // the Close call after it still sends backcall to this dialog's target.
            AddInfo(gameObject, InfoWindowsCtrl.notAdCheckInternet, string.Empty, true, string.Empty, string.Empty);
            Close();
        }

        }

	}

    /// <summary>
    /// Runs when the reward ad finishes: it sends the watch-ad callback, and then Close also sends
    /// backcall and destroys the dialog.
    /// </summary>
    public override void OnRewardAdCompleted()
    {
        Debug.Log("看广告成功执行事件：" + watchadFunction);
        messTarget.SendMessage(watchadFunction);
        Close();
    }

	public void Close(){
		if (backcall != string.Empty) {
			messTarget.SendMessage (backcall);
		}
		Destroy (gameObject);
	}





    


    //用于创建对话框
    //参数1：是哪个对象被触发。参数点击是后调用的（是个回调方法
	public static void AddInfo(GameObject target,string info,string yesFunction ="",bool isTip=false,string nofunction="",string iteminfo="")
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
        // Loads and instantiates the Dialog prefab; the UITween Show calls below animate the info
        // text, the buttons and the background in.
        sington = ((GameObject)Object.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();


        sington.info.GetComponent<UITween>().Show();
        sington.ok.GetComponent<UITween>().Show();
        sington.yes.GetComponent<UITween>().Show();
        sington.no.GetComponent<UITween>().Show();
        sington.bgImage.Show();


        // Reparents the dialog under FWindow, then resets its scale and anchored position so that
        // it sits at its anchor wherever it was spawned.
        sington.transform.parent = GameObject.Find("FWindow").transform;

        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
		sington.noFunction = nofunction;
        sington.istip = isTip;
        if (iteminfo != string.Empty)
        {
            sington.moneyInfo.text = iteminfo;
        }

        // The layout is chosen from the message text. Text that contains any of these phrases,
        // such as notAdCheckInternet, shows NOADBG; any other text shows BG.
        if(info.Contains("No Ad Available")|| info.Contains("Please check your")||info.Contains("PLEASE CHECK YOUR"))
        {
            sington.SetNoAdTip();
        }
        else
        {
            sington.SetHaveAdTip();

        }

    }

    public void SetNoAdTip()
    {
        BG.gameObject.SetActive(false);
        NOADBG.gameObject.SetActive(true);
    }
    
    public void SetHaveAdTip()
    {
        BG.gameObject.SetActive(true);
        NOADBG.gameObject.SetActive(false);
    }


    //用于创建看视频对话框
    //参数1：是哪个对象被触发。参数点击是后调用的（是个回调方法s
    public static void AddWatchADInfo(GameObject target,string  info,string itemtext="",string buyFunction="",string watchadFunction="",string backcall="")
        {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
            sington = ((GameObject)Object.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();


            // This path uses SetShow for the info text and the buy and watch parts, and it never
            // shows ok, yes or no.
            sington.info.GetComponent<UITween>().SetShow();
            sington.buyOBJ.GetComponent<UITween>().SetShow();
            sington.watchOBJ.GetComponent<UITween>().SetShow();


            sington.transform.parent = GameObject.Find("FWindow").transform;

            sington.transform.localScale = Vector3.one;
            sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            sington.info.text = info;
            sington.itembuyText.text = itemtext;
            sington.messTarget = target;
            sington.messFunction = buyFunction;
            sington.watchadFunction = watchadFunction;
        sington.backcall = backcall;

        sington.bgImage.Show();


    }
		

}
