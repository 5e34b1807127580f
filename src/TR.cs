/*
 * Shows a two-page first-run notice. Start shows Canvas unless "TR" is saved as "1", and otherwise
 * disables the collider. Each click release or Escape press moves one step: the first swaps the
 * Im1 images for the Im2 images, and the second hides Canvas, saves "1" and disables the collider.
 */
using UnityEngine;

public class TR : MonoBehaviour {

	public GameObject Im1_1;	//Объект рисунка
	public GameObject Im1_2;	//Объект рисунка
	public GameObject Im2_1;	//Объект рисунка
	public GameObject Im2_2;	//Объект рисунка
	public GameObject Canvas;	//Объект предупреждения при первом включении игры.

	private int a;				//Индикатор состояния рисунка

	void Start () {
		if (PlayerPrefs.GetString ("TR") != "1") {
			Canvas.SetActive (true);
		} else {
			transform.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	void OnMouseUp ()
	{
			// The a == 1 check comes before the block that raises a, so one input advances only
			// one page.
			if (a == 1) {
				Canvas.SetActive (false);
				PlayerPrefs.SetString ("TR", "1");
				transform.GetComponent<BoxCollider> ().enabled = false;
			}
			if (a == 0) {
				Im1_1.SetActive (false);
				Im1_2.SetActive (false);
				Im2_1.SetActive (true);
				Im2_2.SetActive (true);
				a++;
			}
	}
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (a == 1) {
				Canvas.SetActive (false);
				PlayerPrefs.SetString ("TR", "1");
				transform.GetComponent<BoxCollider> ().enabled = false;
			}
			if (a == 0) {
				Im1_1.SetActive (false);
				Im1_2.SetActive (false);
				Im2_1.SetActive (true);
				Im2_2.SetActive (true);
				a++;
			}
		}
	}
}
