using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dial driven by touch: turning it enters the touched digit and plays clicks; with animation off,
/// touching a digit enters it at once.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	public Camera cam;			//Камера

	public Toggle Toggle;		//Объект Toggle(nastroyki).
	public Text TextNumber;		//Объект Text(Информационный текст для вывода нажатых кнопок).

	public GameObject Cylinder003;
	public GameObject Sound1_1;
	public GameObject Sound1_2;
	public GameObject Sound2_1;
	public GameObject Sound2_2;
	public GameObject Sound3_1;
	public GameObject Sound3_2;
	public GameObject Sound4_1;
	public GameObject Sound4_2;
	public GameObject Sound4_3;
	public GameObject DialOff;

	private float dx2;			//Длина прилижения касания  X.
	private float dy2;			//Длина прилижения касания  Y.
	private float z;			//Коэффициент для вычисления угла.
	private float zz;			//Угол между точкой касания и началом.
	private int i;				//Количество кнопок в текущий момент.
	private int k;				//Вспомогательный флаг.
	private float Ygol;			//Угол между начальной и конечной точкой.
	private float coor;
	private bool Itogfl;			//Флаг, отвечающий за окончание(Время немного задержки при пролистывании).
	private bool flag;			//Флаг, отвечающий за возвращение в изначальна положение диска.
	private Touch t;			//Вспомогательный объект, содержащий информацию о нажатии.
	private Ray ray;			//Луч. Необходим для определения ближайшего к нам объекта,
	private RaycastHit hit;		//Вспомогательный объект для луча.
	private Vector3 vec1;		//Вектор начальной ротации диска.
	private GameObject g;		//Объект нажатой кнопки.
	private string names;

	private int shet;

	private bool DialAnimation = true;

	void Start () {
		vec1 = transform.eulerAngles;

		// "DialAnimation" uses the same codes as the camera setting: 2 turns, 1 does not, anything
		// else becomes 2.
		if (PlayerPrefs.GetInt ("DialAnimation") != 2 && PlayerPrefs.GetInt ("DialAnimation") != 1) {	//Если анимации ещё не было, то создать её 2 типа.
			PlayerPrefs.SetInt ("DialAnimation", 2);
		}

		if (PlayerPrefs.GetInt ("DialAnimation") == 2) {										//Если тип анимации 2, то диск вращается.
			DialAnimation = true;	//Флаг 		DialAnimation = true,
			Toggle.isOn = true;		//Чекбокс 	Toggle		   = true.
		}
		else if (PlayerPrefs.GetInt ("DialAnimation") == 1) {									//Если тип анимации 1, то не вращается.
			DialAnimation = false;	//Флаг		DialAnimation = false.
			Toggle.isOn = false;	//Чекбокс	Toggle		  = false.
		}
	}


	void Update ()
	{
		if (Input.touchCount == 0) {		//Если палец не проводит по экрану, то обнуляем текстовые данные Уже выведенные
			names = string.Empty;
		}


		// Input is unlocked only after release and once the dial is back at rest, so the dial must
		// return before the next digit.
		if (Input.touchCount == 0 && flag) {
			Itogfl = false;
		}

		//Если текущее количество нажатых кнопок не равно нулю и, если флаг Ответ = false, то выполняется код 
		if (Input.touchCount > 0 && Itogfl == false)
		{
			hit = new RaycastHit();	//Создание экземпляра для взаимодействия с объектами и вычисления объекта, на которй произошло нажатие.
			t = Input.GetTouch (0);	//Нажатия.
			ray = cam.ScreenPointToRay(t.position);	//Создается луч, для определения объекта, на котором произошло нажатия.
			if(Physics.Raycast(ray, out hit)) //Если объект нашли, то  
			{
				if (DialAnimation == true)	//Если тип анимации равен 2, то диск вращается.
				{
					VrashenieRuletki (t);
				}
				else 						//Если тип анимации равен 1, то диск не вращается.
				{
					NotDialAnimation ();
				}
			}
			else		//Если объекта не нашли, то возвращаем диск в начальное положение и выводим номер(в данном случае ноль).
			{
				// A touch that hits nothing ends the gesture: Itog(0) locks input until release.
				RuletkaNachalo ();
				Itog (0);
			}
		}
		else {
			// On release the touched digit is forgotten, and Itog(1) restores the collider that
			// NameChild enlarged.
			i = 0;	
			k = 0;
			Itog (1);
			RuletkaNachalo ();
		}
	}

	void VrashenieRuletki(Touch t) 
	{
		// While a digit is held, the touch is on "Capsule" and the dial sits over 1 degree from rest,
		// the digit is entered; for "0" only while the angle is under 145.
		if (hit.collider.name == "Capsule" && g != null) {
			if (transform.eulerAngles.y > vec1.y + 1 || transform.eulerAngles.y < vec1.y - 1) {
				if (g.name == "0" && transform.eulerAngles.y < 145) {
					Itog (2);
				} else if (g.name != "0") {
					Itog (2);
				} 
			}
		}
		if (k == 0)		{
			NameChild (hit);
		}
		k = 1;

		// The first frame only records the touch angle; later frames turn the dial by the change
		// in angle around the screen centre.
		if (i++ != 0)
		{ 
			Vector3 aq = transform.eulerAngles;
			float dx = t.position.x - Screen.width / 2f;
			float dy = t.position.y - Screen.height / 2f;
			// Atan2(dx, dy) measures the angle from screen up, clockwise, in radians; the next
			// line turns it into degrees.
			float x = Mathf.Atan2(dx, dy);
			float y = x * Mathf.Rad2Deg;
			if (aq.y+y-zz > vec1.y || aq.y+y-zz < 140) {
				transform.eulerAngles = new Vector3 (aq.x, aq.y + y - zz, aq.z);
			}
			coor = aq.y + y - zz;
			if (g != null) {
				Sounds (coor);
			}
			Ygol += y - zz;
		}
		dx2 = t.position.x - Screen.width / 2f;
		dy2 = t.position.y - Screen.height / 2f;
		z = Mathf.Atan2 (dx2, dy2);
		zz = z * Mathf.Rad2Deg;
	}

	void RuletkaNachalo()
	{
		flag = false;
		if (Mathf.Abs(transform.eulerAngles.y - vec1.y) > 10) {
			transform.eulerAngles = new Vector3 (vec1.x, transform.eulerAngles.y  - Time.deltaTime * 250, vec1.z);
		} 
		else {
			flag = true;
		}
		if (flag) {
			transform.eulerAngles = new Vector3 (vec1.x, vec1.y, vec1.z);
		}
	}

	void NameChild(RaycastHit hit)
	{
		if (hit.collider.name != "Capsule") {
			g = hit.transform.gameObject;
			// The touched digit collider is tripled so the finger keeps hitting it while dragging;
			// Itog(1) divides it back.
			g.GetComponent<SphereCollider> ().radius *= 3;
		}
	}

	/// <summary>
	/// a: 2 enters the digit with a sound and locks input, 0 only locks, 1 undoes the enlarged
	/// collider and forgets the digit.
	/// </summary>
	void Itog(int a)
	{
		// Clearing shet lets Sounds play once more on the next turn.
		shet = 0;
		if (a == 2) {


			if (g.name == "0" || g.name == "9" || g.name == "8") {

				Sound1_2.GetComponent<AudioSource>().Play();

			}
			else if (g.name == "7" || g.name == "6" || g.name == "5") {

				Sound2_2.GetComponent<AudioSource>().Play();

			}
			else if (g.name == "4" || g.name == "3" || g.name == "2") {

				Sound3_2.GetComponent<AudioSource>().Play();

			}
			else if (g.name == "1" || g.name == "*") {

				Sound4_2.GetComponent<AudioSource>().Play();

			}
			else if (g.name == "#") {

				Sound4_3.GetComponent<AudioSource>().Play();

			}

			TextNumber.text += g.name;
			Itogfl = true;
		} else if (a == 0) {
			Itogfl = true;
		} else if (g != null && a == 1) {
			g.GetComponent<SphereCollider> ().radius /= 3;
			g = null;
		}
	}

	void NotDialAnimation()
	{
		// Only acts while Cylinder003's collider is off; names keeps the last digit so holding one
		// finger on it enters it once.
		if (!Cylinder003.GetComponent<SphereCollider> ().enabled) {
			if (hit.collider.name != "Capsule" && hit.collider.name != names) {
				DialOff.GetComponent<AudioSource> ().Play ();
				TextNumber.text += hit.transform.gameObject.name;
			}
			names = hit.transform.gameObject.name;
		}
	}

	public void SetDialAnimation(bool _flag)			//Установить флаг для диска. Вкл\выкл вращение.
	{
		DialAnimation = _flag;
		if (DialAnimation) {
			PlayerPrefs.SetInt ("DialAnimation", 2);
		} else {
			PlayerPrefs.SetInt ("DialAnimation", 1);
		}
	}

	public bool GetDialAnimation()		//Возвращает текущий тип анимации диска.							
	{
		return DialAnimation;
	}

	public void DelNumber()				//Удаляет последнюю цифру из инфо текста.		
	{
		int i = TextNumber.text.Length;
		if (i > 0) {
			TextNumber.text = TextNumber.text.Remove (i - 1);
		}
	}

	/// <summary>
	/// Plays the turning click for the held digit once its angle is within 15 degrees above that
	/// digit's start angle; shet allows one click per turn.
	/// </summary>
	public void Sounds(float _y)	
	{
		if (_y - 285 < 15 && _y - 285 > 0) {
			if (g.name == "0" || g.name == "9" || g.name == "8") {
				if (shet == 0) {
					Sound1_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 270 < 15 && _y - 270 > 0) {
			if (g.name == "7" || g.name == "6" || g.name == "5") {
				if (shet == 0) {
					Sound2_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 230 < 15 && _y - 230 > 0) {
			if (g.name == "4" || g.name == "3") {
				if (shet == 0) {
					Sound3_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 210 < 15 && _y - 210 > 0) {
			if (g.name == "2") {
				if (shet == 0) {
					Sound3_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 208 < 15 && _y - 208 > 0) {
			if (g.name == "1") {
				if (shet == 0) {
					Sound4_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 190 < 15 && _y - 190 > 0) {
			if (g.name == "*") {
				if (shet == 0) {
					Sound4_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}

		if (_y - 185 < 15 && _y - 185 > 0) {
			if (g.name == "#") {
				if (shet == 0) {
					Sound4_1.GetComponent<AudioSource> ().Play ();
					shet++;
				}
			}
		}
	}
}
