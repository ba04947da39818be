using System;
using System.Collections.Generic;
using System.IO;
using DataModel;
using DataModel.Command;

namespace Example
{
    /// <summary>
    /// Analyser: builds a connect frame and parses it back, then saves the measurement settings in a
    /// temp folder and prints the file (run with MONO_IOMAP=all on Linux: the paths use backslashes).
    /// </summary>
    static class AnalyserJob
    {
        public static void Run()
        {
            // The frame is built as a set command and read back through CreateCmdConnection, so
            // encoding and parsing run on the same bytes.
            CMDConnection cmd = new CMDConnection(CommandCode.CmdConnect, 0, 3, 115200, ECommandTye.SetCommand);
            Console.WriteLine("Analyser: connect frame {0}", BitConverter.ToString(cmd.CommandDatas));
            CMDConnection back = CMDConnection.CreateCmdConnection(cmd.CommandDatas);
            Console.WriteLine("Analyser: parsed back code {0}, link {1}", back.CmdCode, string.Join(" ", back.ConnectPara));

            // Ends in a separator because the config paths below are joined by plain string
            // concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "AnalyserJob") + Path.DirectorySeparatorChar;
            GlobalDefine.MeasureConfig_ConfigFileName = dir + "Config\\MeasureConfig.ini";
            GlobalDefine.MeasureConfigRange_ConfigFileName = dir + "Config\\MeasureConfigRange.ini";
            MeasureConfig config = MeasureConfig.MeasureConfigV;
            try
            {
                // This save passes the default time setting. If SaveConfig throws, only the
                // message is printed and the run goes on to the second save.
                config.SaveConfig(30, 0.5, 20, 0, GlobalDefine.MeasureConfig_TimeSet, 2, 15, new Dictionary<string, Filters>(), GlobalDefine.MeasureConfig_TempControlComIndex, GlobalDefine.MeasureConfig_TempHumidityComIndex, "", 0, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Analyser: enrichment time 1440 refused: {0}", ex.Message);
            }
            // The second save uses 800 and two filters. Its file is the one printed below.
            config.SaveConfig(30, 0.5, 20, 0, 800, 2, 15,
                new Dictionary<string, Filters> { { "Pb", Filters.One }, { "Cd", Filters.Two } }, GlobalDefine.MeasureConfig_TempControlComIndex, GlobalDefine.MeasureConfig_TempHumidityComIndex, "Cond1", 1,
                new[] { SaveSpectrum.EnrichOne });
            Console.WriteLine("Analyser: saved {0}", GlobalDefine.MeasureConfig_ConfigFileName);
            Console.Write(File.ReadAllText(GlobalDefine.MeasureConfig_ConfigFileName));
        }
    }
}
