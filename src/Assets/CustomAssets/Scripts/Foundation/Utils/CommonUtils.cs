/*
 * Static helpers that format durations, large numbers and timestamps, run go or shell commands as
 * child processes, copy directory trees, and stretch a RectTransform over its parent. Command
 * execution collects output in static fields that each run resets before starting its process.
 * Apart from that shared state, the helpers do not depend on each other.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.Utils
{
    public class CommonUtils
    {
        /// <summary>
        /// One suffix per power of 1000, with index 0 for values below 1000. With seven entries,
        /// Num_K and Num_K0 stay in range only for values below 1000^7.
        /// </summary>
        private static string[] unitSuffixes = new string[]
        {
            " ",
            "K",
            "M",
            "G",
            "T",
            "P",
            "E"
        };

        /// <summary>
        /// Relative to the process's current directory, as is the BuildLog folder created before
        /// writing.
        /// </summary>
        private static string commandOutputPath = "../BuildLog/RunCommandOutput.txt";
        private static StringBuilder sortOutput = null;
        private static int numOutputLines = 0;

        /// <summary>
        /// Hours appear only when nonzero and are padded to two digits below 10. For example, 3725
        /// gives 01:02:05 and 125 gives 02:05.
        /// </summary>
        public static string SecondToString(int second)
        {
            string result = string.Empty;
            try
            {
                int hours = second / 3600;
                int minutes = second % 3600 / 60;
                int seconds = second % 60;
                if (hours > 0)
                {
                    if (hours < 10)
                    {
                        result = result + "0" + hours;
                    }
                    else
                    {
                        result += hours.ToString();
                    }
                    result += ":";
                }
                if (minutes < 10)
                {
                    result = result + "0" + minutes;
                }
                else
                {
                    result += minutes.ToString();
                }
                result += ":";
                if (seconds < 10)
                {
                    result = result + "0" + seconds;
                }
                else
                {
                    result += seconds.ToString();
                }
            }
            catch (Exception ex)
            {
                EDebug.LogWarning("Catch:" + ex.Message);
            }
            return result;
        }

        public static int StringToSecond(string str)
        {
            int num = 0;
            // Needs at least three colon-separated integers (h:m:s). Fewer parts cause an index
            // exception and non-numeric parts a FormatException, so the two-part minutes:seconds
            // form cannot be parsed.
            string[] array = str.Split(new char[]
            {
                ':'
            });
            num += int.Parse(array[0]) * 3600;
            num += int.Parse(array[1]) * 60;
            return num + int.Parse(array[2]);
        }



        /// <summary>
        /// Values below 1000, including negatives, print as they are. Larger values are divided by
        /// 1000 once per suffix step, then 0.0499999 is subtracted so the one-decimal format drops
        /// the digit instead of rounding up. For example, 1999 becomes 1.999, then 1.9490001, and
        /// prints as 1.9K rather than 2.0K.
        /// </summary>
        public static string Num_K(double num)
        {
            if (num < 1000.0)
            {
                return num.ToString(CultureInfo.InvariantCulture);
            }
            int suffixIndex = 0;
            while (num / 1000.0 >= 1.0)
            {
                num /= 1000.0;
                suffixIndex++;
            }
            num -= 0.0499999;
            return num.ToString("#0.0") + unitSuffixes[suffixIndex];
        }

        /// <summary>
        /// Same scaling as Num_K but with a whole-number result. Subtracting 0.499999 makes n0
        /// round down: 1999 gives 1.999, then 1.499001, and prints as 1K. The n0 format also adds
        /// the culture's group separators.
        /// </summary>
        public static string Num_K0(double num)
        {
            if (num < 1000.0)
            {
                return num.ToString(CultureInfo.InvariantCulture);
            }
            int suffixIndex = 0;
            while (num / 1000.0 >= 1.0)
            {
                num /= 1000.0;
                suffixIndex++;
            }
            num -= 0.499999;
            return num.ToString("n0") + unitSuffixes[suffixIndex];
        }

        /// <summary>
        /// Treats num as minutes and shows only the largest whole unit, truncated. For example,
        /// 1500 gives 1 d, 90 gives 1 h, and 45.9 gives 45 m.
        /// </summary>
        public static string Num_D(double num)
        {
            int minutesPerDay = 1440;
            int minutesPerHour = 60;
            string result;
            if (num >= minutesPerDay)
            {
                int days = (int)num / minutesPerDay;
                result = days + " d";
            }
            else if (num >= minutesPerHour)
            {
                int hours = (int)num / minutesPerHour;
                result = hours + " h";
            }
            else
            {
                int minutes = (int)num;
                result = minutes + " m";
            }
            return result;
        }

        public static string Num_CMD(double num)
        {
            // The #,# pattern prints nothing for values that round to zero, such as 0 or 0.4, so
            // those fall back to 0. With comma separators, 1234567 prints as 1,234,567.
            string text = string.Format("{0:#,#}", num);
            if (string.IsNullOrEmpty(text))
            {
                text = "0";
            }
            return text;
        }

        public static int RunGoCommand(string args, bool writeOutput = false)
        {
            // Passes args after run. Outside the Windows editor, go is expected at
            // /usr/local/bin/go; in the editor, go.exe is resolved through PATH.
            string runexec = "/usr/local/bin/go";
            string args2 = "run " + args;
            if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
            {
                runexec = "go.exe";
            }
            return DoCommandRunning(runexec, args2, writeOutput);
        }

        public static int RunShellCommand(string args, bool writeOutput = false)
        {
            string runexec = "/bin/sh";
            string args2 = string.Empty;
            if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
            {
                runexec = "cmd.exe";
                args2 = "/C " + args;
            }
            else
            {
                // Embedded double quotes are backslash-escaped so the whole command stays one -c
                // argument. For example, echo "hi" becomes -c "echo \"hi\"".
                args2 = "-c \"" + args.Replace("\"", "\\\"") + "\"";
            }
            return DoCommandRunning(runexec, args2, writeOutput);
        }

        /// <summary>
        /// Standard error is redirected and drained but not kept; only standard output lines are collected.
        /// </summary>
        private static int DoCommandRunning(string runexec, string args, bool writeOutput)
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                FileName = runexec,
                Arguments = args,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            Process process = new Process
            {
                StartInfo = processStartInfo
            };
            // Handlers are attached before Start, and reading begins right after it. Standard
            // error is read as well, so the child does not block on a full pipe.
            process.OutputDataReceived += new DataReceivedEventHandler(SortOutputHandler);
            process.ErrorDataReceived += (sender, e) => { };
            // Static buffer and counter shared with SortOutputHandler and reset here for each run.
            sortOutput = new StringBuilder(string.Empty);
            numOutputLines = 0;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Without a timeout, WaitForExit also waits for the asynchronous output handlers to
            // finish, so the buffer is complete afterwards.
            process.WaitForExit();
            // Output is logged, and optionally written, only when at least one nonempty line
            // arrived; each write overwrites the file.
            if (numOutputLines > 0)
            {
                UnityEngine.Debug.Log(sortOutput);
                if (writeOutput)
                {
                    if (!Directory.Exists("../BuildLog"))
                    {
                        Directory.CreateDirectory("../BuildLog");
                    }
                    using (StreamWriter streamWriter = new StreamWriter(commandOutputPath, false))
                    {
                        streamWriter.WriteLine(sortOutput.ToString());
                    }
                }
            }
            int exitCode = process.ExitCode;
            process.Close();
            return exitCode;
        }

        private static void SortOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Null marks the end of the stream, and empty lines are skipped. Each kept line gets a
            // new line and a running number, such as [1] - text.
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                numOutputLines++;
                sortOutput.Append(Environment.NewLine + "[" + numOutputLines + "] - " + outLine.Data);
            }
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool overwrite = false)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirName);
            // A missing source is only logged, and no destination is created.
            if (!directoryInfo.Exists)
            {
                UnityEngine.Debug.Log("Source directory does not exist or could not be found: " + sourceDirName);
                return;
            }
            // Subdirectories are listed before the destination is created, so a destination inside
            // the source is not copied into itself.
            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }
            FileInfo[] files = directoryInfo.GetFiles();
            FileInfo[] array = files;
            for (int i = 0; i < array.Length; i++)
            {
                FileInfo fileInfo = array[i];
                string destFileName = Path.Combine(destDirName, fileInfo.Name);
                // With overwrite false, CopyTo throws if the destination file already exists.
                fileInfo.CopyTo(destFileName, overwrite);
            }
            if (copySubDirs)
            {
                DirectoryInfo[] array2 = directories;
                for (int i = 0; i < array2.Length; i++)
                {
                    DirectoryInfo directoryInfo2 = array2[i];
                    string destDirName2 = Path.Combine(destDirName, directoryInfo2.Name);
                    // Passes copySubDirs and overwrite down the recursion, so the whole tree is
                    // copied.
                    DirectoryCopy(directoryInfo2.FullName, destDirName2, copySubDirs, overwrite);
                }
            }
        }

        public static void AdaptationParent(RectTransform childRectTrans, RectTransform parentRectTrans)
        {
            // Sizes the child to the parent's rect along its current anchors and zeroes its
            // anchored position.
            childRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parentRectTrans.rect.width);
            childRectTrans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parentRectTrans.rect.height);
            childRectTrans.anchoredPosition = Vector2.zero;
        }

        public static string TimeFormatYYYY_M_D_H_M(long time)
        {
            DateTime date = Utility.GetDateTime(time);

            // 24-hour format with minutes; the two variants below drop the year or add seconds.
            return date.ToString("yyyy-MM-dd HH:mm");
        }

        public static string TimeFormat_M_D_H_M(long time)
        {
            DateTime date = Utility.GetDateTime(time);

            return date.ToString("MM-dd HH:mm");
        }

        public static string TimeFormatFull(long time)
        {
            DateTime date = Utility.GetDateTime(time);

            return date.ToString("yyyy-MM-dd HH:mm:ss");
        }



    }
}
