/*
 * Exercises door, cabinet, wardrobe, drawer and door-destroying scripts in a simulated scene. Each
 * test builds game objects, adds the script by its type, wires its public fields and then either
 * clicks at the screen centre or advances Host time. It then checks nav obstacles, animation
 * speeds, played clips and shown text. The constructor clears the static key and power flags that
 * these scripts read, so one test's unlocks cannot leak into the next. Door and Furniture build
 * the two layouts most tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DoorsTests : SceneTest
{
	public DoorsTests()
	{
		// Every public static field of KeyPickup is reset to false, so a key flag set by an
		// earlier test or pickup cannot pre-unlock a door here.
		foreach (FieldInfo key in typeof(KeyPickup).GetFields(BindingFlags.Public | BindingFlags.Static)) key.SetValue(null, false);
		PowerSwitch.poweron = false;
		LabDoorOpen.powerfail = false;
		MainCamera();
	}

	/// <summary>
	/// The null-conditional skips a field the script type does not declare, so one helper can wire
	/// DoorScript, CCTVDoor, DoorLockedRust and the rest although each has only some of these
	/// fields.
	/// </summary>
	static void Set(object script, string field, object value) { script.GetType().GetField(field)?.SetValue(script, value); }

	/// <summary>
	/// A null clip becomes "" so the result compares directly against plain string arrays.
	/// </summary>
	static string[] Played(Component c) { return c.audio.played.Select(a => a == null ? "" : a.name).ToArray(); }

	/// <summary>A door 2 ahead as a scene holds it: the frame (DoorAnimControl, animation, sound) above the
	/// door (its box, its sound "locked"), and the mesh holding the nav obstacle.</summary>
	static MonoBehaviour Door(Type type, int keyID, out Animation anim, out NavMeshObstacle block)
	{
		GameObject frame = new GameObject("frame");
		anim = frame.AddComponent<Animation>();
		frame.AddComponent<AudioSource>();
		DoorAnimControl control = frame.AddComponent<DoorAnimControl>();
		control.opensound = new AudioClip("open");
		control.closesound = new AudioClip("close");
		// At z = 2 the door sits in front of the origin camera and within click reach; tests move
		// the camera back to go out of reach.
		GameObject door = Box("door", new Vector3(0, 0, 2));
		door.transform.parent = frame.transform;
		door.AddComponent<AudioSource>().clip = new AudioClip("locked");
		// The obstacle lives on a separate "mesh" object that is assigned to both U3DMesh and
		// objref, so whichever name a door type reads, it toggles the same obstacle the tests
		// check as block.
		block = new GameObject("mesh").AddComponent<NavMeshObstacle>();
		MonoBehaviour script = (MonoBehaviour)door.AddComponent(type);
		Set(script, "U3DMesh", block.gameObject);
		Set(script, "objref", block.gameObject);
		Set(script, "child", door);
		Set(script, "keyID", keyID);
		Set(script, "unlocksound", new AudioClip("unlock"));
		return script;
	}

	/// <summary>A cabinet or wardrobe 3 ahead with its two doors as child boxes, the first 2 ahead.</summary>
	static MonoBehaviour Furniture(Type type)
	{
		GameObject go = new GameObject("furniture");
		go.transform.position = new Vector3(0, 0, 3);
		go.AddComponent<Animation>();
		go.AddComponent<AudioSource>();
		Box("door1", new Vector3(0, 0, 2)).transform.parent = go.transform;
		Box("door2", new Vector3(1.5f, 0, 2)).transform.parent = go.transform;
		MonoBehaviour script = (MonoBehaviour)go.AddComponent(type);
		Set(script, "opendoors", new AudioClip("open"));
		Set(script, "closedoors", new AudioClip("close"));
		return script;
	}

	[Fact]
	public void ClickWithinReachOpensAndClosesTheDoor()
	{
		// With the camera at z = -2.6 the door is 4.6 away and the click does nothing; at the
		// origin it is 2 away and opens. Opening plays at speed 2 and closing at -4, reversing the
		// same animation twice as fast, so both plays record an empty name while the frame plays
		// "open" then "close".
		MonoBehaviour door = Door(typeof(DoorScript), 0, out Animation anim, out NavMeshObstacle block);
		// activeDoor is cleared while the door stands open and set back to it on closing.
		LanterenLight.activeDoor = door.gameObject;
		Camera.main.transform.position = new Vector3(0, 0, -2.6f);
		ClickCentre();
		Assert.True(block.enabled);
		Camera.main.transform.position = Vector3.zero;
		ClickCentre();
		Assert.False(block.enabled);
		Assert.True(LanterenLight.activeDoor == null);
		Assert.Equal(2f, anim["Anim_1"].speed);
		ClickCentre();
		Assert.True(block.enabled);
		Assert.Same(door.gameObject, LanterenLight.activeDoor);
		Assert.Equal(-4f, anim["Anim_1"].speed);
		Assert.Equal(new[] { "", "" }, anim.played);
		Assert.Equal(new[] { "open", "close" }, Played(anim));
	}

	/// <summary>
	/// Each monster door fires its own jumpscare object and destroys the other kind. Within 0.3 s
	/// the other is gone and the scare is sounding, by 0.7 s it has been moved to x = 10000, and by
	/// 5.7 s it is destroyed.
	/// </summary>
	[Theory]
	[InlineData(typeof(DoorMonsterScript), typeof(JumpscarePincher), typeof(JumpscarePincher2))]
	[InlineData(typeof(DoorMonsterScript2), typeof(JumpscarePincher2), typeof(JumpscarePincher))]
	public void MonsterDoorFirstOpeningFiresItsScareAndRemovesTheOther(Type doorType, Type scareType, Type otherType)
	{
		GameObject scare = new GameObject("scare"), other = new GameObject("other");
		scare.AddComponent<AudioSource>();
		scare.AddComponent(scareType);
		other.AddComponent(otherType);
		Door(doorType, 0, out Animation anim, out NavMeshObstacle block);
		ClickCentre();
		Assert.False(block.enabled);
		Host.Run(0.3f);
		Assert.True(other == null);
		Assert.True(scare.audio.isPlaying);
		Host.Run(0.4f);
		Assert.Equal(10000, scare.transform.position.x);
		Host.Run(5);
		Assert.True(scare == null);
	}

	/// <summary>
	/// Each locked type is tried with two key IDs. Only IDs 3 and 5 also move Sofiya to the
	/// library, and only 21 shows the acid message.
	/// </summary>
	[Theory]
	[InlineData(typeof(DoorLockedTemplate), 2, "Door Locked")]
	[InlineData(typeof(DoorLockedTemplate), 3, "Door Locked")]
	[InlineData(typeof(DoorLockedRust), 21, "The door is locked in place with rust. Some acid might be able to dissolve it.")]
	[InlineData(typeof(DoorLockedRust), 5, "The door is locked in place with rust. Some acid might be able to dissolve it.")]
	[InlineData(typeof(CCTVDoor), 6, "Door Locked")]
	[InlineData(typeof(CCTVDoor), 5, "Door Locked")]
	public void LockedDoorRefusesWithoutItsKeyAndUnlocksWithIt(Type type, int keyID, string locked)
	{
		MonoBehaviour door = Door(type, keyID, out Animation anim, out NavMeshObstacle block);
		SofiyaAI sofiya = new GameObject("Sofiya").AddComponent<SofiyaAI>();
		sofiya.library = new GameObject("library");
		sofiya.library.transform.position = new Vector3(20, 0, 5);
		Set(door, "sofiyaai", sofiya);
		// Without the key the click only shows the locked text for under 4.1 s and plays the
		// door's own "locked" clip.
		ClickCentre();
		Assert.True(Shows(locked));
		Assert.Equal(new[] { "locked" }, Played(door));
		Host.Run(4.1f);
		Assert.False(Shows(locked));

		// The small key box at z = 1 lies in front of the door. The first click takes the key, the
		// second unlocks the door without animating it, and only the third opens it.
		Box("key", new Vector3(0, 0, 1), 0.2f).AddComponent<KeyPickup>().keyID = keyID;
		ClickCentre();
		ClickCentre();
		Assert.Equal(new[] { "locked", "unlock" }, Played(door));
		Assert.Equal("Door", door.tag);
		Assert.Equal(keyID == 3 || keyID == 5, sofiya.transform.position == sofiya.library.transform.position);
		Assert.Equal(keyID == 21, Shows("The acid dissolves away the rust"));
		Assert.Empty(anim.played);
		ClickCentre();
		Assert.False(block.enabled);
		Assert.Equal(new[] { "open" }, Played(anim));
	}

	[Fact]
	public void CctvDoorRefusesWhilePoweredAndWorksOnceThePowerFails()
	{
		// The key is held and power is on. The door starts open because block is disabled, so the
		// two clicks close it once and then refuse to reopen it, with no unlock sound. Once
		// powerfail is set, two clicks unlock and then open.
		KeyPickup.cctvkey = true;
		PowerSwitch.poweron = true;
		MonoBehaviour door = Door(typeof(CCTVDoor), 6, out Animation anim, out NavMeshObstacle block);
		block.enabled = false;
		ClickCentre();
		ClickCentre();
		Assert.True(block.enabled);
		Assert.Equal(new[] { "close" }, Played(anim));
		Assert.Empty(door.audio.played);
		LabDoorOpen.powerfail = true;
		ClickCentre();
		ClickCentre();
		Assert.Equal(new[] { "unlock" }, Played(door));
		Assert.False(block.enabled);
	}

	[Fact]
	public void LockedWardrobeRefusesWithoutItsKeyThenOpens()
	{
		WardrobeDoorsMetalLocked wardrobe = (WardrobeDoorsMetalLocked)Furniture(typeof(WardrobeDoorsMetalLocked));
		wardrobe.keyID = 7;
		wardrobe.lockedsnd = new AudioClip("locked");
		wardrobe.unlocksnd = new AudioClip("unlock");
		wardrobe.child = wardrobe.transform.GetChild(0).gameObject;
		wardrobe.child2 = wardrobe.transform.GetChild(1).gameObject;
		ClickCentre();
		Assert.True(Shows("Locked"));
		// The flag is set directly rather than by a pickup; keyID 7 maps to wardrobekey, as the
		// key-flag test in KitTests shows.
		KeyPickup.wardrobekey = true;
		ClickCentre();
		ClickCentre();
		// Unlocking tags the second child door as "Door", and the third click opens with the
		// "WardrobeOpen" animation.
		Assert.Equal(new[] { "locked", "unlock", "open" }, Played(wardrobe));
		Assert.Equal(new[] { "WardrobeOpen" }, wardrobe.animation.played);
		Assert.Equal("Door", wardrobe.child2.tag);
	}

	[Theory]
	[InlineData(typeof(CabinetDoors), "Cabinent_Open", "Cabinent_Close")]
	[InlineData(typeof(CabinetDoorsMetal), "Cabinent_Open", "Cabinent_Close")]
	[InlineData(typeof(WardrobeDoorsMetal), "WardrobeOpen", "WardrobeClose")]
	public void ClickOpensAndClosesCabinetsAndWardrobes(Type type, string open, string close)
	{
		// Two clicks open and then close, and each step plays its named animation and its clip.
		MonoBehaviour furniture = Furniture(type);
		ClickCentre();
		ClickCentre();
		Assert.Equal(new[] { open, close }, furniture.animation.played);
		Assert.Equal(new[] { "open", "close" }, Played(furniture));
	}

	[Theory]
	[InlineData(typeof(CabinetDoors), "clutter4(cab)(Clone)", true)]
	[InlineData(typeof(CabinetDoorsMetal), "1(Clone)", true)]
	[InlineData(typeof(WardrobeDoorsMetal), "1(Clone)", true)]
	[InlineData(typeof(WardrobeDoorsMetalLocked), "1(Clone)", true)]
	[InlineData(typeof(DeskDrawer), "clutter1(drawer)(Clone)", true)]
	[InlineData(typeof(DrawerClutter), "clutter1(drawer)(Clone)", false)]
	public void FurnitureFillsWithClutterAndSometimesABatteryOrMedicine(Type type, string clutter, bool items)
	{
		// A fixed seed and 300 instances make the random fill reproducible and broad enough to
		// include the clutter name and, where items is true, both a battery and a medicine.
		// DrawerClutter never adds either.
		UnityEngine.Random.seed = 1;
		List<Transform> all = Enumerable.Range(0, 300).Select(i => new GameObject("f").AddComponent(type).transform).ToList();
		Host.Frame();
		List<string> names = all.SelectMany(t => Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)).ToList();
		Assert.Contains(clutter, names);
		Assert.Equal(items, names.Contains("Batteries(Clone)"));
		Assert.Equal(items, names.Contains("Medicine(Clone)"));
	}

	[Fact]
	public void ScareWardrobeShowsItsGibletsAndScareSoundOnce()
	{
		WardrobeScare wardrobe = (WardrobeScare)Furniture(typeof(WardrobeScare));
		wardrobe.giblets = new GameObject("giblets");
		wardrobe.scaresound = new AudioClip("scare");
		// The first frame hides the giblets; the first opening shows them. The scare clip plays
		// only on that opening, so the second open plays "open" alone.
		Host.Frame();
		Assert.False(wardrobe.giblets.activeSelf);
		ClickCentre();
		Assert.True(wardrobe.giblets.activeSelf);
		ClickCentre();
		ClickCentre();
		Assert.Equal(new[] { "open", "scare", "close", "open" }, Played(wardrobe));
	}

	/// <summary>
	/// The direction string picks the slide axis: "0" goes 1.2 along +z, "90" along +x, "180" along
	/// -z and "270" along -x.
	/// </summary>
	[Theory]
	[InlineData("0", 0, 1.2f)]
	[InlineData("90", 1.2f, 0)]
	[InlineData("180", 0, -1.2f)]
	[InlineData("270", -1.2f, 0)]
	public void DrawerSlidesOutAndBackIgnoringClicksMidSlide(string direction, float x, float z)
	{
		GameObject drawer = new GameObject("drawer");
		drawer.transform.position = new Vector3(0, 0, 2);
		// The 4-wide collider keeps the drawer under the screen centre after it slides sideways.
		drawer.AddComponent<MeshCollider>().size = new Vector3(4, 1, 1);
		drawer.AddComponent<AudioSource>();
		drawer.AddComponent<DeskDrawer>().movedirection = direction;
		ClickCentre();
		Host.Run(0.2f);
		// This click lands 0.2 s into the slide and is ignored; only two sounds are played in all,
		// confirming that.
		ClickCentre();
		Host.Run(1);
		Assert.InRange(Vector3.Distance(drawer.transform.position, new Vector3(x, 0, 2 + z)), 0, 0.06f);
		ClickCentre();
		Host.Run(1);
		Assert.InRange(Vector3.Distance(drawer.transform.position, new Vector3(0, 0, 2)), 0, 0.08f);
		Assert.Equal(2, drawer.audio.played.Count);
	}

	[Fact]
	public void MusicBoxEndMovesTheDoorAway()
	{
		GameObject box = Box("music_box", new Vector3(0, 0, 2));
		box.AddComponent<AudioSource>();
		MusicBox music = box.AddComponent<MusicBox>();
		music.mesh01 = box;
		music.sofiyaspawn = new GameObject("spawn").AddComponent<SofiyaSpawn>();
		music.sofiyaspawn.sofiya = new GameObject("Sofiya");
		GameObject door = new GameObject("door");
		door.AddComponent<AudioSource>();
		door.AddComponent<UnlockDoor>();
		// No field links the music box to the door; after 12.1 s the door sounds but has not
		// moved, and 1.5 s later it has been moved to (10000, -10000, 10000).
		ClickCentre();
		Host.Run(12.1f);
		Assert.True(door.audio.isPlaying);
		Assert.Equal(Vector3.zero, door.transform.position);
		Host.Run(1.5f);
		Assert.Equal(new Vector3(10000, -10000, 10000), door.transform.position);
	}

	[Fact]
	public void CreatureEnteringTheTriggerDestroysItsDoor()
	{
		GameObject door = new GameObject("door");
		GameObject trigger = Box("trigger", Vector3.zero, 2);
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		trigger.AddComponent<AudioSource>();
		trigger.AddComponent<DestroyDoorPincher>().door = door;
		// Player and pincher start away from the trigger and are moved into it. Only the object
		// tagged "Pincher" entering destroys the door and plays the trigger's sound.
		GameObject player = Box("player", new Vector3(0, 0, 9));
		GameObject pincher = Box("pincher", new Vector3(0, 0, 19));
		pincher.tag = "Pincher";
		player.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(door != null);
		pincher.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(door == null);
		Assert.True(trigger.audio.isPlaying);
	}
}
