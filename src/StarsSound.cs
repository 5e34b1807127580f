using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Plays a click sound when a star is tapped.
/// </summary>
public class StarsSound : MonoBehaviour, IPointerClickHandler {

	public GameObject Click;		//Объект звука, проигрывающийся при нажатии на звезду.
	public void OnPointerClick(PointerEventData eventData)
	{
		Click.GetComponent<AudioSource> ().Play ();
	}
}
