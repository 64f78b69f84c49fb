/*
 * Holds the program's version and source-control details as public static string fields, one fixed
 * value per field, so other code can read them directly without computing anything. The class has
 * no methods and no other state, and its attribute keeps it out of code coverage results.
 */
using System.Diagnostics.CodeAnalysis;

// ReSharper disable InconsistentNaming
[ExcludeFromCodeCoverage]
internal static class GitVersionInformation {
    /// <summary>
    /// Major, Minor and Patch are separate literals. The combined fields below repeat them joined
    /// with dots, but they do not follow a change made here.
    /// </summary>
    public static string Major = "6";
    public static string Minor = "2";
    public static string Patch = "4";
    public static string PreReleaseTag = "";
    public static string PreReleaseTagWithDash = "";
    public static string PreReleaseLabel = "";
    public static string PreReleaseLabelWithDash = "";
    public static string PreReleaseNumber = "";
    public static string WeightedPreReleaseNumber = "60000";
    public static string BuildMetaData = "";
    public static string BuildMetaDataPadded = "";
    public static string FullBuildMetaData = "Branch.release-6.2.4.Sha.362d80539100d2d5bba04d58dd13ae14e12cd780";
    public static string MajorMinorPatch = "6.2.4";
    public static string SemVer = "6.2.4";
    public static string LegacySemVer = "6.2.4";
    public static string LegacySemVerPadded = "6.2.4";
    /// <summary>
    /// AssemblySemVer ends with a fourth part of 0, while AssemblySemFileVer puts 7675 in that
    /// place.
    /// </summary>
    public static string AssemblySemVer = "6.2.4.0";
    public static string AssemblySemFileVer = "6.2.4.7675";
    public static string FullSemVer = "6.2.4";
    public static string InformationalVersion = "6.2.4";
    public static string BranchName = "release/6.2.4";
    public static string EscapedBranchName = "release-6-2-4";
    public static string Sha = "362d80539100d2d5bba04d58dd13ae14e12cd780";
    public static string ShortSha = "362d805";
    public static string NuGetVersionV2 = "6.2.4";
    public static string NuGetVersion = "6.2.4";
    public static string NuGetPreReleaseTagV2 = "";
    public static string NuGetPreReleaseTag = "";
    public static string VersionSourceSha = "4d834d420d539bffe8dbcf91f04939756d2141b9";
    public static string CommitsSinceVersionSource = "16";
    /// <summary>
    /// The count 16 from the line above is written with leading zeros to four digits, giving 0016.
    /// </summary>
    public static string CommitsSinceVersionSourcePadded = "0016";
    public static string UncommittedChanges = "0";
    public static string CommitDate = "2026-01-06";
}
