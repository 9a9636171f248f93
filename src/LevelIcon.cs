/*
 * Draws one level-select tile and starts that level when it is tapped while unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour {


	public Text levelText;
	public Image lockimage;
	public Image[] stars;
	public Image star;
	public int level;
	public int starCount;
	public bool islock;




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetLock()
	{
		islock = true;
		lockimage.enabled = true;
		star.transform.localScale = Vector3.zero;
		levelText.enabled = false;
	}

	public void SetUnLock()
	{
		islock = false;
		lockimage.enabled = false;
		star.transform.localScale = Vector3.one;
		levelText.enabled = true;
		levelText.text = string.Empty + level;
		// Lights the first starCount stars; with three stars and a starCount of 2, the third gets
		// a zero-alpha grey and is hidden.
		for(int i = 0; i < stars.Length; i++)
		{
			if(i < starCount)
			{
				stars[i].color = Color.white;
			}else
			{
				stars[i].color = new Color(0.3F,0.3F,0.3F,0F);
			}
		}
	}



	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		// Locked tiles only play the click sound; unlocked ones store the level in user data
		// before the ingame scene loads.
		if(!islock)
		{
			Main.Sington().GetUserData().nowlevel = level;
			Loading.LoadScene("ingame","Loading");
			GoogleAnalyticsV4.instance.LogEvent ("PlayLevel", "Level"+ level, "money", 0);
		}
	}
}
