// Stand-in for the UniAndroidPermission plugin: Android's permission dialog, which the host
// grants or denies through Engine.Answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidPermission
{
	WRITE_EXTERNAL_STORAGE
}

public static class UniAndroidPermission
{
	static readonly HashSet<AndroidPermission> s_granted = new HashSet<AndroidPermission>();

	internal static void Reset() => s_granted.Clear();

	public static bool IsPermitted(AndroidPermission permission) => s_granted.Contains(permission);

	public static void RequestPremission(AndroidPermission permission, Action onAllow, Action onDeny) =>
		Engine.ShowDialog("allow " + permission + "?", yes =>
		{
			if (yes)
			{
				s_granted.Add(permission);
				onAllow();
			}
			else
			{
				onDeny();
			}
		});
}
