/*
 * Declares WorkModel, where TimeModel is 0 and VolumeModel is 1, plus two delegate types.
 */
using System;

namespace DataModel
{
    public enum WorkModel
    {
        TimeModel,
        VolumeModel
    }
    //负责处理返回数据
    public delegate void DealExceptionDelegate(Exception ex);

    //通知换卷纸
    public delegate void ChangeConvolvePaper();
}
