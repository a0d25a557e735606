/*
 * Parses version strings leniently and formats them as major.minor.build.
 */
using System;

public static class VersionUtil
{
	public static Version CreateVersionFromString(string v)
	{
		// Any string System.Version rejects, null included, falls back to 0.0, which prints as
		// 0.0.0.
		try {
			return new Version(v);
		} catch {

		}
		return new Version();
	}

	public static string TrimVersion(string v)
	{
		return TrimVersion(CreateVersionFromString(v));
	}

	public static string TrimVersion(Version v)
	{
		// An absent build part prints as 0, e.g. "1.2" gives "1.2.0".
		return v.Major + "." + v.Minor + "." + Math.Max(v.Build, 0).ToString();
	}
}
