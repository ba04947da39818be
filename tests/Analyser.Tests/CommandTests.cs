using System;
using DataModel.Command;
using Xunit;

namespace Analyser.Tests
{
    public class CommandTests
    {
        [Fact]
        public void ConnectFrameIsBuiltAndParsedBack()
        {
            CMDConnection cmd = new CMDConnection(CommandCode.CmdConnect, 0, 3, 115200, ECommandTye.SetCommand);
            // 115200 is 0x0001C200, so the frame carries 00-C2-01-00 little-endian after index 0
            // and port 3; the 06-00-00-00 before them is that six-byte data length.
            Assert.Equal("AA-00-00-06-00-00-00-00-03-00-C2-01-00-FF", BitConverter.ToString(cmd.CommandDatas));

            CMDConnection back = CMDConnection.CreateCmdConnection(cmd.CommandDatas);
            Assert.Equal(new[] { "0", "COM3", "115200" }, back.ConnectPara);
            Assert.False(back.Connected);
            // A one-byte reply holding 1 reads as connected.
            Assert.True(CMDConnection.CreateCmdConnection(new byte[] { 0xAA, 3, 0, 1, 0, 0, 0, 1, 0xFF }).Connected);
            CMDConnection reply = new CMDConnection(CommandCode.CmdConnect, 1, 0, 0, ECommandTye.Data);
            Assert.True(CMDConnection.CreateCmdConnection(reply.CommandDatas).Connected);
            // Only three data bytes, fewer than the six a connect frame carries, so parsing gives
            // null.
            Assert.Null(CMDConnection.CreateCmdConnection(new byte[] { 0xAA, 0, 0, 3, 0, 0, 0, 0, 3, 0, 0xFF }));
        }

        [Fact]
        public void ReusedCommandWithoutDataSendsNoData()
        {
            CommandInfo cmd = new CommandInfo(CommandCode.CmdScanData, ECommandTye.SetCommand, new byte[] { 1, 2, 3 });
            cmd.SetCommand(CommandCode.CmdConnect, ECommandTye.SetCommand, null);
            // The length is 0, so the three bytes from the first command must not be sent again.
            Assert.Equal("AA-00-00-00-00-00-00-FF", BitConverter.ToString(cmd.CommandDatas));
        }

        [Fact]
        public void ConnectionWithOtherCodeIsUndefinedAndNotParsed()
        {
            CMDConnection cmd = new CMDConnection(CommandCode.CmdStartMeasure, 1, 2, 9600, ECommandTye.SetCommand);
            // Only CmdConnect makes a connection frame; any other code is stored as Undefined.
            Assert.Equal((byte)ECommandCode.Undefined, cmd.CmdCode);
            Assert.Null(CMDConnection.CreateCmdConnection(cmd.CommandDatas));
        }

        [Theory]
        [InlineData(new byte[] { 0xAB, 0, 0, 0, 0, 0, 0, 0xFF })]
        [InlineData(new byte[] { 0xAA, 0, 0, 0, 0, 0, 0, 0xFE })]
        [InlineData(new byte[] { 0xAA, 0, 0, 0, 0, 0, 0xFF })]
        public void FrameWithBadHeadTailOrSizeIsRefused(byte[] frame)
        {
            Assert.Null(CommandInfo.CreateCmd(frame));
        }

        [Theory]
        [InlineData(new byte[] { 0xAA, 0, 5, 2, 0, 0, 0, 1, 0xFF })]
        [InlineData(new byte[] { 0xAA, 0, 5, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF })]
        public void FrameWithBadLengthIsMarkedWrong(byte[] frame)
        {
            CommandInfo cmd = CommandInfo.CreateCmd(frame);
            Assert.Equal(ECommandTye.WrongCmd, cmd.CmdType);
            Assert.Null(cmd.CmdData);
        }

        [Fact]
        public void DoublesAndTextFramesAreBuiltByTheirConstructors()
        {
            CMDDoubles d = new CMDDoubles(CommandCode.CmdStartMeasure, ECommandTye.SetCommand, 1.5, -2.25);
            // Eight bytes of framing plus two doubles of eight bytes each.
            Assert.Equal(8 + 16, d.CommandDatas.Length);
            Assert.Equal(new[] { 1.5, -2.25 }, CMDDoubles.CreateCMDDoubles(d.CommandDatas).ParaDatas);

            CMDText t = new CMDText(CommandCode.CmdStartMeasure, ECommandTye.Data, "Pb镉");
            // Six bytes is two for each of the three characters; UTF-8 would give 5.
            Assert.Equal(8 + 6, t.CommandDatas.Length);
            Assert.Equal("Pb镉", CMDText.CreateCMDText(t.CommandDatas).ParaText);
        }

        [Fact]
        public void SampleInfoRoundTripsAndRejectsOtherCodes()
        {
            CMDSampleInfo cmd = new CMDSampleInfo(2, new byte[] { 4, 7 }, 100, 8, 500, 20, CommandCode.CmdADSample);
            CMDSampleInfo back = CMDSampleInfo.CreateCmdScanConfigInfo(cmd.CommandDatas);
            Assert.Equal(new byte[] { 4, 7 }, back.ChanMaps);
            Assert.Equal(new[] { 100, 8, 500, 20 }, new[] { back.StartTime, back.AvgPoints, back.SamplePoints, back.IntervalTime });

            CMDSampleInfo other = new CMDSampleInfo(0, null, 0, 0, 0, 0, CommandCode.CmdStartMeasure);
            Assert.Equal(CommandCode.CmdInvalidCmd, other.CmdCode);
            Assert.Null(CMDSampleInfo.CreateCmdScanConfigInfo(other.CommandDatas));
            Assert.Null(CMDSampleInfo.CreateCmdScanConfigInfo(new byte[] { 0xAA, 0, 0x1a, 12, 0, 0, 0, 0, 100, 0, 0, 0, 8, 244, 1, 0, 0, 20, 0, 0xFF }));
        }

        [Theory]
        [InlineData(CommandCode.CmdScanData)]
        [InlineData(CommandCode.CmdLDSample)]
        public void ScanDataRoundTripsVoltagesAsWords(int code)
        {
            CMDSampleScanData cmd = new CMDSampleScanData(2, new byte[] { 0, 1 }, 2, new[] { 0.5, 1.0, -0.25, 2.0 }, (byte)code);
            // The last 8 is four voltages at two bytes each. Equal on doubles is exact, so these
            // values must come back through that encoding unrounded.
            Assert.Equal(8 + 2 + 1 + 4 + 8, cmd.CommandDatas.Length);
            CMDSampleScanData back = CMDSampleScanData.CreateCmdScanDataInfo(cmd.CommandDatas);
            Assert.Equal(2, back.EveryChanDataCount);
            Assert.Equal(new[] { 0.5, 1.0, -0.25, 2.0 }, back.ScanDatas);
        }

        [Fact]
        public void ScanDataShorterThanItsPointCountIsRefused()
        {
            CMDSampleScanData cmd = new CMDSampleScanData(1, new byte[] { 0 }, 5, new[] { 0.5 }, CommandCode.CmdScanData);
            // The count of 5 points per channel needs more values than the one the frame holds.
            Assert.Null(CMDSampleScanData.CreateCmdScanDataInfo(cmd.CommandDatas));
        }
    }
}
