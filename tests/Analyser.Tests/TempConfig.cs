using System;
using System.IO;
using System.Reflection;
using DataModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Analyser.Tests
{
    /// <summary>
    /// Points every config path at a fresh temp folder and drops the config singletons, so each
    /// test loads from its own files.
    /// </summary>
    public abstract class TempConfig : IDisposable
    {
        protected readonly string Dir;

        protected TempConfig()
        {
            // A Guid folder per test instance keeps runs apart. The trailing separator lets Dir +
            // name form a path.
            Dir = Path.Combine(Path.GetTempPath(), "AnalyserTests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Dir);
            // Relative paths in the code under test resolve inside the temp folder.
            Environment.CurrentDirectory = Dir;
            GlobalDefine.MeasureConfig_ConfigFileName = Dir + "Config\\MeasureConfig.ini";
            GlobalDefine.MeasureConfigRange_ConfigFileName = Dir + "Config\\MeasureConfigRange.ini";
            GlobalDefine.EHMXInitConfig_ConfigFileName = Dir + "Config\\EHMXInitConfig.ini";
            GlobalDefine.DemarcateElementConfig_ConfigFileName = Dir + "Config\\DemarcateElementConfig.ini";
            GlobalDefine.ScanConfig_ConfigFileName = Dir + "Config\\ScanConfig.ini";
            GlobalDefine.MotorConfig_ConfigFileName = Dir + "Config\\MotorConfig.xml";
            GlobalDefine.LogInfo_LogFileName = Dir + "LogInfo.txt";
            // The singletons are dropped after the paths change, so the next access loads from the
            // new files.
            foreach (Type t in new[] { typeof(MeasureConfig), typeof(MeasureConfigRange), typeof(EHMXInitConfig),
                typeof(DemarcateElementConfig), typeof(ScanConfig), typeof(MotorConfig) })
            {
                Reset(t);
            }
        }

        /// <summary>Drops the singleton so the next access builds and loads a fresh instance.</summary>
        protected static void Reset(Type t)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                // Only static fields typed as the class itself, which hold the singleton instance,
                // are cleared.
                if (f.FieldType == t)
                {
                    f.SetValue(null, null);
                }
            }
        }

        protected void WriteFile(string name, string text)
        {
            // Creates any missing parent folders before writing.
            Directory.CreateDirectory(Path.GetDirectoryName(Dir + name));
            File.WriteAllText(Dir + name, text);
        }

        public void Dispose()
        {
            // The current directory is moved out first, because on Windows a folder in use as the
            // current directory cannot be deleted.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }
    }
}
