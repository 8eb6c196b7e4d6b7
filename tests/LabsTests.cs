using UnityEngine;
using Xunit;

public class LabsTests : SceneTest
{
	[Fact]
	public void ClickOnTheSwitchTurnsThePowerAndTheLightsOn()
	{
		MainCamera();
		GameObject switchobj = Box("switch", new Vector3(0, 0, 2));
		switchobj.AddComponent<Animation>();
		switchobj.AddComponent<AudioSource>();
		PowerSwitch power = switchobj.AddComponent<PowerSwitch>();
		power.switchobj = switchobj;
		Light light = new GameObject("lamp").AddComponent<Light>();
		light.gameObject.AddComponent<LightsOn>();
		Host.Frame();
		Assert.False(light.enabled);

		ClickCentre();
		Assert.True(PowerSwitch.poweron);
		Assert.Equal("NullTag", switchobj.tag);
		Host.Frame();
		Assert.True(light.enabled);
	}

	[Fact]
	public void ClickThatHitsNothingLeavesThePowerOff()
	{
		MainCamera();
		GameObject switchobj = Box("switch", new Vector3(3, 0, 2));
		switchobj.AddComponent<PowerSwitch>().switchobj = switchobj;
		Light light = new GameObject("lamp").AddComponent<Light>();
		light.gameObject.AddComponent<LightsOn>();
		ClickCentre();
		Host.Frame();
		Assert.False(PowerSwitch.poweron);
		Assert.False(light.enabled);
	}
}
