/*
 * Shared types: target platforms, API stages, and callback delegates that each hand back a single
 * result.
 */
using UnityEngine;

public enum PlatformType { NONE, GPlay, IOS, Amazon, WP8, Win, OSX, Web };

/// <summary>
/// The delegates differ only in their one argument: a flag, number, array, JSON data, scores,
/// texture or user.
/// </summary>
public delegate	void BoolCallback(bool	success);
public delegate	void DoubleCallback(double	response);
public delegate	void IntegerArrayCallback(int[]	response);
public delegate	void IntegerCallback(int	response);
public delegate	void JSONCallback(JSONObject	data);
public delegate	void ScoresCallback(FOGScore[]	scores);
public delegate	void StringArrayCallback(string[]	response);
public delegate	void StringCallback(string	response);
public delegate	void TextureCallback(Texture2D	texture);
public delegate	void UserCallback(FOGUser	user);

public enum	APIMode	{ Sandbox, Dev, Alpha, Beta, Live }
