/*
 * Exercises the forest level: page placement and pickup, page counting and music, the stalker's
 * spawn, approach, kill, teleporting and speed bands, the camera's visibility flags and sanity.
 * Forest builds ground, a player with its FPSCamera child and KillPlayer, and a stalker running
 * SlendermanAi. Pages sets up a page counter whose stalker stays inactive. Scripts share state
 * through static fields such as PageController.pages, SlendermanAi.aggressionLevel and the
 * FOVCheck flags, which tests set directly before advancing time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ForestTests : SceneTest
{
	/// <summary>
	/// Set by Forest; Distance and the stalker tests read them.
	/// </summary>
	GameObject ground, player, stalker;
	SlendermanAi ai;

	// The stalker as the camera sees it: its capsule is on its childmesh.
	static GameObject Figure(Vector3 at)
	{
		GameObject figure = new GameObject("Slenderman"), mesh = new GameObject("childmesh");
		mesh.AddComponent<Renderer>();
		mesh.AddComponent<CapsuleCollider>();
		mesh.transform.parent = figure.transform;
		figure.transform.position = at;
		return figure;
	}

	// The player's camera at the origin, looking along +z, with FOVCheck on the figure.
	static Camera Eyes(GameObject figure)
	{
		// Both flags are static and survive earlier tests, so they are cleared before a new camera
		// checks the figure.
		FOVCheck.lineofsight = FOVCheck.fullvision = false;
		Camera cam = MainCamera();
		cam.gameObject.AddComponent<FOVCheck>().slender = figure;
		return cam;
	}

	// Ground, the player's body (controller, KillPlayer) with its FPSCamera, and the stalker.
	void Forest(Vector3 at)
	{
		// A 1000-size box centred at y = -501 has its top at y = -1, just below the player and
		// stalker at y = 0.
		ground = Box("ground", new Vector3(0, -501, 0), 1000);
		stalker = Figure(at);
		player = new GameObject("Player");
		Camera cam = Eyes(stalker);
		cam.name = "FPSCamera";
		cam.transform.parent = player.transform;
		KillPlayer kill = player.AddComponent<KillPlayer>();
		kill.controller = player.AddComponent<CharacterController>();
		kill.camera = cam.gameObject.AddComponent<vp_FPSCamera>();
		kill.slenderMan = stalker;
		stalker.AddComponent<AudioSource>();
		ai = stalker.AddComponent<SlendermanAi>();
		ai.player = player;
		ai.childmesh = stalker.transform.GetChild(0).gameObject;
		ai.jumpscare = new AudioClip("jumpscare");
	}

	float Distance() { return Vector3.Distance(stalker.transform.position, player.transform.position); }

	static GameObject Page(Vector3 at)
	{
		GameObject page = Box("page", at);
		page.AddComponent<Renderer>();
		page.AddComponent<AudioSource>().clip = new AudioClip("pageflip");
		page.AddComponent<PageScript>();
		return page;
	}

	// The page counter, with the stalker still hidden by its spawner.
	static void Pages()
	{
		GameObject hidden = new GameObject("Slenderman");
		hidden.SetActive(false);
		// The counter's stalker is inactive, so page pickups raise aggressionLevel from the
		// baseline 10 without a stalker moving.
		new GameObject("pages").AddComponent<PageController>().slender = hidden.AddComponent<SlendermanAi>();
		SlendermanAi.aggressionLevel = 10;
	}

	[Fact]
	public void EachPageIsPlacedAtOneOfItsThreeSpots()
	{
		// Over 20 rounds with seed 5, Single requires exactly one of each page's three spots to be
		// active, and every spot must be chosen at least once. Fields page1a to page8c are filled
		// by name.
		Random.seed = 5;
		int[,] chosen = new int[8, 3];
		for (int n = 0; n < 20; n++)
		{
			RandomPages placer = new GameObject("pages").AddComponent<RandomPages>();
			GameObject[,] spots = new GameObject[8, 3];
			for (int i = 0; i < 8; i++)
				for (int j = 0; j < 3; j++)
					typeof(RandomPages).GetField("page" + (i + 1) + "abc"[j]).SetValue(placer, spots[i, j] = new GameObject("spot"));
			Host.Frame();
			for (int i = 0; i < 8; i++)
				chosen[i, Enumerable.Range(0, 3).Single(j => spots[i, j].activeSelf)]++;
		}
		Assert.DoesNotContain(0, chosen.Cast<int>());
	}

	[Fact]
	public void ClickOnAPageTakesItCountsItAndAngersTheStalker()
	{
		MainCamera();
		Pages();
		// Taking the page plays its sound, hides it, retags it "NullTag" and disables its
		// collider. The counter appears the next frame and aggression goes from 10 to 20. The page
		// is destroyed within 1.5 s, and the text is gone by 3.1 s.
		GameObject page = Page(new Vector3(0, 0, 2));
		Host.Frame();
		ClickCentre();
		Assert.Single(page.audio.played);
		Assert.False(page.renderer.enabled);
		Assert.Equal("NullTag", page.tag);
		Assert.False(page.GetComponent<BoxCollider>().enabled);
		Host.Frame();
		Assert.True(Shows("Pages 1/8"));
		Assert.Equal(20, SlendermanAi.aggressionLevel);
		Host.Run(1.5f);
		Assert.True(page == null);
		Host.Run(1.6f);
		Assert.False(Shows("Pages 1/8"));
	}

	[Fact]
	public void PageOutOfReachOrBehindATreeIsNotTakenAndEAlsoTakesIt()
	{
		MainCamera();
		Pages();
		// At 4.6 the page is out of reach, and at 3 the tree at 1.5 blocks the click. With the
		// tree disabled, pressing E takes it.
		GameObject page = Page(new Vector3(0, 0, 4.6f));
		ClickCentre();
		page.transform.position = new Vector3(0, 0, 3);
		GameObject tree = Box("tree", new Vector3(0, 0, 1.5f));
		ClickCentre();
		Assert.Equal(0, PageController.pages);
		tree.SetActive(false);
		Host.Press(KeyCode.E);
		Host.Frame();
		Assert.Equal(1, PageController.pages);
	}

	[Fact]
	public void EighthPageShowsEscapeAndAngersNoMore()
	{
		MainCamera();
		Pages();
		Page(new Vector3(0, 0, 2));
		Host.Frame();
		// After the eighth page "Escape!" replaces the count, and aggression ends at 20, the same
		// as after a single page.
		PageController.pages = 7;
		Host.Run(3.1f);
		ClickCentre();
		Host.Frame();
		Assert.True(Shows("Escape!"));
		Assert.False(Shows("Pages 8/8"));
		Assert.Equal(20, SlendermanAi.aggressionLevel);
	}

	[Fact]
	public void PageMusicRepeatsTheCueForThePageCountAfterItsWait()
	{
		PageController.pages = 0;
		MusicController music = new GameObject("music").AddComponent<MusicController>();
		AudioSource source = music.gameObject.AddComponent<AudioSource>();
		AudioClip one = music.page1loop = new AudioClip("1"), five = music.page5loop = new AudioClip("5");
		// At 0 pages nothing plays. Over the next 19 s with 1 and then 5 pages, each loop is
		// played twice.
		Host.Run(1);
		Assert.Empty(source.played);
		PageController.pages = 1;
		Host.Run(4);
		PageController.pages = 5;
		Host.Run(15);
		Assert.Equal(new[] { one, one, five, five }, source.played);
	}

	[Theory, InlineData(1, 1), InlineData(0, 90)]
	public void StalkerStaysHiddenUntilTheFirstPageOrNinetySecondsThenTeleportsNear(int pages, float seconds)
	{
		SlendySpawner spawner = new GameObject("spawner").AddComponent<SlendySpawner>();
		Forest(new Vector3(20, 0, 40));
		// Turned by 180° the player faces away from the stalker, which spawns only after the first
		// page or after 90 s with none, and appears 34 to 35.5 away.
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		spawner.slendy = stalker;
		PageController.pages = 0;
		Host.Run(seconds - 0.1f);
		Assert.False(stalker.activeSelf);
		PageController.pages = pages;
		Host.Run(0.3f);
		Assert.True(stalker.activeSelf);
		Assert.InRange(Distance(), 34, 35.5f);
	}

	[Fact]
	public void UnseenStalkerComesOnKillsWithinEightAndTheBodyTurnsToIt()
	{
		// The stalker starts √(400 + 1600) ≈ 44.7 away and is about 31 to 32 away after 1 s. It
		// kills at 8, disabling the controller and camera, turning the body toward it and leaving
		// aggression at 11.
		Forest(new Vector3(20, 0, 40));
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Host.Run(1);
		Assert.False(KillPlayer.playerdead);
		Assert.InRange(Distance(), 31, 32);
		Host.Run(9);
		Assert.True(KillPlayer.playerdead);
		Assert.InRange(Distance(), 7.9f, 8);
		Assert.False(player.GetComponent<CharacterController>().enabled);
		Assert.False(player.GetComponentInChildren<vp_FPSCamera>().enabled);
		Assert.InRange(Vector3.Angle(player.transform.forward, stalker.transform.position), 0, 10);
		Assert.Equal(11, SlendermanAi.aggressionLevel);
	}

	[Fact]
	public void LookedAtStalkerHoldsStillScaresOnceAndKillsNotWhileHidden()
	{
		// The stalker at (5, 0, 11) is in view, so it holds still and plays the jumpscare once.
		// Within 0.13 s it is moved 4 to 5 away and hidden, and no kill follows while it is
		// hidden.
		Forest(new Vector3(5, 0, 11));
		Host.Run(0.08f);
		Assert.Equal(new Vector3(5, 0, 11), stalker.transform.position);
		Assert.Equal(new[] { ai.jumpscare }, stalker.audio.played);
		Host.Run(0.05f);
		Assert.InRange(Distance(), 4, 5);
		Assert.False(ai.childmesh.renderer.enabled);
		Assert.False(KillPlayer.playerdead);
		Assert.Single(stalker.audio.played);
	}

	[Theory, InlineData(true, 5, 11, 400, 450), InlineData(false, 20, 40, 15, 25)]
	public void StalkerTooCloseJumpsFarAwayAndComesBackOnTheGroundOnlyTriesAgainHiddenOffIt(bool onGround, float x, float z, float min, float max)
	{
		// Starting at about 12.1 away with the ground present, it jumps 400 to 450 away and
		// reappears within 4 s. With the ground off, it ends 15 to 25 away and stays hidden.
		Forest(new Vector3(x, 0, z));
		ground.SetActive(onGround);
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Host.Run(0.35f);
		Assert.InRange(Distance(), min, max);
		Assert.False(ai.childmesh.renderer.enabled);
		Host.Run(4);
		Assert.Equal(onGround, ai.childmesh.renderer.enabled);
	}

	[Fact]
	public void StalkerBehindATreeHoldsStill()
	{
		Forest(new Vector3(0, 0, 20));
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		// The tree between them blocks the view, and the stalker stays 20 away.
		Box("tree", new Vector3(0, 0, 10), 2);
		Host.Run(0.08f);
		Assert.Equal(20, Distance(), 3);
	}

	[Theory]
	[InlineData(10, 4), InlineData(11, 6), InlineData(21, 8), InlineData(45, 10)]
	[InlineData(55, 12), InlineData(75, 16), InlineData(95, 17), InlineData(105, 18)]
	public void AggressionBandsSetHowFastTheStalkerComes(int aggression, float speed)
	{
		Forest(new Vector3(0, 0, 20));
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Host.Frame();
		SlendermanAi.aggressionLevel = aggression;
		ai.ChangeProperties();
		float before = Distance();
		Host.Frame();
		// Each frame advances 0.02 s, so the distance drop is speed × 0.02; for example,
		// aggression 45 gives speed 10 and a drop of 0.2.
		Assert.Equal(speed * 0.02f, before - Distance(), 3);
	}

	[Theory]
	[InlineData(0, 20, false, true, true), InlineData(12, 20, false, true, false)]
	[InlineData(0, -20, false, true, false), InlineData(0, 20, true, false, false)]
	public void CameraSeesTheStalkerUnlessBlockedAndLooksAtItWithinHalfItsView(float x, float z, bool tree, bool lineofsight, bool fullvision)
	{
		// At (12, 0, 20) the figure is about 31° off-axis, so it is in sight but not in full
		// vision. Behind the camera neither flag is set, and a tree clears both.
		Eyes(Figure(new Vector3(x, 0, z)));
		if (tree) Box("tree", new Vector3(0, 0, 10), 2);
		Host.Frame();
		Assert.Equal(lineofsight, FOVCheck.lineofsight);
		Assert.Equal(fullvision, FOVCheck.fullvision);
	}

	[Fact]
	public void SanityFallsInFullViewRecoversOtherwiseAndBelowZeroKills()
	{
		// playerdead is static and is reset so that only this run can kill.
		KillPlayer.playerdead = false;
		Camera cam = Eyes(Figure(new Vector3(0, 0, 10)));
		NoiseAndGrain noise = cam.gameObject.AddComponent<NoiseAndGrain>();
		SanityScript sanity = cam.gameObject.AddComponent<SanityScript>();
		AudioSource sound = sanity.sanitysound = cam.gameObject.AddComponent<AudioSource>();
		// In full view the noise darkens to about 0.7 black and the sanity sound reaches 0.14.
		// Looking away for 1 s recovers toward 0.1 white. Eight more seconds in view kill.
		Host.Run(1);
		Assert.Equal(0.7f, noise.blackIntensity, 1);
		Assert.Equal(0.14f, sound.volume, 2);
		cam.transform.Rotate(0, 180, 0);
		Host.Run(1);
		Assert.Equal(0.1f, noise.whiteIntensity, 1);
		Assert.False(KillPlayer.playerdead);
		cam.transform.Rotate(0, 180, 0);
		Host.Run(8);
		Assert.True(KillPlayer.playerdead);
	}
}
