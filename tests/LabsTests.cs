/*
 * Drives the lab scripts through simulated scenes: a power switch that lights the lab and fails
 * about 11 s later, key cards that summon the pincher, force a power failure on the fourth card
 * and open the exit on the sixth, and the pincher's timed spawns. Tests build objects in code,
 * advance time with Host.Frame or Host.Run, and assert on enabled flags, played lists, PlayerPrefs
 * and statics. Some of those statics are assigned directly to set a starting state.
 */
using UnityEngine;
using Xunit;

public class LabsTests : SceneTest
{
	[Fact]
	public void ClickOnTheSwitchPowersTheLabOnceAndThePowerFails11sLater()
	{
		MainCamera();
		// Two units ahead on the camera's centre ray, so ClickCentre hits it.
		GameObject switchobj = Box("switch", new Vector3(0, 0, 2));
		Animation lever = switchobj.AddComponent<Animation>();
		switchobj.AddComponent<AudioSource>();
		switchobj.AddComponent<PowerSwitch>().switchobj = switchobj;
		Light lamp = new GameObject("lamp").AddComponent<Light>();
		lamp.gameObject.AddComponent<LightsOn>();
		Light big = new GameObject("big").AddComponent<Light>();
		big.gameObject.AddComponent<BigLightsOn>();
		Renderer screen = new GameObject("screen").AddComponent<Renderer>();
		screen.gameObject.AddComponent<ScreenOff>();
		Camera cam = new GameObject("seccam").AddComponent<Camera>();
		cam.gameObject.AddComponent<SecCAm>();
		GameObject beacon = new GameObject("beacon");
		beacon.SetActive(false);
		Transform reflektor = new GameObject("reflektor").transform;
		reflektor.parent = beacon.transform;
		Light red = reflektor.gameObject.AddComponent<Light>();
		beacon.AddComponent<BeaconLight>();
		beacon.SetActive(true);
		Renderer mesh = new GameObject("mesh").AddComponent<Renderer>();
		GameObject cinematic = new GameObject("cinematic");
		cinematic.AddComponent<CinematicPincher>().mymesh = mesh.gameObject;
		GameObject door = Box("labdoor", new Vector3(5, 0, 0));
		Animation doorAnim = door.AddComponent<Animation>();
		AudioSource doorAudio = door.AddComponent<AudioSource>();
		LabDoorOpen labdoor = door.AddComponent<LabDoorOpen>();
		labdoor.powersound = new AudioClip("power");
		Host.Frame();
		// Before the click everything powered is off and the security camera waits at x 1000.
		Assert.False(lamp.enabled || big.enabled || screen.enabled || cam.enabled || red.enabled || mesh.enabled);
		Assert.Equal(1000, cam.transform.position.x);

		ClickCentre();
		Assert.True(PowerSwitch.poweron);
		// The switch is retagged at once, and at the end a second click still leaves the lever
		// played only once.
		Assert.Equal("NullTag", switchobj.tag);
		Host.Frame();
		// One frame later everything is on, the camera sits at x 214.124, and the door has played
		// its animation and power sound.
		Assert.True(lamp.enabled && big.enabled && screen.enabled && cam.enabled && red.enabled && mesh.enabled);
		Assert.Equal(214.124f, cam.transform.position.x);
		Assert.NotEqual(0, reflektor.localEulerAngles.y);
		Assert.Equal(new[] { "" }, doorAnim.played);
		Assert.Equal(new[] { labdoor.powersound }, doorAudio.played);
		Assert.False(door.GetComponent<BoxCollider>().enabled);

		// The failure lands between 10.8 s and 11.2 s after the click.
		Host.Run(10.8f);
		Assert.True(big.enabled);
		Assert.False(LabDoorOpen.powerfail);
		Host.Run(0.4f);
		Assert.True(LabDoorOpen.powerfail);
		// The failure leaves the lamp on, and afterwards the camera and cinematic objects compare
		// equal to null.
		Assert.False(big.enabled || screen.enabled || red.enabled);
		Assert.True(lamp.enabled);
		Assert.True(cam == null && cinematic == null);

		ClickCentre();
		Assert.Single(lever.played);
		Assert.Single(doorAnim.played);
	}

	/// <summary>
	/// The data row puts the switch straight ahead at 5 units, which is out of reach.
	/// </summary>
	[Theory]
	[InlineData(0, 5)]
	public void ClickThatMissesTheSwitchOrIsOutOfReachLeavesThePowerOff(float x, float z)
	{
		MainCamera();
		GameObject switchobj = Box("switch", new Vector3(x, 0, z));
		switchobj.AddComponent<PowerSwitch>().switchobj = switchobj;
		Light light = new GameObject("lamp").AddComponent<Light>();
		light.gameObject.AddComponent<LightsOn>();
		ClickCentre();
		Host.Frame();
		Assert.False(PowerSwitch.poweron);
		Assert.False(light.enabled);
	}

	[Theory]
	[InlineData("normal", 0)]
	[InlineData("survivor", 1)]
	public void SixKeyCardsLetThePlayerOutToTheLowerLabs(string difficulty, int survivor)
	{
		MainCamera();
		// The exit is at 3 units, and TakeCards puts each card at 1 unit on the same ray, nearer
		// than the exit.
		KeyCardController exit = Box("exit", new Vector3(0, 0, 3)).AddComponent<KeyCardController>();
		AudioSource sound = exit.gameObject.AddComponent<AudioSource>();
		exit.collect = new AudioClip("collect");
		exit.error = new AudioClip("error");
		exit.access = new AudioClip("access");
		exit.black = new Texture("black");
		GameObject pincher = new GameObject("pincher");
		new GameObject("spawn").AddComponent<PincherSpawn>().pincherobj = pincher;
		PowerFailCard fail = new GameObject("fail").AddComponent<PowerFailCard>();
		fail.gameObject.AddComponent<AudioSource>();
		fail.powerfail = new AudioClip("powerfail");
		// These are set before the exit click, which saves them to PlayerPrefs.
		MenuScript.difficulty = difficulty;
		LanterenLight.batteries = 2;
		LanterenLight.medicine = 3;
		LanterenLight.battery = 45;
		Host.Frame();

		TakeCards(1);
		Assert.True(Shows("1/6 Key Cards Collected"));
		Assert.Equal(exit.collect, sound.played[0]);
		// The pincher appears between 2.9 and 3.1 s after the first card.
		Host.Run(2.9f);
		Assert.False(pincher.activeSelf);
		Host.Run(0.2f);
		Assert.True(pincher.activeSelf && PincherSpawn.pincheractive);

		TakeCards(2);
		// Three cards force no failure within 5 s, and the fourth forces one between 4.9 and 5.1 s
		// later.
		Host.Run(5);
		Assert.False(PowerFailCard.forcefail);
		TakeCards(1);
		Host.Run(4.9f);
		Assert.False(PowerFailCard.forcefail);
		Host.Run(0.2f);
		Assert.True(PowerFailCard.forcefail);
		Assert.Equal(new[] { fail.powerfail }, fail.audio.played);

		TakeCards(1);
		// With five cards, two refused clicks play the error clip only once.
		ClickCentre();
		ClickCentre();
		Assert.True(Shows("1 More Key Cards Required"));
		Assert.Single(sound.played, exit.error);
		Host.Run(3);
		Assert.False(Shows("1 More Key Cards Required"));

		TakeCards(1);
		Assert.True(Shows("6/6 Key Cards Collected"));
		ClickCentre();
		Assert.Equal(exit.access, sound.played[sound.played.Count - 1]);
		Assert.Equal("NullTag", exit.tag);
		Assert.Equal(2, PlayerPrefs.GetInt("batteriessave"));
		Assert.Equal(3, PlayerPrefs.GetInt("medicinesave"));
		Assert.Equal(45, PlayerPrefs.GetFloat("batterysave"));
		Assert.Equal(survivor, PlayerPrefs.GetInt("survivor", -1));
		// Level 10 loads between 2.9 and 3.1 s after the exit click.
		Host.Run(1);
		Assert.InRange(GUI.drawn.Find(d => d.texture == exit.black).alpha, 0.4f, 0.6f);
		Host.Run(1.9f);
		Assert.NotEqual(10, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void PowerFailureForcesThePincherOutAfter120s()
	{
		GameObject pincher = new GameObject("pincher");
		new GameObject("spawn").AddComponent<PincherSpawn>().pincherobj = pincher;
		// With no cards and the power failed, the pincher is forced out between 119.9 and 120.1 s.
		KeyCardController.keycards = 0;
		LabDoorOpen.powerfail = true;
		Host.Run(119.9f);
		Assert.False(pincher.activeSelf);
		Host.Run(0.2f);
		Assert.True(pincher.activeSelf && PincherSpawn.pincheractive);
	}

	[Fact]
	public void FirstCardCancelsTheForcedSpawnAndRespawnBringsThePincherBack17sLater()
	{
		GameObject pincher = new GameObject("pincher");
		PincherSpawn spawn = new GameObject("spawn").AddComponent<PincherSpawn>();
		spawn.pincherobj = pincher;
		KeyCardController.keycards = 0;
		LabDoorOpen.powerfail = true;
		Host.Run(100);
		KeyCardController.keycards = 1;
		Host.Run(10);
		Assert.True(pincher.activeSelf);
		// RespawnPincher hides the pincher at once, and it returns between 16.9 and 17.1 s later.
		spawn.RespawnPincher();
		Assert.False(pincher.activeSelf || PincherSpawn.pincheractive);
		Host.Run(16.9f);
		Assert.False(pincher.activeSelf);
		Host.Run(0.2f);
		Assert.True(pincher.activeSelf && PincherSpawn.pincheractive && PincherSpawn.respawn);
		Assert.Equal(new Vector3(211.3f, 42, -307), pincher.transform.localPosition);
	}

	static void TakeCards(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Box("KeyCard", new Vector3(0, 0, 1));
			ClickCentre();
		}
	}
}
