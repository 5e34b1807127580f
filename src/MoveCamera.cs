/*
 * Moves the camera on each physics step between its starting pose and a target pose (pos, rot),
 * easing or snapping according to the saved "CameraAnimation" setting (2 eases, 1 snaps). A click
 * on this object's collider toggles flag, enables the dial's NewBehaviourScript, hides the
 * settings button and turns off this object's and the handset's colliders. RuletkaFalse toggles
 * flag back and turns those colliders on again. While flag is set the camera heads to the target
 * and the canvas is shown; otherwise it heads back to the starting pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveCamera : MonoBehaviour {

	public Vector3 pos;									//Позиция камеры на сцене(телефона).
	public Quaternion rot;								//Поворот камеры на сцене(телефона).
	public float Speed;									//Скорость перемещения камеры.
	public Camera cam;									//Камера.
	private Vector3 vec_pos;							//Изначальная позиция.
	private Vector3 oper_pos;							//Изначальный вектор позиции.
	private Quaternion oper_rot;				 		//Изначальный вектор протации(телефона).
	private Quaternion vec_rot;				 			//Изначальная ротация(телефона).
	public bool flag;									//Флаг для перемещения камеры.
	public GameObject g4;								//Объект (Диск телефона).
	public GameObject _canvas;						    //Объект (Canvas). 
	public GameObject trybka;							//Объект Трубка(телефона).
	public Toggle Toggle;								//Объект Toggle(nastroyki).
	public GameObject But_Setting;						//Объект Настроек.

	/// <summary>
	/// Mirrors the saved setting and the Toggle: true eases, false snaps.
	/// </summary>
	private bool CameraAnimation = true;

	void Start () {
		// The starting pose is captured once here and is the destination of the return path.
		vec_pos = cam.transform.position; 		//Начальное положение камеры.
		vec_rot = cam.transform.localRotation;  //Начальное положение лакальной ротации камеры.

		// A missing key reads as 0, so on first run the value 2 (ease) is stored.
		if (PlayerPrefs.GetInt ("CameraAnimation") != 2 && PlayerPrefs.GetInt ("CameraAnimation") != 1) {	//Если анимации ещё не было, то создать её 2 типа.
			PlayerPrefs.SetInt ("CameraAnimation", 2);
		}

		if (PlayerPrefs.GetInt ("CameraAnimation") == 2) {		//Если тип анимации 2, то совершаем перемещение.
			CameraAnimation = true;									//Флаг перемещения = true,
			Toggle.isOn = true;										//Чекбокс = true.
		}
		else if (PlayerPrefs.GetInt ("CameraAnimation") == 1) { //Если тип анимации 1, то совершаем переход.
			CameraAnimation = false;								//Флаг перемещения = false.
			Toggle.isOn = false;									//Чекбокс = false.
		}
	}

	void OnPreRender()
	{
		Debug.Log ("2222");
	}

	void FixedUpdate () {

		if (flag) {

			if (CameraAnimation) { //Если флаг = true, то анимация перемещения.

				// Each axis steps by the remaining gap divided by Speed, which gives exponential
				// easing. With Speed 10 and a gap of 2, the steps are 0.2, then 0.18, and so on,
				// each step 10% of what is left. An axis already within 0.05 keeps a zero step.
				if (cam.transform.position.x - pos.x < -0.05 || cam.transform.position.x - pos.x > 0.05)
				{
					oper_pos.x = -(cam.transform.position.x - pos.x)/Speed;
				}

				if(cam.transform.position.y - pos.y < -0.05 || cam.transform.position.y - pos.y > 0.05)
				{
					oper_pos.y = -(cam.transform.position.y - pos.y)/Speed;
				}

				if (cam.transform.position.z - (pos.z-50) < -0.05 || cam.transform.position.z - (pos.z-50) > 0.05)
				{
					oper_pos.z = -(cam.transform.position.z - pos.z)/Speed;
				}

				// Only the x and w quaternion parts are eased, and the result is rebuilt with y
				// and z set to 0. This means a rotation about the local x axis only, with a
				// tolerance of 0.001.
				if (cam.transform.localRotation.x - rot.x < -0.001 || cam.transform.localRotation.x - rot.x > 0.001)
				{
					oper_rot.x = -(cam.transform.localRotation.x - rot.x)/Speed;
				}

				if (cam.transform.localRotation.w - rot.w < -0.001 || cam.transform.localRotation.w - rot.w > 0.001)
				{
					oper_rot.w = -(cam.transform.localRotation.w - rot.w)/Speed;
				}

				if (oper_pos != Vector3.zero) {		
					cam.transform.localPosition += oper_pos;
				}
					
				if (oper_rot != new Quaternion (0, 0, 0, 0)) {
					cam.transform.localRotation = new Quaternion (cam.transform.localRotation.x + oper_rot.x, 0, 0, cam.transform.localRotation.w + oper_rot.w);
				}

				// The canvas appears once the x rotation needs no further step.
				if (oper_rot.x == 0) {
					_canvas.SetActive (true);
				}
				// Resetting the steps makes any axis that reached tolerance contribute nothing on
				// the next step.
				oper_pos = Vector3.zero;
				oper_rot = new Quaternion (0, 0, 0, 0);
			}
			else {
				// Snap mode jumps straight to the target pose and shows the canvas on every step.
				cam.transform.position = pos;
				cam.transform.localRotation = rot;
				_canvas.SetActive (true);
			}
		}

		else if(CameraAnimation) {		//Если флаг = false, то анимация перемещения назад.

			if (cam.transform.position.x - vec_pos.x > -0.05 || cam.transform.position.x - vec_pos.x < 0.05)
			{
				oper_pos.x = -(cam.transform.position.x - vec_pos.x)/Speed;
			}

			if(cam.transform.position.y - vec_pos.y > -0.05 || cam.transform.position.y - vec_pos.y < 0.05)
			{
				oper_pos.y = -(cam.transform.position.y - vec_pos.y)/Speed;
			}

			if (cam.transform.position.z - vec_pos.z > -0.05 || cam.transform.position.z - vec_pos.z < 0.05)
			{
				oper_pos.z = -(cam.transform.position.z - vec_pos.z)/Speed;
			}

			if (cam.transform.eulerAngles.x - vec_rot.x > -0.05 || cam.transform.position.x - vec_rot.x < 0.05)
			{
				oper_rot.x = -(cam.transform.eulerAngles.x - vec_rot.x)/Speed;
			}

			if (cam.transform.localRotation.x - vec_rot.x > -0.001 || cam.transform.localRotation.x - vec_rot.x < 0.001)
			{
				oper_rot.x = -(cam.transform.localRotation.x - vec_rot.x)/Speed;
			}

			if (cam.transform.localRotation.w - vec_rot.w > -0.001 || cam.transform.localRotation.w - vec_rot.w < 0.001)
			{
				oper_rot.w = -(cam.transform.localRotation.w - vec_rot.w)/Speed;
			}

			if (oper_pos != Vector3.zero) {		
				cam.transform.localPosition += oper_pos;
			}

			if (oper_rot != new Quaternion (0, 0, 0, 0)) {
				cam.transform.localRotation = new Quaternion (cam.transform.localRotation.x + oper_rot.x, 0, 0, cam.transform.localRotation.w + oper_rot.w);
			}
			oper_pos = Vector3.zero;
			oper_rot = new Quaternion (0, 0, 0, 0);
		}
		else {
			// Snap mode with flag cleared holds the camera at its starting pose on every step.
			cam.transform.position = vec_pos;
			cam.transform.localRotation = vec_rot;
		}

	}

	public void RuletkaTrue(GameObject g)		//Функция определеняющая поведение камеры(Перемещение).																
	{
		// While the camera is moved in, this object and the handset stop receiving clicks.
		GetComponent<SphereCollider> ().enabled = false;
		trybka.GetComponent<BoxCollider> ().enabled = false;
	}

	public void RuletkaFalse(GameObject g)		//Функия возвращающаю объекту первоночальное положение.						
	{
		// Toggling flag starts the return path in FixedUpdate, and the re-enabled colliders let a
		// later click start a new approach.
		flag = !flag;
		GetComponent<SphereCollider> ().enabled = true;
		trybka.GetComponent<BoxCollider> ().enabled = true;
	}


	void OnMouseDown()						//Подготовка камеры к перемещению.
	{
		// The dial's input script is turned on before the move begins, and the colliders are
		// turned off afterwards through RuletkaTrue.
		g4.GetComponent<NewBehaviourScript>().enabled = true;
		But_Setting.SetActive (false);
		flag = !flag;
		RuletkaTrue (g4);
	}

	/// <summary>
	/// Stores 2 for true and 1 for false, the same codes Start reads back.
	/// </summary>
	public void SetCameraAnimatio(bool _f)	//Установить состаяние анимации для камеры.		
	{
		CameraAnimation = _f;
		if (CameraAnimation) {
			PlayerPrefs.SetInt ("CameraAnimation", 2);
		} else {
			PlayerPrefs.SetInt ("CameraAnimation", 1);
		}
	}

	void OnDown()
	{
	}
	void NotDown()
	{
	}
}
