/*
 * Drives the example's Phone with its text commands and checks what each job leaves behind: the
 * number, the camera, the toggles, PlayerPrefs, and the sounds played and addresses opened. Each
 * test starts from empty PlayerPrefs and a fresh Phone, with console output captured in a
 * StringWriter. Heard reads that output and clears it, keeping only the play and open lines, so
 * each check sees just what the last commands produced. Because Engine.objects, Input and
 * PlayerPrefs are static, a later Start or restart reuses and overwrites them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each driving the example's scene with the user's commands. They run one at a
/// time in this one class: the engine's state is static.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The first two taps land on the hint's collider, which lies nearest the camera, and close the
	/// hint. The tap on the phone and 100 frames then leave the camera zoomed in with the dial
	/// canvas shown, as the camera test checks.
	/// </summary>
	static readonly string[] Zoomed = { "tap TR", "tap TR", "tap Cylinder003", "frames 100" };
	const string Store = "https://play.google.com/store/apps/details?id=com.PelveTix.OldPhone3D";
	readonly StringWriter output = new StringWriter();
	Phone phone;

	/// <summary>A first start, with nothing saved, then the commands.</summary>
	void Start(params string[] commands)
	{
		// This must come before the Phone is built, because Build ends with a frame that runs
		// every script's Start.
		PlayerPrefs.DeleteAll();
		// Output is redirected before building, so lines from the first frame are captured too.
		Console.SetOut(output);
		phone = new Phone();
		Run(commands);
	}

	void Run(params string[] commands)
	{
		foreach (var command in commands) phone.Run(command);
	}

	/// <summary>The sounds played and the addresses opened since the last call.</summary>
	string[] Heard()
	{
		// The AudioSource stub writes lines such as "play Sound (volume 1)". Splitting at " ("
		// drops the volume, and the View lines printed after each command never pass the filter.
		var lines = output.ToString().Split('\n');
		output.GetStringBuilder().Clear();
		return lines.Where(l => l.StartsWith("play ") || l.StartsWith("open ")).Select(l => l.Split(" (")[0]).ToArray();
	}

	bool Shows(string part) { return phone.View().Contains(part); }

	[Fact]
	public void Turning_the_dial_enters_digits_with_their_sounds()
	{
		Start(Zoomed);
		// This drops what the zoom produced, so only the dialling sounds are compared.
		Heard();
		Run("dial 5");
		// Release runs frames until g4 is back within 0.01 degree of DialAtRest.
		Assert.Equal(Phone.DialAtRest, Phone.Find("g4").transform.eulerAngles.y, 0.01);
		Run("dial 0");
		Assert.Equal("50", phone.number.text);
		Assert.Equal(new[] { "play Sound2_1", "play Sound2_2", "play Sound1_1", "play Sound1_2" }, Heard());

		// The screen centre lies 150 units from every hole, well outside each hole's 65-unit
		// radius, so no digit is expected.
		Run("touch 240 400", "release");
		Assert.Equal("50", phone.number.text);

		// A finger put on the finger stop, holding no digit, and dragged a little clockwise.
		Run("touch Capsule", "touch 291.3 259", "touch 291.3 259", "release");
		Assert.Equal("50", phone.number.text);
		// Engine.Call prints a script's exception as a line that starts with its type name, which
		// catches failures that the number alone would not show.
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void With_turning_off_a_touched_hole_is_entered_once_while_zoomed_in()
	{
		Start("toggle dial off");
		Run(Zoomed);
		Heard();
		// The finger stays on hole 7 for two frames, yet only one digit and one DialOff sound are
		// expected.
		Run("touch 7", "touch 7", "release");
		Assert.Equal("7", phone.number.text);
		Assert.Equal(new[] { "play DialOff" }, Heard());

		// After Back and 100 frames the camera has moved back out, so touching 7 again adds
		// nothing.
		Run("click Back", "frames 100", "touch 7", "release");
		Assert.Equal("7", phone.number.text);
	}

	[Fact]
	public void Delete_takes_the_last_digit()
	{
		Start(Zoomed);
		Run("dial 1", "dial 2", "click Delete");
		Assert.Equal("1", phone.number.text);
		// The second Delete acts on an empty number and is expected to leave it empty.
		Run("click Delete", "click Delete");
		Assert.Equal("", phone.number.text);
	}

	[Fact]
	public void A_tap_on_the_phone_zooms_the_camera_and_back_returns_it()
	{
		Start("tap TR", "tap TR", "tap Cylinder003");
		var camera = phone.cam.transform;
		// With no extra frames the camera is still on its way: strictly between 200, where Build
		// puts it, and 400, the height of move.pos.
		Assert.InRange(camera.position.y, 201, 399);
		Assert.False(phone.dialCanvas.activeSelf);
		Assert.False(phone.settingsButton.activeSelf);
		Assert.False(Phone.Find("Cylinder003").GetComponent<SphereCollider>().enabled);
		Assert.False(Phone.Find("Handset").GetComponent<BoxCollider>().enabled);
		Run("frames 100");
		// After 100 frames the camera is expected at move.pos (240, 400, -40), with the x part of
		// move.rot, 0.2588.
		Assert.Equal(400, camera.position.y, 0.1);
		Assert.Equal(-40, camera.position.z, 0.1);
		Assert.Equal(0.2588, camera.rotation.x, 0.001);
		Assert.True(phone.dialCanvas.activeSelf);

		Run("click Back", "frames 200");
		Assert.Equal(200, camera.position.y, 0.1);
		Assert.Equal(-60, camera.position.z, 0.1);
		Assert.Equal(0, camera.rotation.x, 0.001);
		Assert.True(Phone.Find("Cylinder003").GetComponent<SphereCollider>().enabled);
		Assert.True(Phone.Find("Handset").GetComponent<BoxCollider>().enabled);

		// With camera animation off, a single tap is expected to place the camera at move.pos,
		// with none of the extra frames that the animated zoom needs.
		Run("toggle camera off", "tap Cylinder003");
		Assert.Equal(new Vector3(240, 400, -40), camera.position);
		Assert.True(phone.dialCanvas.activeSelf);
	}

	[Fact]
	public void Animation_settings_are_saved_and_read_back()
	{
		Start("tap TR", "tap TR");
		// A saved 2 means on and 1 means off. CameraAnimation is saved once the hint is closed,
		// and DialAnimation only after the phone is tapped.
		Assert.Equal(2, PlayerPrefs.GetInt("CameraAnimation"));
		Run("tap Cylinder003");
		Assert.Equal(2, PlayerPrefs.GetInt("DialAnimation"));
		Run("toggle camera off", "toggle dial off");
		Assert.Equal(1, PlayerPrefs.GetInt("CameraAnimation"));
		Assert.Equal(1, PlayerPrefs.GetInt("DialAnimation"));

		// restart rebuilds the scene but keeps PlayerPrefs, so both toggles are expected to come
		// up off from the saved 1s.
		Run("restart", "tap Cylinder003");
		Assert.False(phone.cameraToggle.isOn);
		Assert.False(phone.dialToggle.isOn);
		Assert.True(Shows("dial turning off"));
		Run("toggle camera on");
		Assert.Equal(2, PlayerPrefs.GetInt("CameraAnimation"));
	}

	[Fact]
	public void A_rating_is_shown_saved_and_leads_to_the_store_when_high()
	{
		// Click first sends the pointer click to Star4's handler, which plays Star. It then
		// invokes the onClick set in Build, which fills the stars up to Star4.
		Start("click Star4");
		Assert.True(Shows("stars [****.]"));
		Assert.Equal(new[] { "play Star" }, Heard());
		Run("click OK");
		Assert.Equal(4, PlayerPrefs.GetInt("Stars_Like"));
		Assert.Equal(new[] { "open " + Store }, Heard());
		Run("click OK");
		// A second OK is expected to play nothing and open nothing.
		Assert.Empty(Heard());

		Run("click Star2", "click OK");
		Assert.Equal(2, PlayerPrefs.GetInt("Stars_Like"));
		// With 2 stars, OK saves 2 but opens no address.
		Assert.Equal(new[] { "play Star" }, Heard());
		Run("click Cancel");
		Assert.True(Shows("stars [.....]"));
		// "stars" calls rating.startStar, which is expected to show the saved 2 again after Cancel
		// emptied the stars.
		Run("click stars");
		Assert.True(Shows("stars [**...]"));
	}

	[Fact]
	public void Like_and_buy_open_their_store_pages()
	{
		Start("click Like", "click Buy");
		Assert.Equal(new[] { "open " + Store, "open " + Store + "Pro" }, Heard());
	}

	[Fact]
	public void The_sound_switch_saves_and_sets_every_volume()
	{
		// Sounds2 is left out because Build sets its volume to 0.2. It is checked on its own.
		var sources = "Sounds Star Sound1_1 Sound1_2 Sound2_1 Sound2_2 Sound3_1 Sound3_2 Sound4_1 Sound4_2 Sound4_3".Split(' ');
		// Slides to 0.8 and 0.6 switch the sound off, and 0.2 switches it on. Only switching on
		// plays Sound.
		Start("slide 0.8");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.True(Shows("Sound - Off (red)"));
		Assert.All(sources.Append("Sounds2"), s => Assert.Equal(0, Phone.Find(s).GetComponent<AudioSource>().volume));
		Assert.Empty(Heard());

		Run("slide 0.2");
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.True(Shows("Sound - On (green)"));
		Assert.Equal(new[] { "play Sound" }, Heard());
		Assert.All(sources, s => Assert.Equal(1, Phone.Find(s).GetComponent<AudioSource>().volume));
		Assert.Equal(0.2f, Phone.Find("Sounds2").GetComponent<AudioSource>().volume);

		// The Off saved by 0.6 is expected to be applied again to the rebuilt sources.
		Run("slide 0.6", "restart");
		Assert.True(Shows("Sound - Off (red)"));
		Assert.Equal(0, Phone.Find("Sounds").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void The_first_run_hint_closes_on_the_second_tap_or_back_key()
	{
		Start();
		Assert.True(Shows("hint shown, pictures 1"));
		// The hint's full-screen collider at z 0 lies nearer the camera than the phone, so this
		// tap turns the hint page instead of zooming.
		Run("tap Cylinder003");
		Assert.True(Shows("hint shown, pictures 2"));
		Assert.True(phone.settingsButton.activeSelf);
		Run("tap Cylinder003");
		Assert.True(Shows("hint hidden"));
		Assert.Equal("1", PlayerPrefs.GetString("TR"));

		Run("restart");
		Assert.True(Shows("hint hidden"));
		// With TR saved as "1" the hint is gone, so this tap reaches the phone and hides the
		// settings button.
		Run("tap Cylinder003");
		Assert.False(phone.settingsButton.activeSelf);

		// Start clears PlayerPrefs, so the hint returns. Escape is expected to act as a tap does.
		Start("key Escape");
		Assert.True(Shows("hint shown, pictures 2"));
		Run("key Escape");
		Assert.True(Shows("hint hidden"));
		Assert.Equal("1", PlayerPrefs.GetString("TR"));
	}
}
