/*
 * Declares four serializable enums of named options without explicit values, so each enum's first
 * member equals zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum CableMode
{
	Slackcable,
	Straightcable
}

[System.Serializable]
public enum CableType
{
	Cable,
	Cheap,
	Custom
}

[System.Serializable]
public enum StreetLightMode
{
	RealtimeOnly,
	Auto,
	BakedOnly
}

[System.Serializable]
public enum selectskin
{
	Skin1,
	Skin2
}
