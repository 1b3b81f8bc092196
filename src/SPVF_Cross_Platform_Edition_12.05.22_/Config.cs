/*
 * Loads settings from a text file in which each line holds a key, one space and a value. The
 * constructor reads every line once and sets the matching get-only property. Unknown keys and
 * empty lines are skipped. Keys absent from the file keep their defaults of false or zero, and a
 * key repeated later overrides the earlier value.
 */
using System;
using System.Globalization;
using System.IO;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Config
    {
        public bool DebugMode { get; }
        public bool FullScreen { get; }
        public int Width { get; }
        public int Height { get; }
        public double Volume { get; }

        public Config(string fileName)
        {
            using(var r = new StreamReader(fileName))
            {
                string line;
                while((line = r.ReadLine()) != null)
                {
                    // Splits on single spaces, so a known key with no value throws
                    // IndexOutOfRangeException at strArray[1]; any tokens after the value are
                    // ignored.
                    string[] strArray = line.Split(' ');
                    switch (strArray[0])
                    {
                        case "DebugMode":
                            {
                                // Only "true", "1" or "on" turn it on; any other value, including
                                // "True", sets false.
                                if (strArray[1] == "true" || strArray[1] == "1" || strArray[1] == "on") DebugMode = true;
                                else DebugMode = false;
                                break;
                            }
                        case "Width":
                            {
                                // Convert.ToInt32 throws FormatException on non-numeric text,
                                // which stops loading the remaining lines.
                                Width = Convert.ToInt32(strArray[1]);
                            break;
                            }
                        case "Height":
                            {
                                Height = Convert.ToInt32(strArray[1]);
                            break;
                            }
                        case "FullScreen":
                            {
                                if (strArray[1] == "true" || strArray[1] == "1" || strArray[1] == "on") FullScreen = true;
                                else FullScreen = false;
                                break;
                            }
                        case "Volume":
                            {
                                // The invariant culture makes "0.5" parse as one half whatever the
                                // system locale.
                                Volume = Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);
                                break;
                            }
                            
                    }
                }
            }
        }

    }
}
