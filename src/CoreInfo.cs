/*
 * Holds a fixed platform name and version string as static read-only fields.
 */
using UnityEngine;

public class CoreInfo {

	public static readonly string PlatformName = "android";

	public static readonly string Version = "1.0.0";
}
