/*
 * Declares the command-type codes used by the command classes, plus the SaveSpectrum and Filters
 * choices.
 */
namespace DataModel.Command
{
    public enum ECommandTye
    { 
        SetCommand = 0,
        ReadData =1,
        ServerAck=2,
        /// <summary>
        /// CMDConnection treats this type as a reply that carries the one-byte connected status.
        /// </summary>
        Data=3,
        WrongCmd=4
    }
}

namespace DataModel
{
    public enum SaveSpectrum
    {
        BlankOne,       //保存空白样１
        BlankTwo,       //保存空白样２
        EnrichOne,      //保存富集样１
        EnrichTwo,       //保存富集样２
        IntensityCoefficient    //保存强度系数
    }

    public enum Filters
    {
        Zero,   //无滤光片
        One,    //1号滤光片
        Two,    //2号滤光片
        Three,  //3号滤光片
        All     //所有滤光片
    }
}
