using System;
using UnityEngine;
using Xunit;

public class CreaturesTests : SceneTest
{
	// North of both creatures' waypoints, which lie behind a creature facing +z: roaming, it backs away.
	static readonly Vector3 At = new Vector3(186, 42, 1000);

	static GameObject Player(Vector3 at)
	{
		MenuScript.difficulty = "normal";
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = at;
		CharacterController body = player.AddComponent<CharacterController>();
		body.center = Vector3.up;
		body.radius = 1;
		player.AddComponent<AudioSource>();
		player.AddComponent<HealthSystem>();
		player.AddComponent<vp_FPSPlayer>();
		return player;
	}

	/// <summary>
	/// The body starts inactive so that the script the caller adds is not woken by AddComponent
	/// before its fields are filled in; the caller's SetActive(true) then wakes the whole object at
	/// once.
	/// </summary>
	static GameObject Body(string name)
	{
		PanicSystem.panic = 0;
		PincherScript.lineofsight = DecayedScript.lineofsight = false;
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = At;
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		return go;
	}

	/// <summary>The pincher, just spawned by its PincherSpawn, with the player ahead (+z) and to the side.</summary>
	static PincherScript Pincher(float ahead, float side = 0, bool lantern = false)
	{
		LanterenLight.flashlightOn = lantern;
		GameObject player = Player(At + new Vector3(side, 0, ahead));
		PincherScript pincher = Body("Pincher").AddComponent<PincherScript>();
		pincher.player = player;
		pincher.healthsystem = player.GetComponent<HealthSystem>();
		pincher.pincherspawn = new GameObject("Spawn").AddComponent<PincherSpawn>();
		pincher.pincherspawn.pincherobj = pincher.gameObject;
		pincher.doordie = new AudioClip("doordie");
		// One frame runs while only the player and the spawn are active, so their scripts have
		// started before the pincher wakes.
		Host.Frame();
		pincher.gameObject.SetActive(true);
		return pincher;
	}

	static DecayedScript Decayed(float ahead)
	{
		LanterenLight.flashlightOn = false;
		GameObject player = Player(At + new Vector3(0, 0, ahead));
		DecayedScript decayed = Body("Decayed").AddComponent<DecayedScript>();
		decayed.player = player;
		decayed.healthsystem = player.GetComponent<HealthSystem>();
		// Unlike Pincher, no frame runs before activation; the decayed has no spawn object to
		// start first.
		decayed.gameObject.SetActive(true);
		return decayed;
	}

	/// <summary>The player runs 84 ahead of a spot, behind a wall.</summary>
	static void Hide(GameObject player, Vector3 from)
	{
		// The wall stands at from + 80, between a creature at from and the player 84 ahead, so the
		// player drops out of sight without going far.
		player.transform.position = from + new Vector3(0, 0, 84);
		Box("wall", from + new Vector3(0, 1, 80), 2);
	}

	[Fact]
	public void PincherRoamsFromWaypointToWaypointInALevelWithoutKeyCards()
	{
		typeof(KeyCardController).TypeInitializer.Invoke(null, null); // its statics as the game starts them
		PincherScript pincher = Pincher(100);
		// Moved far from the player at At + 100 along z, so it only roams and never notices them.
		pincher.transform.position = new Vector3(170, 42, -160);
		NavMeshAgent agent = pincher.GetComponent<NavMeshAgent>();
		Host.Frame();
		Vector3 first = agent.destination;
		// walking at 3, it keeps its waypoint until it is within 2, then picks another
		Host.Run(Vector3.Distance(first, pincher.transform.position) / 3 - 1);
		// After distance / 3 − 1 seconds it is still about 3 short of the waypoint, beyond the 2
		// that makes it choose again; one more second brings it within 2.
		Assert.Equal(first, agent.destination);
		Host.Run(1);
		Assert.NotEqual(first, agent.destination);
		Assert.Equal("roaming", PincherScript.state);
	}

	[Fact]
	public void PincherChasesTheNearPlayerAndHurtsAtMostEvery1_5Seconds()
	{
		Pincher(10);
		Host.Run(0.2f);
		Assert.Equal("direct chasing", PincherScript.state);
		// Health starts at 100 here, so a single hit of 41 leaves 59, with up to 1 regenerated on
		// top.
		Assert.InRange(HealthSystem.playerHealth, 59, 60); // one hit of 41
		Assert.InRange(PanicSystem.panic, 0.1f, 0.2f); // 1 a second of chase, whatever the frame rate
		Host.Run(1.3f); // health regenerates; no second hit yet
		Assert.InRange(HealthSystem.playerHealth, 59, 62);
		// At 1.8 s the second hit has landed: roughly 60 − 41 plus what regenerated since the
		// first gives the 18 to 22 range.
		Host.Run(0.3f);
		Assert.InRange(HealthSystem.playerHealth, 18, 22);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HitsDoNotPileUpTheChaseSounds(bool decayed)
	{
		AudioSource audio = decayed ? Decayed(8).audio : Pincher(8).audio;
		Host.Run(12); // a hit every 1.5 s, each with its sound
		// 12 s at one hit per 1.5 s gives 8 hits; allowing up to 11 leaves room for a few other
		// sounds but fails if each frame of the chase adds one.
		Assert.InRange(audio.played.Count, 8, 11);
	}

	[Theory]
	[InlineData(15, 0, false, true)]
	[InlineData(40, 0, false, false)] // farther takes longer to notice
	[InlineData(10, 21.4f, false, false)] // 65 degrees off: outside the cone
	[InlineData(10, 21.4f, true, true)] // the lit lantern widens it
	[InlineData(-10, 0, false, true)] // within 12 it needs no cone
	public void PincherNoticesThePlayerInItsViewCone(float ahead, float side, bool lantern, bool chasing)
	{
		Pincher(ahead, side, lantern);
		// 1.6 s is long enough to notice a player 15 ahead but not, as the second case shows, one
		// 40 ahead; tan 65° × 10 ≈ 21.4 puts the side cases 65 degrees off the pincher's facing.
		Host.Run(1.6f);
		Assert.Equal(chasing, PincherScript.state == "direct chasing");
	}

	[Fact]
	public void PincherHuntsTheLostPlayerThenGivesUpAndRespawnsToDoItAgain()
	{
		PincherScript pincher = Pincher(10);
		Host.Run(0.2f);
		Hide(pincher.player, At);
		Host.Run(5);
		Assert.Equal("hunting", PincherScript.state);
		Assert.True(pincher.transform.position.z > At.z + 40); // it follows the player
		Host.Run(3); // about 6 s without a sighting
		Assert.Equal("roaming", PincherScript.state);
		Assert.False(pincher.gameObject.activeSelf);
		// Music 1 is the plain ambient choice, the one the layer test below fades in with
		// AmbientMusicControl.
		Assert.Equal(1, AmbientMusic.currentmusic);
		Host.Run(17);
		Assert.True(pincher.gameObject.activeSelf);
		int sounds = pincher.audio.played.Count;
		Host.Run(8);
		Assert.True(pincher.audio.played.Count > sounds); // its sounds go on
		// The whole cycle is repeated on the respawned pincher, so chasing, losing the player and
		// despawning must work again from wherever it reappeared.
		pincher.player.transform.position = pincher.transform.position + new Vector3(0, 0, 10);
		Host.Run(0.2f);
		Assert.Equal("direct chasing", PincherScript.state);
		Hide(pincher.player, pincher.transform.position);
		Host.Run(8);
		Assert.Equal("roaming", PincherScript.state);
		Assert.False(pincher.gameObject.activeSelf);
	}

	[Fact]
	public void HuntingPincherBreaksTheActiveDoorWithin7_5()
	{
		PincherScript pincher = Pincher(10);
		Host.Run(0.2f);
		Hide(pincher.player, At);
		GameObject frame = new GameObject("frame");
		LanterenLight.activeDoor = new GameObject("door");
		// The door hangs under a frame object; the frame, not just the door, is what has to be
		// destroyed.
		LanterenLight.activeDoor.transform.parent = frame.transform;
		LanterenLight.activeDoor.transform.position = At + new Vector3(12, 0, 0);
		Host.Run(0.2f);
		Assert.True(frame != null);
		Host.Run(1);
		Assert.True(frame == null);
		Assert.Contains(pincher.doordie, pincher.audio.played);
	}

	[Fact]
	public void DecayedChasesAndHurtsTheNearPlayerHuntsThenGivesUp()
	{
		DecayedScript decayed = Decayed(8);
		Host.Run(0.2f);
		Assert.Equal("direct chasing", DecayedScript.state);
		Assert.InRange(HealthSystem.playerHealth, 59, 60);
		Assert.InRange(PanicSystem.panic, 0.01f, 0.02f); // 0.1 a second of chase
		Hide(decayed.player, At);
		Host.Run(5);
		Assert.Equal("hunting", DecayedScript.state);
		// It follows the hidden player too, though this checks a shorter distance than the
		// pincher's 40.
		Assert.True(decayed.transform.position.z > At.z + 30);
		Host.Run(3);
		Assert.Equal("roaming", DecayedScript.state);
	}

	[Theory]
	[InlineData(false, 15, true)]
	[InlineData(false, 30, false)]
	[InlineData(true, 30, true)]
	[InlineData(true, 50, false)]
	public void DecayedHearsAWalkingPlayerWithin20AndARunningOneWithin40AndMakesForTheirSpot(bool run, float behind, bool heard)
	{
		// A negative ahead puts the player behind the decayed, outside any view cone, so only
		// hearing can draw it.
		DecayedScript decayed = Decayed(-behind);
		Host.Hold(KeyCode.W);
		if (run) Host.Hold(KeyCode.LeftShift);
		// Walking is heard within 20 and running within 40: 15 walking and 30 running are heard,
		// 30 walking and 50 running are not.
		Host.Run(0.5f);
		Assert.Equal(heard, decayed.audio.played.Count > 0);
		Assert.Equal(heard, decayed.GetComponent<NavMeshAgent>().destination == decayed.player.transform.position);
		// Hearing only sends it toward the sound; it does not start a chase.
		Assert.Equal("roaming", DecayedScript.state);
	}

	static AudioSource Layer(Type layer)
	{
		// The AudioSource is added before the layer script, so it already exists when AddComponent
		// wakes the script on this active object.
		AudioSource music = new GameObject("music").AddComponent<AudioSource>();
		music.gameObject.AddComponent(layer);
		return music;
	}

	[Fact]
	public void PincherChaseBringsInTheChaseMusicEvenWithSofiyaAngry()
	{
		SofiyaAI.state = "angry";
		Pincher(10);
		new GameObject("Music").AddComponent<AmbientMusic>();
		AudioSource ambient = Layer(typeof(AmbientMusicControl)), chase = Layer(typeof(chaseMusicControl));
		Host.Run(0.5f);
		// 4 is the chase choice, which wins over Sofiya's anger; the ambient layer is silenced and
		// the chase layer has faded above 0.4 within the half second.
		Assert.Equal(4, AmbientMusic.currentmusic);
		Assert.Equal(0, ambient.volume);
		Assert.True(chase.volume > 0.4f);
	}

	[Theory]
	[InlineData(4, "roaming", 100, 0, "idle", 1, 1, 1)]
	[InlineData(4, "roaming", 100, 0, "angry", 4, 4, 4)]
	[InlineData(4, "roaming", 75, 20, "idle", 4, 4, 4)] // between 70 and 80 the choice stays
	[InlineData(4, "roaming", 50, 0, "idle", 2, 4, 4)] // 3B and Lower Labs roam 15 s after losing the player
	[InlineData(4, "roaming", 50, 20, "idle", 2, 2, 2)]
	[InlineData(4, "roaming", 50, 20, "angry", 4, 4, 4)]
	[InlineData(4, "hunting", 50, 5, "idle", 3, 3, 3)]
	[InlineData(4, "hunting", 50, 3, "idle", 4, 4, 4)]
	[InlineData(4, "hunting", 50, 5, "angry", 4, 4, 4)]
	[InlineData(1, "direct chasing", 100, 0, "angry", 4, 4, 4)]
	public void MusicChoiceFollowsThePincherAndSofiya(int before, string state, float distance, float lost, string sofiya, int music, int music3b, int low)
	{
		// Columns: the choice held before, the pincher's state, its distance, the seconds since it
		// lost the player, Sofiya's state, then the choice expected from AmbientMusic,
		// AmbientMusic3B and AmbientMusicLowLabs after a single frame.
		GameObject go = new GameObject("Music");
		go.AddComponent<AmbientMusic>();
		go.AddComponent<AmbientMusic3B>();
		go.AddComponent<AmbientMusicLowLabs>();
		Host.Frame();
		// Set after the first frame, so whatever the choosers set on starting is replaced by the
		// case's before value.
		Choose(before);
		PincherScript.state = state;
		PincherScript.pincherdistance = distance;
		PincherScript.timeLost = lost;
		SofiyaAI.state = sofiya;
		Host.Frame();
		Assert.Equal(new[] { music, music3b, low }, new[] { AmbientMusic.currentmusic, AmbientMusic3B.currentmusic3b, AmbientMusicLowLabs.currentmusiclow });
	}

	/// <summary>
	/// Writes the same choice into all three music statics, since each layer reads its own.
	/// </summary>
	static void Choose(int music) { AmbientMusic.currentmusic = AmbientMusic3B.currentmusic3b = AmbientMusicLowLabs.currentmusiclow = music; }

	[Theory]
	[InlineData(typeof(AmbientMusicControl), 1, 0.4f, 0.005f, 0.005f)]
	[InlineData(typeof(RoamMusicControl), 2, 0.6f, 0.01f, 0.01f)]
	[InlineData(typeof(huntMusicControl), 3, 0.85f, 0.01f, 0.01f)]
	[InlineData(typeof(chaseMusicControl), 4, 0.85f, 0.02f, 0.01f)]
	[InlineData(typeof(ambmusic3b), 1, 0.4f, 0.005f, 0.005f)]
	[InlineData(typeof(chasemusic3b), 4, 0.85f, 0.02f, 0.01f)]
	[InlineData(typeof(ambientmusiclow), 1, 0.4f, 0.005f, 0.005f)]
	public void MusicLayerFadesUpToItsLevelWhileChosenAndDownOtherwise(Type layer, int music, float full, float up, float down)
	{
		AudioSource source = Layer(layer);
		Choose(music);
		Host.Run(0.2f);
		// 0.2 s makes 9 frames here, so the volume rises 9 steps of up: for AmbientMusicControl 9
		// × 0.005 = 0.045.
		Assert.Equal(9 * up, source.volume, 4);
		Host.Run(5);
		float top = source.volume;
		// After 5 s it sits at its full level, possibly one step of up past it.
		Assert.InRange(top, full - 0.001f, full + up);
		// music % 4 + 1 always picks a different choice (1→2, 2→3, 3→4, 4→1), so the layer fades
		// down by 9 steps of down.
		Choose(music % 4 + 1);
		Host.Run(0.2f);
		Assert.Equal(top - 9 * down, source.volume, 4);
	}

	[Fact]
	public void DoorBangsAtRandomUntilThePlayerEntersTheSpawnZone()
	{
		GameObject player = Player(new Vector3(0, 0, -5));
		// The zone is a trigger, so the player's box entering it brings the trigger messages that
		// set PincherSpawnZone.spawnpincher.
		Box("zone", Vector3.zero, 2).AddComponent<PincherSpawnZone>().GetComponent<BoxCollider>().isTrigger = true;
		AudioSource door = new GameObject("door").AddComponent<AudioSource>();
		door.gameObject.AddComponent<DoorHitSounds>();
		Host.Run(5);
		int bangs = door.played.Count;
		Assert.InRange(bangs, 3, 13);
		player.transform.position = Vector3.zero;
		Host.Run(5);
		Assert.True(PincherSpawnZone.spawnpincher);
		// No new bangs once the player is in the zone: the count stays at what the first 5 s gave,
		// which random timing keeps between 3 and 13.
		Assert.Equal(bangs, door.played.Count);
	}

	[Fact]
	public void PropIsPushedOnceWhenThePlayerComesWithin15AndSoundsWhenItHits()
	{
		PanicSystem.panic = 0;
		// At z −16 the player is 16 from the prop, outside 15; moving to −14 brings them within
		// it.
		GameObject player = Player(new Vector3(0, 0, -16));
		GameObject prop = Box("prop", Vector3.zero);
		prop.AddComponent<Rigidbody>();
		prop.AddComponent<AudioSource>();
		ApplyForce force = prop.AddComponent<ApplyForce>();
		force.player = player;
		force.hit = new AudioClip("hit");
		// A wall large enough that the pushed prop runs into it within the second, giving the
		// collision that plays the hit clip.
		Box("wall", new Vector3(21, 0, 0), 40);
		Host.Run(1);
		Assert.Equal(Vector3.zero, prop.transform.position);
		player.transform.position = new Vector3(0, 0, -14);
		Host.Run(1);
		Assert.NotEqual(Vector3.zero, prop.transform.position);
		Assert.Equal(4, PanicSystem.panic);
		// A single played clip and panic of exactly 4 show the push happened once even though the
		// player stays within 15.
		Assert.Equal(new[] { force.hit }, prop.audio.played);
	}
}
