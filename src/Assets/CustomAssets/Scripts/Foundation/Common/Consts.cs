/*
 * Shared constants: single characters, strings, format and unit tables, resource-update file names
 * and cache paths, and platform identifiers.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
public static class Consts
{
    public const char XChar = 'x';

    public const char YChar = 'y';

    public const char ZChar = 'z';

    public const char BlankChar = ' ';

    public const char ColonChar = ':';

    public const char DotChar = '.';

    public const char QuestionMarkChar = '?';

    public const char ReturnChar = '\r';

    public const char NewlineChar = '\n';

    public const char TabChar = '\t';

    public const char SlashChar = '/';

    public const char EqualChar = '=';

    public const char PlusChar = '+';

    public const char MinusChar = '-';

    public const  char PercentageChar = '%';

    public const char CommaChar = ',';

    public const char HashChar = '#';

    public const char VerticalChar = '|';

    public const char SemicolonChar = ';';

    /// <summary>
    /// A compile-time constant, so unlike string.Empty it can be used in switch cases and attribute
    /// arguments.
    /// </summary>
    public const string EmptyString = "";

    public const string ApplyString = "Apply";

    /// <summary>
    /// Standard numeric format for lowercase hex with at least two digits; for example, 255 becomes
    /// ff and 10 becomes 0a.
    /// </summary>
    public const string X2String = "x2";

    /// <summary>
    /// Groups thousands with the current culture's separator. Because the pattern uses only '#', a
    /// value of 0 formats as an empty string.
    /// </summary>
    public const string WesternNumberFormatString = "#,###";

    public const string ErrorString = "Error";

    public const string DayString = "d";

    public const string HourString = "h";

    public const string MinuteString = "m";

    public const string SecondString = "s";

    public const string TokenString = "token";

    public const string HostString = "host";

    public const string PortString = "port";

    public const string CodeString = "code";

    public const string DotJsonString = ".json";

    public const string EllipsisString = "...";

    public const string PrefabString = "prefab";

    public const string HttpPrefixString = "http://";

    public const string Xcoord = "X:";

    public const string Ycoord = "Y:";

    public const string Spacing = " ";

    public const int Kilo = 1000;

    public const int Million = 1000000;

    public const int Billion = 1000000000;

    /// <summary>
    /// 255 is the largest byte value and 256 is the number of distinct byte values.
    /// </summary>
    public const int Number255 = 255;

    public const int Number256 = 256;

    /// <summary>
    /// Suffixes K, M and B in ascending order, the same order as Kilo, Million and Billion.
    /// </summary>
    public static readonly string[] KmbArray = { "K", "M", "B" };

    /// <summary>
    /// Parsing a Z-suffixed string returns a DateTime of local kind, shifted to the machine's time
    /// zone, rather than a UTC-kind value.
    /// </summary>
    public static readonly DateTime UnixTime = DateTime.Parse("1970-01-01T00:00:00Z");

    /// <summary>
    /// Step between neighbouring BytesArray units: each move from B towards PB is a factor of 1024.
    /// </summary>
    public const int BytesUnit = 1024;

    public static readonly string[] BytesArray = { "B", "KB", "MB", "GB", "TB", "PB" };

    public class ResourceUpdateConsts
    {
        public const string ServerResourceList = "ServerResourceList.txt";

        public const string LocalResourceList = "LocalResourceList.txt";

        public const string ServerGdsList = "ServerGdsList.txt";

        public const string LocalGdsList = "LocalGdsList.txt";

        public const string GdsZip = "gds.zip";

        public const string BundleInfoList = "updatelist.txt";

        public const string JointFileNameAndMd5 = "__MD5__";

        /// <summary>
        /// These static readonly paths are computed once, when the class is first used, from
        /// Application.temporaryCachePath or Application.dataPath.
        /// </summary>
        public static readonly string ResourceListPath = Application.temporaryCachePath + @"/ResourceList";

        public static readonly string GdsListPath = Application.temporaryCachePath + @"/GdsList";

        public static readonly string GdsPath = Application.temporaryCachePath + @"/GdsList/Gds";

        public static readonly string UnZipBundlePath = Application.temporaryCachePath + @"/UnZipBundles";

        /// <summary>
        /// Begin with a slash, unlike the bare file names above.
        /// </summary>
        public const string BackgroundDownLoadPath = "/BackgroundDownLoad";

        public const string NecessaryDownLoadPath = "/NecessaryDownLoad";

        public static readonly string BundleAssetsPath = Application.dataPath + @"/CustomAssets/BundleAssets";

        public const string BundleStaticPriorityTxtPath = "/BundleStaticPriority.txt";
    }

    public class Platform
    {
        public const int Ios = 1;
        public const int Android = 2;
    }
}
}
