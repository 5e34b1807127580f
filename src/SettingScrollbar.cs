/*
 * Turns a Scrollbar into a two-state sound switch: value 0 means on (green, "Sound - On") and
 * value 1 means off (red, "Sound - Off"). Start restores the state from the "Sound" string in
 * PlayerPrefs. Dragging and releasing snap the bar to the nearer end, save the string and set the
 * volumes. SetVolume gives every listed source the same volume, except Sounds2, which gets its own
 * level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SettingScrollbar : MonoBehaviour, IDragHandler, IPointerUpHandler
{
	public GameObject Sound;		//Третий звук, проигрывается при отпускании скролла.
	public Text text;				//Объект Text(Информационный текст для вывода текущего типа звука). On\Off

	/// <summary>
	/// Read only in Start.
	/// </summary>
	private string inspection;		//Удерживает текущее состояние типа звука.					

	public GameObject Sounds;		
	public GameObject Sounds2;
	public GameObject Star;

	public GameObject Sound1_1;
	public GameObject Sound1_2;
	public GameObject Sound2_1;
	public GameObject Sound2_2;
	public GameObject Sound3_1;
	public GameObject Sound3_2;
	public GameObject Sound4_1;
	public GameObject Sound4_2;
	public GameObject Sound4_3;

	void Start ()									//Определеяет на сцене положение скроллбара звука исходя из выбранного раньше типа. И поднструку текст.	
	{
		// If the saved value is neither "On" nor "Off", neither branch runs and the bar keeps its
		// scene state.
		inspection = PlayerPrefs.GetString ("Sound");
		if (inspection == "On") {
			SetVolume (1, 0.2f);
			GetComponent<Image> ().color = Color.green;
			GetComponent<Scrollbar> ().value = 0;
			text.text = "Sound - On";
		} else if (inspection == "Off") {
			SetVolume (0, 0f);
			GetComponent<Scrollbar> ().value = 1;
			GetComponent<Image> ().color = Color.red;
			text.text = "Sound - Off";
		}
	}

	public void OnPointerUp(PointerEventData eventData)		//Выполняется после нажатия пальцем на экран.
	{
		// The threshold is 0.5, so a release at 0.3 turns sound on and snaps the bar to 0. Only
		// this on branch plays the release sound.
		if (GetComponent<Scrollbar> ().value < 0.5) {
			Sound.GetComponent<Sound> ().SoundOn ();
			GetComponent<Image> ().color = Color.green;
			GetComponent<Scrollbar> ().value = 0;
			text.text = "Sound - On";
			PlayerPrefs.SetString ("Sound", "On");
			SetVolume (1,0.2f);
		} else {
			GetComponent<Scrollbar> ().value = 1;
			GetComponent<Image> ().color = Color.red;
			text.text = "Sound - Off";
			PlayerPrefs.SetString ("Sound", "Off");
			SetVolume (0, 0f);
		}
	}
		
	public void OnDrag(PointerEventData eventData)			//Выполняется во время пролистывания пальца на экране.						
	{
		// This runs on every drag event, so the bar jumps to an end mid-drag and the choice is
		// saved on each event.
		if (GetComponent<Scrollbar> ().value < 0.5) {
			GetComponent<Image> ().color = Color.green;
			GetComponent<Scrollbar> ().value = 0;
			text.text = "Sound - On";
			PlayerPrefs.SetString ("Sound", "On");
			SetVolume (1,0.2f);
		} else {
			GetComponent<Scrollbar> ().value = 1;
			GetComponent<Image> ().color = Color.red;
			text.text = "Sound - Off";
			PlayerPrefs.SetString ("Sound", "Off");
			SetVolume (0, 0f);
		}
	}
	/// <summary>
	/// a is an int, so the main sources are either silent or at full volume; Sounds2 gets 0.2 when
	/// on.
	/// </summary>
	private void SetVolume(int a,float b)					//Вспомогательная фунцкция, котороя изменяет состояние музыки	
	{
		Sounds.GetComponent<AudioSource> ().volume = a;
		Sounds2.GetComponent<AudioSource> ().volume = b;
		Star.GetComponent<AudioSource> ().volume = a;
		Sound1_1.GetComponent<AudioSource> ().volume = a;
		Sound1_2.GetComponent<AudioSource> ().volume = a;
		Sound2_1.GetComponent<AudioSource> ().volume = a;
		Sound2_2.GetComponent<AudioSource> ().volume = a;
		Sound3_1.GetComponent<AudioSource> ().volume = a;
		Sound3_2.GetComponent<AudioSource> ().volume = a;
		Sound4_1.GetComponent<AudioSource> ().volume = a;
		Sound4_2.GetComponent<AudioSource> ().volume = a;
		Sound4_3.GetComponent<AudioSource> ().volume = a;
	}
}
