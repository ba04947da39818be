namespace DataModel.Command
{
    /// <summary>
    /// Connection command codes; the values equal CommandCode.CmdConnect, CmdDisConnect and
    /// CmdResetDevice.
    /// </summary>
    public enum ECommandCode
    {
        Connect = CommandCode.CmdConnect,
        Disconnect = CommandCode.CmdDisConnect,
        Reset = CommandCode.CmdResetDevice,
        Undefined = CommandCode.CmdInvalidCmd
    }
}
