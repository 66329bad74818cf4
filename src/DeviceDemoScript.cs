/*
 * Plays a two-stage path demo once demoNO is called. Update moves playerDemo node by node through
 * scene objects named "a" plus an index. When that index reaches finaltarget, playerDemo is
 * hidden, gamepath turns 180 degrees about z, and DeviceDemo starts moving through objects named
 * "b" plus an index. When the second index reaches the target, gamepath and DeviceDemo are hidden
 * and the path rotation is reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class DeviceDemoScript : MonoBehaviour
{

    public GameObject playerDemo;
    public GameObject DeviceDemo;
    public GameObject demoparking;
    public GameObject demobutton;
    public GameObject gamepath;

    Quaternion playerpathdirection = Quaternion.Euler(0, 0, 180);
    Quaternion normalpathdirection = Quaternion.Euler(0, 0, 0);

    private float Timer;
    public float MoveSpeed=18.0f;

    /// <summary>
    /// Each stage ends when its index reaches 49. The step counters also start at 49, so each piece
    /// visits nodes 0 to 48.
    /// </summary>
    private int finaltarget=49;
    int tempdiceplayer=49;
    int tempdicedevice=49;

    public int b1paCnode = 0;
    public int b1pbCnode = 0;

    bool showdemo = false;
    bool showopponentdemo = false;
    static Vector3 b1pAcpholder;
    static Vector3 b1pBcpholder;




    void Start()
	{
	}
	public void demoNO() {
		showdemo = true;
		gamepath.SetActive(true);
	}


	void CheckNodebp1a() {
		if (b1paCnode >= finaltarget)
		{
            playerDemo.SetActive(false);
            showdemo = false;
            showopponentdemo = true;
            gamepath.transform.rotation = playerpathdirection;
		}
		else {
			b1pAcpholder = GameObject.Find("a" + b1paCnode.ToString()).transform.position;
		}
	}

	public void TranslateDemo1()
    {

        // Lerp factor per Update call: with a 0.02 s fixed step and MoveSpeed 18 it is 0.36, so
        // each frame closes 36% of the remaining gap.
        Timer = Time.fixedDeltaTime * MoveSpeed;
        b1pAcpholder = GameObject.Find("a" + b1paCnode.ToString()).transform.position;
        if (playerDemo.transform.position != b1pAcpholder)
        {
            playerDemo.transform.position = Vector3.Lerp(playerDemo.transform.position, b1pAcpholder, Timer);
        }
        else
        {
            if (tempdiceplayer > 0)
            {
                // The index advances before the check, so arriving at node 48 makes it 49 and ends
                // the stage before anything named a49 is looked up.
                b1paCnode++;
                CheckNodebp1a();
                tempdiceplayer--;
            }
        }
    }


    void CheckNodebp2a()
    {
        if (b1pbCnode >= finaltarget)
        {
			gamepath.SetActive(false);
			DeviceDemo.SetActive(false);
			showdemo = false;
			showopponentdemo = false;
			gamepath.transform.rotation = normalpathdirection;
        }
        else {
	        b1pBcpholder = GameObject.Find("a"+b1pbCnode.ToString()).transform.position;
        }
    }

    public void TranslateDemo2() {

        Timer = Time.fixedDeltaTime * MoveSpeed;
		b1pBcpholder = GameObject.Find("b" + b1pbCnode.ToString()).transform.position;

		if (DeviceDemo.transform.position != b1pBcpholder) {
			DeviceDemo.transform.position = Vector3.Lerp(DeviceDemo.transform.position, b1pBcpholder, Timer);
		}
		else
		{
			if (tempdicedevice > 0) {
				b1pbCnode++;
				CheckNodebp2a();
				tempdicedevice--;
			}
		}
    }



	void Update()
    {
        if (showdemo == true && tempdiceplayer>=0)
        {
		      TranslateDemo1();
        }
        if(showopponentdemo== true && tempdicedevice >= 0) {
            TranslateDemo2();
        }
    }
}
