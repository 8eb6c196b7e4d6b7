/*
 * Checks the maternity-ward scripts: a music box that spins for about 12 s before releasing Sofiya
 * and moving the door away, a trigger that sends Sofiya to the library, and win doors that save
 * supplies and fade out to a later level. It also covers timed props, key-driven scene switches,
 * footstep and fire zones, and highlighting toggles. Helpers give each scripted object an
 * AudioSource and build the camera, the music box and the win zone. Tests then advance time with
 * Host and assert on transforms, played lists, PlayerPrefs and statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MaternityTests : SceneTest
{
	/// <summary>
	/// Adds the AudioSource before the script, so every script built this way has an audio source
	/// whose played list the tests read.
	/// </summary>
	static T With<T>(GameObject go) where T : Component
	{
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static MusicBox MusicBoxAt(float z, out GameObject sofiya)
	{
		MainCamera();
		MusicBox box = With<MusicBox>(Box("music_box", new Vector3(0, 0, z)));
		box.mesh01 = new GameObject("mesh");
		sofiya = new GameObject("Sofiya");
		sofiya.AddComponent<SofiyaAI>().library = new GameObject("library");
		box.sofiyaspawn = new GameObject("spawn").AddComponent<SofiyaSpawn>();
		box.sofiyaspawn.sofiya = sofiya;
		return box;
	}

	[Fact]
	public void MusicBoxSpinsThenReleasesTheDoorAndSofiyaWhomTheTriggerSendsToTheLibrary()
	{
		MusicBox box = MusicBoxAt(2, out GameObject sofiya);
		UnlockDoor door = With<UnlockDoor>(new GameObject("door"));
		SofiyaAI ai = sofiya.GetComponent<SofiyaAI>();
		ai.library.transform.position = new Vector3(50, 0, 0);
		GameObject zone = Box("zone", new Vector3(0, 0, 20), 2);
		zone.GetComponent<Collider>().isTrigger = true;
		zone.AddComponent<SofiyaRespawn>().sofiyaai = ai;
		Host.Frame();
		Assert.False(sofiya.activeSelf);

		ClickCentre();
		Assert.Single(box.audio.played);
		// At 11.5 s the mesh is at 189–193 degrees with nothing released. By 12.5 s it has stopped
		// there, and Sofiya and destroydoor are set.
		Host.Run(11.5f);
		float angle = box.mesh01.transform.eulerAngles.y;
		Assert.InRange(angle, 189, 193);
		Assert.False(sofiya.activeSelf || MusicBox.destroydoor);
		Host.Run(1);
		Assert.Equal(angle, box.mesh01.transform.eulerAngles.y);
		Assert.True(sofiya.activeSelf && MusicBox.destroydoor);
		Assert.Single(door.audio.played);
		Host.Run(1.5f);
		Assert.Equal(10000, door.transform.position.x);

		// A player box inside the 2-unit trigger at z 20 makes SofiyaRespawn place Sofiya at the
		// library's position.
		Box("player", new Vector3(0, 0, 20));
		Host.Frame();
		Assert.Equal(new Vector3(50, 0, 0), sofiya.transform.position);
	}

	[Fact]
	public void MusicBoxStartsOnlyWithinReachAndOnlyOnceWhileItSpins()
	{
		MusicBox box = MusicBoxAt(5, out GameObject sofiya);
		Host.Frame();
		// At 5 units the click does nothing. At 2 units it starts the box, and a click 5 s into
		// the spin adds no second sound.
		ClickCentre();
		Assert.Empty(box.audio.played);
		box.transform.position = new Vector3(0, 0, 2);
		ClickCentre();
		Host.Run(5);
		ClickCentre();
		Assert.Single(box.audio.played);
	}

	static MatWinZone WinZone()
	{
		MainCamera();
		MatWinZone zone = new GameObject("win").AddComponent<MatWinZone>();
		zone.black = new Texture("black");
		return zone;
	}

	/// <summary>
	/// Uses Single, so exactly one black texture may be drawn when this is read.
	/// </summary>
	static float Black() { return GUI.drawn.Single(d => d.texture != null && d.texture.name == "black").alpha; }

	[Fact]
	public void LevelFadesInAndAClickOnTheWinDoorSavesThenFadesToBlackAndLoadsTheUpperLabs()
	{
		MatWinZone zone = WinZone();
		DoorWin door = With<DoorWin>(Box("door", new Vector3(0, 0, 2)));
		door.win = zone;
		LanterenLight.batteries = 3;
		LanterenLight.medicine = 2;
		LanterenLight.battery = 55;
		Host.Frame();
		// The level fades in from almost opaque black on its first frame and draws nothing after
		// 2.5 s.
		Assert.InRange(Black(), 0.98f, 0.995f);
		Host.Run(2.5f);
		Assert.False(GUI.drawn.Any());

		ClickCentre();
		Assert.Equal(3, PlayerPrefs.GetInt("batteriessave"));
		Assert.Equal(2, PlayerPrefs.GetInt("medicinesave"));
		Assert.Equal(55, PlayerPrefs.GetFloat("batterysave"));
		Assert.Equal("NullTag", door.tag);
		// The black overlay is half opaque 1 s after the click, and level 8 loads between 2.5 and
		// 3.5 s.
		Host.Run(1);
		Assert.InRange(Black(), 0.4f, 0.6f);
		Host.Run(1.5f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(1);
		Assert.Equal(8, Application.loadedLevel);
	}

	[Theory]
	[InlineData(false, "normal", 0)]
	[InlineData(true, "survivor", 1)]
	public void WinDoorSavesSurvivorByDifficultyAndWinsOnlyOnce(bool upperLabs, string difficulty, int survivor)
	{
		MatWinZone zone = WinZone();
		GameObject door = Box("door", new Vector3(0, 0, 2));
		if (upperLabs) With<DoorWin3B>(door).win = zone;
		else With<DoorWin>(door).win = zone;
		MenuScript.difficulty = difficulty;
		LanterenLight.batteries = 1;
		Host.Frame();
		ClickCentre();
		// Changing the batteries before a second click shows that the save and the audio happen
		// only once.
		LanterenLight.batteries = 4;
		ClickCentre();
		Assert.Equal(survivor, PlayerPrefs.GetInt("survivor", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("batteriessave"));
		Assert.Single(door.audio.played);
	}

	[Fact]
	public void HorseRocksWheelTurnsAndBuildingSinksAfterItsDelay()
	{
		GameObject horse = new GameObject("horse");
		horse.AddComponent<RockingHorse>();
		RotateMe wheel = new GameObject("wheel").AddComponent<RotateMe>();
		wheel.rotationSpeed = 30;
		wheel.AxisX = false;
		wheel.AxisY = true;
		GameObject building = new GameObject("building");
		building.AddComponent<BuildingSink>();
		Host.Run(0.9f);
		// Precision 1 means decimal places. The wheel's 27 degrees is 30 degrees per second times
		// 0.9 s.
		Assert.Equal(6, horse.transform.eulerAngles.z, 1);
		Assert.Equal(55.65f, horse.transform.eulerAngles.y, 1);
		Assert.Equal(27, wheel.transform.eulerAngles.y, 1);
		Host.Run(1.8f);
		Assert.Equal(354, horse.transform.eulerAngles.z, 1);
		Host.Run(1.7f);
		// The building stays put until at least 4.4 s and has sunk 3 to 4.5 units by 5.5 s.
		Assert.Equal(0, building.transform.position.y);
		Host.Run(1.1f);
		Assert.InRange(building.transform.position.y, -4.5f, -3);
	}

	[Fact]
	public void SpaceShowsTheExplosionAndHidesThePortalAndPLoadsTheStory()
	{
		ControlExplosion control = new GameObject("control").AddComponent<ControlExplosion>();
		control.explosion = new GameObject("explosion");
		control.explosion.SetActive(false);
		control.portal = new GameObject("portal");
		Host.Press(KeyCode.Space);
		Host.Frame();
		Assert.True(control.explosion.activeSelf);
		Assert.False(control.portal.activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		Host.Press(KeyCode.P);
		Host.Frame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EnteringAFloorZoneSetsTheFootstepMaterial()
	{
		// The index is reset first because it is static, and the test checks that it stays 0 until
		// the player enters.
		MaterialController.materialindex = 0;
		GameObject floor = Box("floor", new Vector3(0, 0, 5), 2);
		floor.GetComponent<Collider>().isTrigger = true;
		floor.AddComponent<ChangeFootsteps>().desiredMaterial = 3;
		GameObject player = Box("player", Vector3.zero);
		Host.Frame();
		Assert.Equal(0, MaterialController.materialindex);
		player.transform.position = new Vector3(0, 0, 5);
		Host.Frame();
		Assert.Equal(3, MaterialController.materialindex);
	}

	[Fact]
	public void FireHurtsThePlayerStayingInItAtMostOncePerDelay()
	{
		HealthSystem.playerHealth = 100;
		GameObject fire = Box("fire", Vector3.zero, 2);
		fire.GetComponent<Collider>().isTrigger = true;
		fire.AddComponent<SimpleFire>();
		GameObject player = Box("player", Vector3.zero);
		player.AddComponent<vp_FPSPlayer>();
		// No damage is taken by 0.9 s, 10 points by 2.0 s and 10 more by 2.5 s.
		Host.Run(0.9f);
		Assert.Equal(100, HealthSystem.playerHealth);
		Host.Run(1.1f);
		Assert.Equal(90, HealthSystem.playerHealth);
		Host.Run(0.5f);
		Assert.Equal(80, HealthSystem.playerHealth);
	}

	static void Key(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
	}

	[Fact]
	public void TabFadesConstantHighlightingOnAndOffAndQUndoesItAtOnceAndZTurnsAllOff()
	{
		GameObject go = new GameObject("boo");
		// The controller is added while the object is inactive and then activated. The
		// HighlightableObject read below is never added by the test.
		go.SetActive(false);
		go.AddComponent<BooHighlightingController>();
		go.SetActive(true);
		HighlightableObject ho = go.GetComponent<HighlightableObject>();
		Host.Frame();
		// Tab fades constant highlighting in over about 0.5 s, and a second Tab fades it out.
		Key(KeyCode.Tab);
		Assert.InRange(ho.constantStrength, 0.01f, 0.5f);
		Host.Run(0.5f);
		Assert.Equal(1, ho.constantStrength);
		Key(KeyCode.Tab);
		Assert.InRange(ho.constantStrength, 0.5f, 0.99f);
		Host.Run(0.5f);
		Assert.Equal(0, ho.constantStrength);

		Key(KeyCode.Tab);
		// Q flips the highlighting at once, even mid-fade, and Z forces it off.
		Key(KeyCode.Q);
		Assert.Equal(0, ho.constantStrength);
		Key(KeyCode.Q);
		Assert.Equal(1, ho.constantStrength);
		Key(KeyCode.Z);
		Assert.Equal(0, ho.constantStrength);
		Key(KeyCode.Q);
		Assert.Equal(1, ho.constantStrength);
	}
}
