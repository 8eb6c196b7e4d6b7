// Stand-in for HighlightableObject, the highlighting effect (outside script): keeps the constant highlight's
// colour and strength, fading it over time; renders nothing.
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
	/// <summary>Strength change per second while fading.</summary>
	public float fadeSpeed = 4;
	public Color constantColor;
	/// <summary>The current strength of the constant highlight, 0 to 1.</summary>
	public float constantStrength;
	float constantTarget;

	void Update()
	{
		if (constantStrength < constantTarget) constantStrength = Mathf.Min(constantTarget, constantStrength + fadeSpeed * Time.deltaTime);
		else if (constantStrength > constantTarget) constantStrength = Mathf.Max(constantTarget, constantStrength - fadeSpeed * Time.deltaTime);
	}

	public void ConstantOn(Color color)
	{
		constantColor = color;
		constantTarget = 1;
	}

	public void ConstantOnImmediate(Color color)
	{
		ConstantOn(color);
		constantStrength = 1;
	}

	public void ConstantOff()
	{
		constantTarget = 0;
	}

	public void ConstantOffImmediate()
	{
		constantTarget = 0;
		constantStrength = 0;
	}

	/// <summary>Turns all highlighting off at once.</summary>
	public void Off()
	{
		ConstantOffImmediate();
	}
}
