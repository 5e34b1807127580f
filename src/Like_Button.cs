/*
 * Restores and saves a one-to-five star rating kept under "Stars_Like" in PlayerPrefs. startStar
 * reads the saved rating and replays the matching button's click, so that button's listeners
 * redraw the stars. SetStars records a new choice, and GoSiteORExit saves it only when it changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Like_Button : MonoBehaviour {

	public Sprite star1;
	public Sprite star2;

	public Button but1;
	public Button but2;
	public Button but3;
	public Button but4;
	public Button but5;

	/// <summary>
	/// Static, so every Like_Button instance reads and writes the same rating.
	/// </summary>
	private static int _stars;

	void Start () {
	
	}

	public void startStar()
	{
		// A missing key reads as 0, so no button fires.
		_stars = PlayerPrefs.GetInt ("Stars_Like");
		if (_stars == 1) {
			but1.onClick.Invoke ();
		} 
		else if (_stars == 2) {
			but2.onClick.Invoke ();
		}
		else if (_stars == 3) {
			but3.onClick.Invoke ();
		}
		else if (_stars == 4) {
			but4.onClick.Invoke ();
		}
		else if (_stars == 5) {
			but5.onClick.Invoke ();
		}
	}

	public void GoGP_Like()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.PelveTix.OldPhone3D");
	}

	public void GoGP_Buy()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.PelveTix.OldPhone3DPro");
	}

	public void SetStar1()
	{
		GetComponent<Image> ().sprite = star1;
	}

	public void SetStar2()
	{
		GetComponent<Image> ().sprite = star2;
	}

	public void SetStars(int _s)
	{
		_stars = _s;
	}

	public void GoSiteORExit()
	{
		if (PlayerPrefs.GetInt ("Stars_Like") != _stars) {
			PlayerPrefs.SetInt ("Stars_Like", _stars);
			// Example: saved 2, chosen 4, so 4 is saved and the page opens. Choosing 4 again does
			// nothing because it is unchanged.
			if (_stars > 3) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.PelveTix.OldPhone3D");
			}
		}
	}

	public void Cancel()
	{
		// Puts the star1 sprite back on all five buttons.
		but1.GetComponent<Image> ().sprite = star1;
		but2.GetComponent<Image> ().sprite = star1;
		but3.GetComponent<Image> ().sprite = star1;
		but4.GetComponent<Image> ().sprite = star1;
		but5.GetComponent<Image> ().sprite = star1;
	}
}
